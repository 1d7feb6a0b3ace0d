using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    /// <summary>
    /// Interaction logic for HelpIdTabs.xaml
    /// </summary>
    public partial class HelpIdTabs : SearchWpfControl
    {
        private HelpIdMediator mMediator;

        public HelpIdTabs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Choosing a tab asks the mediator for its view; the result list uses the same mediator
        /// to show a substance.
        /// </summary>
        public HelpIdMediator Mediator
        {
            get { return mMediator; }
            set
            {
                mMediator = value;
                mResults.Mediator = value;
            }
        }

        /// <summary>
        /// Prints the search criteria and results.
        /// </summary>
        public void Print()
        {
            mResults.Print();
        }

        protected override void UpdateSearchControl(bool searchReset)
        {
            mPropertiesLabel.NumSelected = CurrentSearch.GetSelectedPropertySearchValues().Count;
            mSymptomsLabel.NumSelected = CurrentSearch.GetSelectedSymptomSearchValues().Count;
            mCategoriesLabel.NumSelected = CurrentSearch.GetSelectedSubstanceCategorySearchValues().Count;
            mNfpaLabel.NumSelected = CurrentSearch.GetSelectedNfpaSearchValues().Count;
            mTransportLabel.NumSelected = CurrentSearch.GetSelectedErgImageSearchValues().Count;
        }

        private void mTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes of lists inside the Results tab bubble up to here as well.
            if (e.OriginalSource != mTabControl || mMediator == null)
            {
                return;
            }

            if (mTabControl.SelectedItem == mStartTab)
                mMediator.ShowStart();
            else if (mTabControl.SelectedItem == mPropertiesTab)
                mMediator.ShowProperties();
            else if (mTabControl.SelectedItem == mSymptomsTab)
                mMediator.ShowSymptoms();
            else if (mTabControl.SelectedItem == mCategoriesTab)
                mMediator.ShowCategories();
            else if (mTabControl.SelectedItem == mNfpaTab)
                mMediator.ShowNfpa();
            else if (mTabControl.SelectedItem == mTransportTab)
                mMediator.ShowTransport();
            else if (mTabControl.SelectedItem == mResultsTab)
                mMediator.ShowResults();
        }
    }
}
