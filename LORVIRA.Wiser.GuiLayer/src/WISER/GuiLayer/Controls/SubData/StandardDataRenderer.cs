/*
 * Base WPF user control that implements DataRenderer and TimeTraveler with default behaviour for
 * subclasses to override. It stores the substance, menu item and tab flag that callers assign,
 * builds a share link from the substance and menu item, and offers protected methods that raise
 * its PropertyChanged and MenuItemSelected events.
 */
using System;
using System.Windows.Controls;
using LORVIRA.Wiser.Logic.Share;
using System.ComponentModel;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.Logic;
using MenuItem = LORVIRA.Wiser.Logic.DataMenuItem;
using static LORVIRA.Wiser.GuiLayer.Util.WiserHelp;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class StandardDataRenderer : UserControl, DataRenderer, TimeTraveler
    {
        #region Constructor

        /// <summary>
        /// Matches the name of the HistoricalState property and is returned by
        /// HistoricalStatePropName.
        /// </summary>
        public const string HIS_STATE_PROP = "HistoricalState";


        protected Substance mSubstance;
        protected MenuItem mMenuItem;
        protected string tabFlag;

        public StandardDataRenderer()
        {
           
        }

        #endregion

        #region Public

        public virtual SubDataMediator DataMediator
        {
            get;
            set;
        }

        public virtual Substance Substance
        {
            get
            {
                return mSubstance;
            }
            set
            {
                mSubstance = value;
            }
        }

        new public virtual MenuItem MenuItem 
        {
            get
            {
                return mMenuItem;
            }
            set
            {
                mMenuItem = value;
            }
        }

        public virtual UserControl RendererControl
        {
            get 
            {
                return this;
            }
        }

        /// <summary>
        /// Setting this raises no PropertyChanged event; a subclass must call OnPropertyChanged
        /// itself if listeners need to hear about it.
        /// </summary>
        public virtual object HistoricalState
        {
            get;
            set;
        }

		public string HistoricalStatePropName
		{
			get
			{
				return HIS_STATE_PROP;
			}
		}
		
        /// <summary>
        /// Does nothing here, so renderers that show no live data need no override.
        /// </summary>
        public virtual void UpdateData()
        {
			
		}

        /// <summary>
        /// Reads the substance from the field but the menu item through the virtual property, so an
        /// overridden MenuItem getter changes the link and an overridden Substance getter does not.
        /// </summary>
        public virtual Uri Share()
        {
            return new SubLinkHandler().buildUri(mSubstance, MenuItem);
        }

        public virtual WiserHelpTopics HelpDetailTopic
        {
            get
            {
                return WiserHelpTopics.SUBSTANCE;
            }
        }

        public virtual ISubstancePrintPreview CreatePrintPreview()
        {
            
            // Returns null unless a subclass overrides it.
            return null;
        }

        #endregion
        #region events

        public event MenuItemSelectedEventHandler MenuItemSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region protected

          protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The null check stops a NullReferenceException when nothing has subscribed.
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

        #endregion

        #region DataRenderer Members


        /// <summary>
        /// This is an explicit interface member, so tabFlag can be reached only through a
        /// DataRenderer reference. It reads and writes the protected field of the same name.
        /// </summary>
        string DataRenderer.tabFlag
        {
            get
            {
                return tabFlag;
            }
            set
            {
                tabFlag = value;
            }
        }

        #endregion

    }
}
