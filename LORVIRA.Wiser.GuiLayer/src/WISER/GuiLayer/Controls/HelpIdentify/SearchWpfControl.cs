/*
 * Keeps a control in step with the current user's search while avoiding work when it is hidden.
 * Each search update refreshes the control at once if it is visible; otherwise the update is
 * marked pending and runs once the control becomes visible. Derived controls supply the refresh by
 * overriding UpdateSearchControl.
 */
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public class SearchWpfControl : UserControl
    {
        private bool mUpdateIsReset = false;
        /// <summary>
        /// Starts true so the first time the control becomes visible it refreshes once, with reset
        /// false unless an update arrived while hidden.
        /// </summary>
        private bool mUpdatePending = true;

        public SearchWpfControl()
        {
            // In the designer no handlers are attached, so CurrentSearch is never read there.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(SearchWpfControl_IsVisibleChanged);

            CurrentSearch.SearchUpdated += new SearchUpdatedEventHandler(CurrentSearch_SearchUpdated);
        }

        protected Search CurrentSearch
        {
            get { return CommonGuiData.WiserUser.CurrentSearch;}
        }

        protected virtual void UpdateSearchControl(bool searchReset)
        { }

        private void CurrentSearch_SearchUpdated(object sender, SearchUpdatedEventArgs eventArgs)
        {
            if (Visibility == Visibility.Visible)
            {
                UpdateSearchControl(eventArgs.NewSearch);
            }
            else
            {
                mUpdatePending = true;
                // Only the latest reset flag is kept, so a later non-reset update overwrites an
                // earlier reset one.
                mUpdateIsReset = eventArgs.NewSearch;
            }
        }

        private void SearchWpfControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (Visibility == Visibility.Visible && mUpdatePending)
            {
                UpdateSearchControl(mUpdateIsReset);
                mUpdatePending = false;
            }
        }
    }
}
