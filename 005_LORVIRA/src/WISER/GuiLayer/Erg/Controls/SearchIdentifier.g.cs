namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    public class SearchIdentifier : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        
        private LORVIRA.Wiser.GuiLayer.Erg.ErgMediator mErgMediator;
        
        private System.Collections.Generic.List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial> mMaterialList;

        private System.Windows.Forms.TextBox mSearchTextBox;

        internal System.Windows.Controls.ListView mResults;

        private bool _contentLoaded;
        
        public SearchIdentifier()
        {
            this.InitializeComponent();
            this.mMaterialList = new System.Collections.Generic.List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial>();
        }
        
        private void UpdateSearch()
        {
            this.MaterialResults = LORVIRA.Wiser.DataAccess.DAO.ErgMaterialDAO.FindMaterialBySearchID(this.mSearchTextBox.Text);
            this.mResults.ItemsSource = this.MaterialResults;
            this.mResults.RemoveHandler(System.Windows.Controls.ListView.MouseLeftButtonUpEvent, new System.Windows.RoutedEventHandler(this.mErgDataListView_Click));
            this.mResults.AddHandler(System.Windows.Controls.ListView.MouseLeftButtonUpEvent, new System.Windows.RoutedEventHandler(this.mErgDataListView_Click));
        }
        
        public LORVIRA.Wiser.GuiLayer.Erg.ErgMediator Mediator
        {
            get
            {
                return this.mErgMediator;
            }
            set
            {
                this.mErgMediator = value;
            }
        }
        
        public System.Collections.Generic.List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial> MaterialResults
        {
            get
            {
                return this.mMaterialList;
            }
            set
            {
                this.mMaterialList = value;
            }
        }

        public System.Windows.Forms.TextBox SearchTerm
        {
            get
            {
                return this.mSearchTextBox;
            }
            set
            {
                if ((value == null))
                {
                    return;
                }
                if ((this.mSearchTextBox != null))
                {
                    this.mSearchTextBox.TextChanged -= new System.EventHandler(this.textbox_TextChanged);
                }
                this.mSearchTextBox = value;
                this.mSearchTextBox.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            }
        }
        
        private void ViewSelected()
        {
            if ((this.mResults.SelectedIndex < 0))
            {
                return;
            }
            this.mMaterialList[this.mResults.SelectedIndex].SetAdditionalFields();
            this.Mediator.ShowMaterial(this.mMaterialList[this.mResults.SelectedIndex]);
        }
        
        public void textbox_TextChanged(object sender, System.EventArgs e)
        {
            this.UpdateSearch();
        }
        
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.UpdateSearch();
        }
        
        private void mErgDataListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.Enter))
            {
                this.ViewSelected();
            }
        }
        
        private void mErgDataListView_Click(object sender, System.EventArgs e)
        {
            this.ViewSelected();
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
            System.Uri resourceLocater = new System.Uri("/Wiser.GuiLayer;component/erg/controls/searchidentifier.xaml", System.UriKind.Relative);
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
                ((LORVIRA.Wiser.GuiLayer.Erg.Controls.SearchIdentifier)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
                return;
            case 2:
                this.mResults = ((System.Windows.Controls.ListView)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
