/*
 * The base class for search panels that follow the user's current search. Outside design mode, the
 * constructor subscribes to that search's SearchUpdated event. An update that arrives while the
 * control is visible calls UpdateSearchControl at once; one that arrives while hidden is deferred
 * and replayed a single time when the control next becomes visible. Subclasses override
 * UpdateSearchControl, which is told whether the update was a reset.
 */
namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Logic;
    using Logic.Util;
    using Util;
    using GuiElements.Util;

    public class SearchUserControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Accumulates the NewSearch flags of deferred updates with OR: hidden updates false, true,
        /// false leave it true, so the replay is a reset.
        /// </summary>
        private bool mUpdateIsReset;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SearchUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SearchUserControl";
            this.VisibleChanged += new System.EventHandler(this.SearchUserControl_VisibleChanged);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Starts true, so the first time the control becomes visible it calls
        /// UpdateSearchControl(false) even if no event has arrived.
        /// </summary>
        private bool mUpdatePending = true;
        public SearchUserControl()
        {
            InitializeComponent();
            // In the designer the constructor returns before touching CommonGuiData, so no handler
            // is attached.
            if (GuiUtil.IsDesignMode(this)) {
                return;
            }
            // The handler is attached to the Search instance that is current at construction time,
            // while the CurrentSearch property reads the current instance anew on each access.
            CommonGuiData.WiserUser.CurrentSearch.SearchUpdated += CurrentSearch_SearchUpdated;
        }

        protected Search CurrentSearch
        {
            get { return CommonGuiData.WiserUser.CurrentSearch; }
        }

        protected virtual void UpdateSearchControl(bool searchReset)
        {
        }

        void CurrentSearch_SearchUpdated(object sender, SearchUpdatedEventArgs eventArgs)
        {
            if (Visible) {
                UpdateSearchControl(eventArgs.NewSearch);
            } else {
                mUpdatePending = true;
                mUpdateIsReset |= eventArgs.NewSearch;
            }
        }

        private void SearchUserControl_VisibleChanged(object sender, EventArgs e)
        {
            // After the replay both flags are cleared, so later visibility changes do nothing
            // until another update arrives while the control is hidden.
            if (Visible && mUpdatePending) {
                UpdateSearchControl(mUpdateIsReset);
                mUpdatePending = false;
                mUpdateIsReset = false;
            }
        }
    }
}
