/*
 * Contract for a view that renders one menu item of a substance. It holds the substance and the
 * item, raises events when another item is selected or a property changes, and provides a data
 * refresh, a help topic, a print preview and a share link.
 */
using System.ComponentModel;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;
using System;
using LORVIRA.Wiser.Logic.History;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public delegate void MenuItemSelectedEventHandler(object sender, MenuItemSelectedEventArgs e);

    public interface DataRenderer : TimeTraveler
    {
        string tabFlag { get; set; }

        SubDataMediator DataMediator { get; set; }

        Substance Substance { get; set; }
        DataMenuItem MenuItem { get; set; }

        UserControl RendererControl { get; }

        event MenuItemSelectedEventHandler MenuItemSelected;

        event PropertyChangedEventHandler PropertyChanged;

        string HistoricalStatePropName { get; }

        void UpdateData();
        WiserHelp.WiserHelpTopics HelpDetailTopic { get; }
        ISubstancePrintPreview CreatePrintPreview();
        System.Uri Share();
    }
}
