/*
 * Base WPF user control for substance data renderers. It stores the displayed substance and menu
 * item and exposes itself as the renderer control. It offers overridable hooks for history state,
 * data refresh and print preview, plus helpers that raise its property-changed and menu-selection
 * events.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.History;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class StandardDataRenderer : UserControl, DataRenderer, TimeTraveler
    {
        public SubDataMediator DataMediator { get; set; }
        protected Substance mSubstance;
        public virtual Substance Substance
        {
            get { return this.mSubstance; }
            set { this.mSubstance = value; }
        }
        protected DataMenuItem mMenuItem;
        public virtual DataMenuItem MenuItem
        {
            get { return this.mMenuItem; }
            set { this.mMenuItem = value; }
        }
        public virtual UserControl RendererControl
        {
            get { return this; }
        }
        public virtual object HistoricalState { get; set; }
        /// <summary>
        /// Name of the history-state property as a string, handed out through
        /// HistoricalStatePropName.
        /// </summary>
        public const String HIS_STATE_PROP = "HistoricalState";
        public string HistoricalStatePropName
        {
            get { return HIS_STATE_PROP; }
        }
        public event MenuItemSelectedEventHandler MenuItemSelected;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The default refresh does nothing; subclasses override it to redraw from Substance.
        /// </summary>
        public virtual void UpdateData() {}

        public virtual ISubstancePrintPreview CreatePrintPreview()
        {
            // Null means this renderer offers no print preview.
            return null;
        }

        /// <summary>
        /// Setting Substance or MenuItem does not call this, so subclasses raise it themselves.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        protected void OnMenuItemSelected(MenuItemSelectedEventArgs e)
        {
            if (MenuItemSelected != null)
            {
                MenuItemSelected(this, e);
            }
        }
    }
}
