/*
 * Tab that shows either a guide page or a material inside one Windows Forms host. Each viewer is
 * created once and then swapped in as the host's child. Each Show call adds a history slice
 * through the Historian when the displayed content or the viewer changed, unless a HistoricalState
 * restore is driving it. It then rebuilds the tab title and raises PropertyChanged for TabName.
 * HistoricalState reads back the object the current child shows, and on set replays it through the
 * matching Show method. Mediator has to be set before the first Show call, because it is copied
 * into each viewer only when the viewer is created.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    public partial class ErgTab : UserControl, TimeTraveler, INotifyPropertyChanged
    {
        public const string TAB_NAME_PROP = "TabName";

        private const string UN_SEPARATOR = "-";
        private const int MATERIAL_LEN_LIMIT = 20;
        private const string MATERIAL_LIMIT_SUFFIX = "...";

        private Historian mHistorian = new Historian();
        /// <summary>
        /// True only while the HistoricalState setter is replaying a state, so replayed views add
        /// no new history slice.
        /// </summary>
        private bool mIsRestoringState;

        private ErgMediator mMediator;
        private string mTabName;

        private GuidePageViewer mGuidePageViewer;
        private MaterialViewer mMaterialViewer;

        public ErgTab()
        {
            InitializeComponent();
        }

        public ErgMediator Mediator
        {
            get
            {
                return mMediator;
            }
            set
            {
                mMediator = value;
            }
        }

        public Historian Historian
        {
            get
            {
                return mHistorian;
            }
        }

        public String TabName
        {
            get
            {
                return mTabName;
            }
        }

        public void ShowGuidePage( ErgGuidePage page )
        {
            bool stateHasNewContent = false;

            // The viewer is created lazily and then reused, so later pages only replace its
            // GuidePage.
            if ( mGuidePageViewer == null )
            {
                mGuidePageViewer = new GuidePageViewer();
                mGuidePageViewer.Mediator = mMediator;
            }

            if ( !page.Equals(mGuidePageViewer.GuidePage) )
            {
                mGuidePageViewer.GuidePage = page;
                stateHasNewContent = true;
            }

            // Swapping the host child also counts as new content. Going from a material back to
            // the same page it last showed still records a slice.
            if ( mFormsHost.Child == null || !mFormsHost.Child.Equals(mGuidePageViewer) )
            {
                mFormsHost.Child = mGuidePageViewer;
                stateHasNewContent = true;
            }

            if ( !mIsRestoringState )
            {
                if ( stateHasNewContent )
                {
                    // Passes this tab to the Historian.
                    mHistorian.AddSlice( this );
                }
            }

            // The title is the resource prefix followed by the page number.
            mTabName = Properties.Resources.MainControlGuideTabPrefix + page.GuidePageNumber;
            OnPropertyChanged( new PropertyChangedEventArgs(TAB_NAME_PROP) );
        }
        
        public void ShowMaterial( ErgMaterial material )
        {
            bool stateHasNewContent = false;

            if ( mMaterialViewer == null )
            {
                mMaterialViewer = new MaterialViewer();
                mMaterialViewer.Mediator = mMediator;
            }

            if ( !material.Equals(mMaterialViewer.Material) )
            {
                mMaterialViewer.Material = material;
                stateHasNewContent = true;
            }

            if ( mFormsHost.Child == null || !mFormsHost.Child.Equals(mMaterialViewer) )
            {
                mFormsHost.Child = mMaterialViewer;
                stateHasNewContent = true;
            }

            if ( !mIsRestoringState )
            {
                if ( stateHasNewContent )
                {
                    mHistorian.AddSlice( this );
                }
            }

            StringBuilder builder = new StringBuilder();
            // A negative UnNumber leaves the number out of the title. A value of 1234 with a short
            // name gives "1234-" plus the name.
            if ( material.UnNumber >= 0 )
            {
                builder.Append( material.UnNumber + UN_SEPARATOR );
            }

            // Names longer than 20 characters are cut to their first 19 and given "...". A
            // 25-character name becomes 22 characters, and a name of exactly 20 is kept whole.
            string shortName = material.Name.Length > MATERIAL_LEN_LIMIT ?
                material.Name.Substring(0, MATERIAL_LEN_LIMIT - 1) + MATERIAL_LIMIT_SUFFIX :
                material.Name;
            
            builder.Append( shortName );
            mTabName = builder.ToString();
            OnPropertyChanged( new PropertyChangedEventArgs(TAB_NAME_PROP) );
        }

        public object HistoricalState
        {
            get
            {
                object ret = null;

                // Any child that is not a GuidePageViewer is taken to be a MaterialViewer.
                if ( mFormsHost.Child is GuidePageViewer )
                {
                    ret = ((GuidePageViewer)mFormsHost.Child).GuidePage;
                }
                else
                {
                    ret = ((MaterialViewer)mFormsHost.Child).Material;
                }

                return ret;
            }
            set
            {
                // Raising the flag makes the Show call below skip adding a history slice while a
                // past state is replayed.
                mIsRestoringState = true;

                if ( value is ErgGuidePage )
                {
                    ShowGuidePage( (ErgGuidePage)value );
                }
                else
                {
                    ShowMaterial( (ErgMaterial)value );
                }

                // Cleared after the replay, so navigation that follows records history again.
                mIsRestoringState = false;
            }
        }

        public void Print()
        {
            // Only a child that implements Printable is printed; otherwise the call does nothing.
            if ( mFormsHost.Child is Printable )
            {
                ((Printable)mFormsHost.Child).Print();
            }
        }

        #region INotifyPropertyChanged Interface Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged( PropertyChangedEventArgs e )
        {
            // Skips raising the event when no handler is attached.
            if ( PropertyChanged != null ) PropertyChanged( this, e );
        }

        #endregion
    }
}
