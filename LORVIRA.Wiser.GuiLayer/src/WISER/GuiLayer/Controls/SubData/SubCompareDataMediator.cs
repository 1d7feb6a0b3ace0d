/*
 * A data mediator for the comparison view that hands back the WiserMediator it was given. It
 * reports a single tab, its tab operations do nothing, and it has no results element.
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

        public WiserMediator Mediator
        {
            get { return mMediator; }
        }

        public bool HasMultipleTabs
        {
            get { return false; }
        }

        public void NewTab()
        {

        }

        public void CloseTab()
        {

        }

        public void CloseOtherTabs()
        {

        }

        public void ResetTabs()
        {

        }

        public void TileHorizontal()
        {

        }

        public void TileVertical()
        {

        }

        public void FlattenTabs()
        {

        }

        public UIElement ResultsElement
        {
            // The comparison view offers no results element, so callers get null.
            get { return null; }
        }
    }
}
