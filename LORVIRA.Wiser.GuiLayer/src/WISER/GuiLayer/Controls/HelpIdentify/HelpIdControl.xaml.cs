/*
 * Hosts a set of views, shows one at a time, and serves as the mediator that the tab strip and
 * search-criteria controls call back into to switch views. Every Show method goes through
 * ShowElement, which collapses all registered views and reveals one. Most Show methods also set
 * the criteria panel: visible for the criteria views, collapsed for the intro and results views.
 * Overloads that take a subject or value first switch views, then pass the subject to the shown
 * view. A handler on the shared current search resets the data viewer's tabs when a new search
 * starts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    /// <summary>
    /// Interaction logic for HelpIdControl.xaml
    /// </summary>
    public partial class HelpIdControl : UserControl, HelpIdMediator
    {

        /// <summary>
        /// Holds every view that ShowElement may hide; a view not added here stays visible when
        /// another is shown.
        /// </summary>
        List<UIElement> mViewElementList = new List<UIElement>();
        public HelpIdControl()
        {
            InitializeComponent();

            // In the designer the list stays empty, no mediators are set and the search event is
            // not subscribed.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            mViewElementList.Add(mDataViewer);
            mViewElementList.Add(mStartControl);
            mViewElementList.Add(mSymptomsHost);
            mViewElementList.Add(mPropertiesHost);
            mViewElementList.Add(mCategoriesHost);
            mViewElementList.Add(mNfpaHost);
            mViewElementList.Add(mTransportHost);

            // Passing itself as mediator lets these child controls switch views through the Show
            // methods.
            mTabs.Mediator = this;
            mSearchCriteria.Mediator = this;

            // Subscribes to the search held on the shared user data so the result tabs can be
            // reset when a new search begins.
            GuiElements.Util.CommonGuiData.WiserUser.CurrentSearch.SearchUpdated +=
                new SearchUpdatedEventHandler(CurrentSearch_SearchUpdated);
        }

        /// <summary>
        /// show intro control
        /// </summary>
        /// 
        public void ShowStart()
        {
            ShowElement(mStartControl);
            mCriteriaContainer.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// show properties control
        /// </summary>
        /// 
        public void ShowProperties()
        {
            ShowElement(mPropertiesHost);
            mCriteriaContainer.Visibility = Visibility.Visible;
        }
        public void ShowProperties(DataAccess.Data.SearchSubject searchSubject)
        {
            ShowProperties();
            mPropertiesControl.SetSelectedSubject(searchSubject);
        }
        /// <summary>
        /// Works through the value's Subject, so a null displayValue throws NullReferenceException
        /// before any view changes.
        /// </summary>
        public void ShowProperties(DataAccess.Data.SearchValue displayValue)
        {
            ShowProperties(displayValue.Subject);
        }

        /// <summary>
        /// show symptom control
        /// </summary>
        /// 
        public void ShowSymptoms()
        {
            ShowElement(mSymptomsHost);
            mCriteriaContainer.Visibility = Visibility.Visible;
        }
        public void ShowSymptoms(DataAccess.Data.SearchSubject searchSubject)
        {
            ShowSymptoms();
            mSymptomsHost.SelectedSubject = searchSubject;
        }
        public void ShowSymptoms(DataAccess.Data.SearchValue displayValue)
        {
            ShowSymptoms(displayValue.Subject);
        }

        /// <summary>
        /// show categories control
        /// </summary>
        /// 
        public void ShowCategories()
        {
            ShowElement(mCategoriesHost);
            mCriteriaContainer.Visibility = Visibility.Visible;
        }
        public void ShowCategories(DataAccess.Data.SearchSubject searchSubject)
        {
            ShowCategories();
            mCategoriesControl.SetSelectedSubject(searchSubject);
        }
        public void ShowCategories(DataAccess.Data.SearchValue displayValue)
        {
            ShowCategories(displayValue.Subject);
        }

        /// <summary>
        /// show nfpa diamond instructions
        /// </summary>
        /// 
        public void ShowNfpa()
        {
            ShowElement(mNfpaHost);
            mCriteriaContainer.Visibility = Visibility.Visible;
        }

        public void ShowTransport()
        {
            ShowElement(mTransportHost);
            mCriteriaContainer.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// show results control
        /// </summary>
        /// 
        public void ShowResults()
        {
            ShowElement(mDataViewer);
            mCriteriaContainer.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Unlike ShowResults, leaves the criteria panel's visibility as it was and loads the given
        /// substance into the viewer.
        /// </summary>
        public void ShowResult(DataAccess.Data.Substance substance)
        {
            ShowElement(mDataViewer);
            mDataViewer.ShowSubstance(substance);
        }

        public SubDataMediator DataMediator
        {
            get { return mDataViewer; }
        }

        /// <summary>
        /// Prints the tabs when the data viewer is collapsed or cannot print, and otherwise prints
        /// the viewer itself; a Hidden viewer that can print takes neither branch, though
        /// ShowElement only uses Collapsed and Visible.
        /// </summary>
        public void Print()
        {
            if (mDataViewer.Visibility == Visibility.Collapsed ||
                !mDataViewer.CanPrint)
            { 
                mTabs.Print();
            }
            else if (mDataViewer.Visibility == Visibility.Visible)
            {
                mDataViewer.Print();
            }
        }

        /// <summary>
        /// Always true, since Print falls back to the tabs when the data viewer cannot print.
        /// </summary>
        public bool CanPrint
        {
            get { return true; }
        }

        /// <summary>
        /// show any control and hide all others
        /// </summary>
        /// <param name="element"></param>
        /// 
        private void ShowElement(FrameworkElement element)
        {
            // Returns early when the target is already visible and skips collapsing the others;
            // calling ShowResults twice, for example, leaves the view list untouched.
            if (element.Visibility == Visibility.Visible)
                return;
            
            foreach (UIElement e in mViewElementList)
                e.Visibility = Visibility.Collapsed;
            
            element.Visibility = Visibility.Visible;
        }



        /// <summary>
        /// Each load starts on the intro view with the criteria panel collapsed.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ShowStart();
        }

        /// <summary>
        /// Only a new search resets the viewer's tabs; other updates leave them as they are.
        /// </summary>
        private void CurrentSearch_SearchUpdated(object sender, SearchUpdatedEventArgs e)
        {
            if (e.NewSearch)
            {
                mDataViewer.ResetTabs();
            }
        }
    }
}
