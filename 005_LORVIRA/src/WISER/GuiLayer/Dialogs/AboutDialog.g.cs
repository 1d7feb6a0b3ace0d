namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    public class AboutDialog : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        
        internal System.Windows.Controls.Button mWiserLinkButton;
        
        internal System.Windows.Controls.TextBlock mAppVersion;
        
        internal System.Windows.Controls.TextBlock mDbVersion;
        
        internal System.Windows.Controls.TextBlock mNumSubstances;
        
        private bool _contentLoaded;
        
        public AboutDialog()
        {
            this.InitializeComponent();
            this.mAppVersion.Text = LORVIRA.Wiser.Logic.Util.VersionInfo.AppVersion;
            this.mDbVersion.Text = LORVIRA.Wiser.Logic.Util.VersionInfo.DbVersion;
            this.mNumSubstances.Text = System.Convert.ToString(LORVIRA.Wiser.Logic.WiserApp.GetCoreSubstanceCount());
        }
        
        private void mWiserLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUrl);
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            System.Windows.Documents.Hyperlink link = (sender as System.Windows.Documents.Hyperlink);
            if ((link != null))
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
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
            System.Uri resourceLocater = new System.Uri("/Wiser.GuiLayer;component/dialogs/aboutdialog.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
                ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
                return;
            case 2:
                ((System.Windows.Documents.Hyperlink)(target)).RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.Hyperlink_RequestNavigate);
                return;
            case 3:
                this.mWiserLinkButton = ((System.Windows.Controls.Button)(target));
                this.mWiserLinkButton.Click += new System.Windows.RoutedEventHandler(this.mWiserLinkButton_Click);
                return;
            case 4:
                this.mAppVersion = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 5:
                this.mDbVersion = ((System.Windows.Controls.TextBlock)(target));
                return;
            case 6:
                this.mNumSubstances = ((System.Windows.Controls.TextBlock)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
