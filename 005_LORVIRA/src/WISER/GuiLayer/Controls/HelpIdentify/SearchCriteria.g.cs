namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public class SearchCriteria : LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify.SearchWpfControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        internal LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify.SearchCriteria SearchWpfControl;
        
        internal System.Windows.Input.CommandBinding NewSearchCommand;
        
        internal System.Windows.Controls.StackPanel mPropStack;
        
        internal System.Windows.Controls.ListView mPropList;
        
        internal System.Windows.Controls.StackPanel mSympStack;
        
        internal System.Windows.Controls.ListView mSympList;
        
        internal System.Windows.Controls.StackPanel mCatStack;
        
        internal System.Windows.Controls.ListView mCatList;
        
        internal System.Windows.Controls.StackPanel mNfpaStack;
        
        internal System.Windows.Controls.ListView mNfpaList;
        
        internal System.Windows.Controls.StackPanel mTransStack;
        
        internal System.Windows.Controls.ListView mTransList;
        
        private bool _contentLoaded;
        
        public SearchCriteria()
        {
            this.InitializeComponent();
        }
        
        public LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify.HelpIdMediator Mediator
        {
            get;
            set;
        }
        
        protected override void UpdateSearchControl(bool searchReset)
        {
            System.Collections.ArrayList searchValues = this.CurrentSearch.GetSelectedPropertySearchValues();
            this.UpdateList(this.mPropStack, "PropView", searchValues);
            System.Collections.ArrayList searchValues1 = this.CurrentSearch.GetSelectedSymptomSearchValues();
            this.UpdateList(this.mSympStack, "SympView", searchValues1);
            System.Collections.ArrayList searchValues2 = this.CurrentSearch.GetSelectedSubstanceCategorySearchValues();
            this.UpdateList(this.mCatStack, "CatView", searchValues2);
            System.Collections.ArrayList searchValues3 = this.CurrentSearch.GetSelectedNfpaSearchValues();
            this.UpdateList(this.mNfpaStack, "NfpaView", searchValues3);
            System.Collections.ArrayList searchValues4 = this.CurrentSearch.GetSelectedErgImageSearchValues();
            this.UpdateList(this.mTransStack, "TransView", searchValues4);
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        
        private void UpdateList(System.Windows.Controls.StackPanel mPanel, string viewSourceKey, System.Collections.ArrayList searchValueList)
        {
            if (((true 
                        == (searchValueList == null))
                        || (0 == searchValueList.Count)))
            {
                mPanel.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            mPanel.Visibility = System.Windows.Visibility.Visible;
            System.Windows.Data.CollectionViewSource viewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource(viewSourceKey)));
            viewSource.Source = searchValueList;
            viewSource.View.Refresh();
        }
        
        private void mPropList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mPropList.SelectedItem != null))
            {
                this.Mediator.ShowProperties(((LORVIRA.Wiser.DataAccess.Data.SearchValue)(this.mPropList.SelectedItem)));
                this.mPropList.SelectedItem = null;
            }
        }
        
        private void mSympList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mSympList.SelectedItem != null))
            {
                this.Mediator.ShowSymptoms(((LORVIRA.Wiser.DataAccess.Data.SearchValue)(this.mSympList.SelectedItem)));
                this.mSympList.SelectedItem = null;
            }
        }
        
        private void mCatList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mCatList.SelectedItem != null))
            {
                this.Mediator.ShowCategories(((LORVIRA.Wiser.DataAccess.Data.SearchValue)(this.mCatList.SelectedItem)));
                this.mCatList.SelectedItem = null;
            }
        }
        
        private void mNfpaList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mNfpaList.SelectedItem != null))
            {
                this.Mediator.ShowNfpa();
                this.mNfpaList.SelectedItem = null;
            }
        }
        
        private void mTransList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mTransList.SelectedItem != null))
            {
                this.Mediator.ShowTransport();
                this.mTransList.SelectedItem = null;
            }
        }
        
        private void NewSearchCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            e.CanExecute = LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUser.CurrentSearch.Dirty;
        }
        
        private void GroupTextBlock_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.TextBlock block = (sender as System.Windows.Controls.TextBlock);
            if ((block != null))
            {
                System.Windows.Data.CollectionViewGroup group = (block.DataContext as System.Windows.Data.CollectionViewGroup);
                if (((group != null) 
                            && ((group.ItemCount > 0) 
                            && (group.Items[0] is LORVIRA.Wiser.DataAccess.Data.SearchQueryCount))))
                {
                    LORVIRA.Wiser.DataAccess.Data.SearchQueryCount searchValue = ((LORVIRA.Wiser.DataAccess.Data.SearchQueryCount)(group.Items[0]));
                    switch (searchValue.Subject.Type)
                    {
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.Property:
                            this.Mediator.ShowProperties(searchValue.Subject);
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.Symptom:
                            this.Mediator.ShowSymptoms(searchValue.Subject);
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.SubstanceCategory:
                            this.Mediator.ShowCategories(searchValue.Subject);
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.NFPA:
                            this.Mediator.ShowNfpa();
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.Erg:
                            this.Mediator.ShowTransport();
                            break;
                    }
                }
            }
        }
        
        private void NewSearchCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUser.NewSearch();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Wiser.GuiLayer;component/controls/helpidentify/searchcriteria.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
                this.SearchWpfControl = ((LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify.SearchCriteria)(target));
                return;
            case 3:
                this.NewSearchCommand = ((System.Windows.Input.CommandBinding)(target));
                this.NewSearchCommand.CanExecute += new System.Windows.Input.CanExecuteRoutedEventHandler(this.NewSearchCommand_CanExecute);
                this.NewSearchCommand.Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.NewSearchCommand_Executed);
                return;
            case 4:
                this.mPropStack = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 5:
                this.mPropList = ((System.Windows.Controls.ListView)(target));
                this.mPropList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.mPropList_SelectionChanged);
                return;
            case 6:
                this.mSympStack = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 7:
                this.mSympList = ((System.Windows.Controls.ListView)(target));
                this.mSympList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.mSympList_SelectionChanged);
                return;
            case 8:
                this.mCatStack = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 9:
                this.mCatList = ((System.Windows.Controls.ListView)(target));
                this.mCatList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.mCatList_SelectionChanged);
                return;
            case 10:
                this.mNfpaStack = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 11:
                this.mNfpaList = ((System.Windows.Controls.ListView)(target));
                this.mNfpaList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.mNfpaList_SelectionChanged);
                return;
            case 12:
                this.mTransStack = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 13:
                this.mTransList = ((System.Windows.Controls.ListView)(target));
                this.mTransList.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.mTransList_SelectionChanged);
                return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            if ((connectionId == 2))
            {
                ((System.Windows.Controls.TextBlock)(target)).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.GroupTextBlock_MouseLeftButtonUp);
            }
        }
    }
}

namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    
    
    internal class SearchIdentifierImageConverter : System.Windows.Data.IMultiValueConverter
    {
        
        private const string DEF_RESOURCE_PATH = "/Wiser.GuiLayer;component/Resources/";
        
        private const string id = "searchId32.png";
        
        private const string id_greenpage = "searchIdProtDis32.png";
        
        private const string name = "searchName32.png";
        
        private const string name_greenpage = "searchNameProtDis32.png";
        
        private const int ID_ID_TYPE = 2;
        
        private const int NAME_ID_TYPE = 1;

        public object Convert(object[] value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string imagePath = "";
            System.Windows.Media.Imaging.BitmapImage bitmap = null;
            int inputID = ((int)(value[0]));
            bool greenPageActive = ((bool)(value[1]));
            if ((inputID == 2))
            {
                if (greenPageActive)
                {
                    imagePath = id_greenpage;
                }
                else
                {
                    imagePath = id;
                }
            }
            else
            {
                if ((inputID == 1))
                {
                    if (greenPageActive)
                    {
                        imagePath = name_greenpage;
                    }
                    else
                    {
                        imagePath = name;
                    }
                }
            }
            if (!string.IsNullOrEmpty(imagePath))
            {
                bitmap = bitmap = new System.Windows.Media.Imaging.BitmapImage(new System.Uri((SearchIdentifierImageConverter.DEF_RESOURCE_PATH + imagePath), System.UriKind.Relative));
            }
            return bitmap;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
