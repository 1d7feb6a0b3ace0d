/*
 * Tab management for the substance data view: open, close, reset, tile and flatten tabs, plus the
 * results element.
 */
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{ 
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

        UIElement ResultsElement { get; }
    }
}
