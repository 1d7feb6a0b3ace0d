/*
 * A comparison mediator that only holds a WiserMediator. It meets SubDataMediator with inert
 * members: every tab and tiling method does nothing, HasMultipleTabs is always false and
 * ResultsElement is always null.
 */
using LORVIRA.Wiser.DataAccess.Data;
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class SubCompareDataMediator : SubDataMediator
    {
        WiserMediator mMediator;

        public SubCompareDataMediator(WiserMediator mediator)
        {
            mMediator = mediator;
        }

        public WiserMediator Mediator { get { return mMediator; } }

        public bool HasMultipleTabs { get { return false; } }

        public void NewTab() { }

        public void CloseTab() { }

        public void CloseOtherTabs() { }

        public void ResetTabs() { }

        public void TileHorizontal() { }

        public void TileVertical() { }

        public void FlattenTabs() { }

        /// <summary>
        /// Callers receive null here and must handle having no results element.
        /// </summary>
        public UIElement ResultsElement { get { return null; } }
    }
}
