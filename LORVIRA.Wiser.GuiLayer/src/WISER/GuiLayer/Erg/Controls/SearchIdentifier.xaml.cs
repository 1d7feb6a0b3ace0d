namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    public partial class SearchIdentifier : System.Windows.Controls.UserControl
    {
        
        private LORVIRA.Wiser.GuiLayer.Erg.ErgMediator mErgMediator;
        
        private System.Collections.Generic.List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial> mMaterialList;

        private System.Windows.Forms.TextBox mSearchTextBox;

        public SearchIdentifier()
        {
            this.InitializeComponent();
            // Starts empty so that MaterialResults and ViewSelected never see null before the
            // first search.
            this.mMaterialList = new System.Collections.Generic.List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial>();
        }
        
        private void UpdateSearch()
        {
            // SearchTerm must be set before this runs, because the text box is read here.
            // ErgMainControl sets it in its constructor.
            this.MaterialResults = LORVIRA.Wiser.DataAccess.DAO.ErgMaterialDAO.FindMaterialBySearchID(this.mSearchTextBox.Text);
            this.mResults.ItemsSource = this.MaterialResults;
            // Removing before adding keeps exactly one handler however often the search runs.
            // Without it, each search would add another handler, and one click would show the
            // material several times.
            this.mResults.RemoveHandler(System.Windows.Controls.ListView.MouseLeftButtonUpEvent, new System.Windows.RoutedEventHandler(this.mResults_MouseLeftButtonUp));
            this.mResults.AddHandler(System.Windows.Controls.ListView.MouseLeftButtonUpEvent, new System.Windows.RoutedEventHandler(this.mResults_MouseLeftButtonUp));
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
                // A null box is ignored and the current box stays in use.
                if ((value == null))
                {
                    return;
                }
                if ((this.mSearchTextBox != null))
                {
                    // Unhooks the old box so its edits no longer start searches.
                    this.mSearchTextBox.TextChanged -= new System.EventHandler(this.textbox_TextChanged);
                }
                this.mSearchTextBox = value;
                this.mSearchTextBox.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            }
        }
        
        private void ViewSelected()
        {
            // SelectedIndex is -1 when nothing is selected.
            if ((this.mResults.SelectedIndex < 0))
            {
                return;
            }
            // Indexing mMaterialList matches the view because UpdateSearch gives mResults this
            // same list.
            this.mMaterialList[this.mResults.SelectedIndex].SetAdditionalFields();
            this.Mediator.ShowMaterial(this.mMaterialList[this.mResults.SelectedIndex]);
        }
        
        /// <summary>
        /// Runs a new search on every change of the text.
        /// </summary>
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
            // Enter opens the selected material, the same as a click.
            if ((e.KeyCode == System.Windows.Forms.Keys.Enter))
            {
                this.ViewSelected();
            }
        }
        
        private void mResults_MouseLeftButtonUp(object sender, System.EventArgs e)
        {
            this.ViewSelected();
        }
    }
}
