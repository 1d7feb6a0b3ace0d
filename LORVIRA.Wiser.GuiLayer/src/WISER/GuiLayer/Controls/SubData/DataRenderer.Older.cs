/*
 * Declares the contracts between a substance-data view and the UI that hosts it. SubDataMediator
 * gives a renderer the shared WiserMediator, the host's results element and control over the
 * host's tabs. DataRenderer is a view bound to a Substance and a DataMenuItem that can refresh
 * itself and build a print preview. RenderFactory creates a renderer for a given menu item.
 */
using System.Windows.Controls;
using log4net;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Mapping.MapControl;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.History;
using System.ComponentModel;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public delegate void MenuItemSelectedEventHandler(object sender, MenuItemSelectedEventArgs e);

    /// <summary>
    /// This "interface" enables us to communicate with our container (which resides
    /// in our parent UI).
    /// </summary>
    public interface SubDataMediator
    {
        WiserMediator Mediator { get; }

        bool HasMultipleTabs { get; }
        void NewTab();
        void CloseTab();
        void CloseOtherTabs();
        void ResetTabs();
        void TileHorizontal();
        void TileVertical();
        void FlattenTabs();

        System.Windows.UIElement ResultsElement { get; }
    }

    public interface DataRenderer : TimeTraveler
    {
        SubDataMediator DataMediator { get; set; }
        Substance Substance { get; set; }
        DataMenuItem MenuItem { get; set; }
        /// <summary>
        /// The control this renderer supplies to the host's UI.
        /// </summary>
        UserControl RendererControl { get; }

        event MenuItemSelectedEventHandler MenuItemSelected;
        event PropertyChangedEventHandler PropertyChanged;

        string HistoricalStatePropName { get; }

        void UpdateData();
        /// <summary>
        /// Returns an ISubstancePrintPreview, which carries the substance and the identifier
        /// strings to print.
        /// </summary>
        ISubstancePrintPreview CreatePrintPreview();
    }

    internal interface RenderFactory
    {
        /// <summary>
        /// Builds a renderer for the given menu item; the interface is visible only inside this
        /// assembly.
        /// </summary>
        DataRenderer createRenderer(DataMenuItem menuItem);
    }
}
