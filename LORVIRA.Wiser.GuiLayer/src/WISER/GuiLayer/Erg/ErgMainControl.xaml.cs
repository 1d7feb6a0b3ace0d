/*
 * Hosts the ERG tool and acts as the ErgMediator for its tab viewer and identifier search.
 * DoSearch switches the left panel between the identifier search and a browse list, which it fills
 * with images of one type or with all guide pages. Picking an item in that list asks the tab
 * viewer to show the matching guide page. Materials, printing and the reference windows are routed
 * through the mediator members. The constructor connects the child controls to this control before
 * any of them can call back.
 */
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Erg;
using LORVIRA.Wiser.GuiLayer.Erg.Forms;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// The ERG tool: searches on the left, guide pages and materials in tabs on the right, starting
    /// from the home page.
    /// </summary>
    public partial class ErgMainControl : UserControl, ErgMediator
    {
        /// <summary>
        /// Also the key that is passed to the help dialog.
        /// </summary>
        private const string TITLE = "ERG";
        /// <summary>
        /// The name ReferenceFactory uses to build the topic type for each reference window.
        /// </summary>
        private const string REFERENCE_TOPIC_TYPE = "Reference";

        // erg_image_type names of the image searches
        private const string PLACARD_IMAGES = "PlacardMarking";
        /// <summary>
        /// Each of these names is looked up with ErgImage.RetrieveImageType when the matching
        /// search is chosen.
        /// </summary>
        private const string RAIL_CAR_IMAGES = "RailCarPlacard";
        private const string ROAD_TRAILER_IMAGES = "RoadTransportLabel";

        public ErgMainControl()
        {
            InitializeComponent();

            // Set right after InitializeComponent, so the children can reach this control from
            // their first callback.
            mTabViewer.Mediator = this;
            mSearchIdentifier.Mediator = this;
            // Must be set before the search view is loaded, which runs the first search.
            mSearchIdentifier.SearchTerm = mSearchTextBox;
        }

        /// <summary>
        /// Standalone, the control shows its own title bar with the help button; as a WISER tool
        /// its window gives the title.
        /// </summary>
        public bool StandaloneMode
        {
            // Until StandaloneMode is assigned, it reports whatever visibility the markup gave the
            // header.
            get { return mHeader.Visibility == Visibility.Visible; }
            set { mHeader.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region ErgMediator

        public void DoSearch(SearchBy searchBy)
        {
            // Identifier shows the text box and the identifier search and hides the browse list;
            // every other kind does the reverse.
            bool byIdentifier = searchBy == SearchBy.Identifier;
            mSearchPanel.Visibility = Visibility.Visible;
            mSearchTextHost.Visibility = byIdentifier ? Visibility.Visible : Visibility.Collapsed;
            mSearchIdentifier.Visibility = byIdentifier ? Visibility.Visible : Visibility.Collapsed;
            mBrowseList.Visibility = byIdentifier ? Visibility.Collapsed : Visibility.Visible;

            // Identifier has no case, because its own search control does the work once it is
            // shown.
            switch (searchBy)
            {
                case SearchBy.Placard:
                    ShowImages(PLACARD_IMAGES);
                    break;
                case SearchBy.RailCar:
                    ShowImages(RAIL_CAR_IMAGES);
                    break;
                case SearchBy.RoadTrailer:
                    ShowImages(ROAD_TRAILER_IMAGES);
                    break;
                case SearchBy.BrowseGuidePage:
                    // Cleared because guide pages are listed as themselves, while images use
                    // Title; otherwise the path set by an earlier image search would still apply.
                    mBrowseList.DisplayMemberPath = null;
                    mBrowseList.ItemsSource = ErgGuidePage.ErgGuidePages;
                    break;
            }
        }

        public void ShowReference()
        {
            // Every call opens a new window; earlier ones stay open.
            OpenReferenceViewer();
        }

        public void ShowReference(string fileName)
        {
            // The file is opened in the viewer of the window that was just created.
            OpenReferenceViewer().ShowFile(fileName);
        }

        public void ShowMaterial(ErgMaterial material)
        {
            mTabViewer.ShowMaterial(material);
        }

        public bool EnablePrinting
        {
            // Write-only; it only turns the print button on or off.
            set { mPrintButton.IsEnabled = value; }
        }

        #endregion

        private void ShowImages(string imageTypeName)
        {
            // Set before ItemsSource, so the new image items are displayed by Title.
            mBrowseList.DisplayMemberPath = "Title";
            // false lists every image of the type, not only those tied to a search value.
            mBrowseList.ItemsSource = ErgImage.RetrieveImages(ErgImage.RetrieveImageType(imageTypeName), false);
        }

        /// <summary>
        /// The reference pages open in a window of their own.
        /// </summary>
        private ReferenceViewer OpenReferenceViewer()
        {
            // A WinForms viewer inside a new modeless form, so reference windows stay open
            // alongside the tool.
            ReferenceViewer viewer = new ReferenceViewer();
            viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            viewer.TopicType = ReferenceFactory.Instance.CreateTopicType(REFERENCE_TOPIC_TYPE);

            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            form.Text = viewer.TopicType.Title;
            // Fixed starting client size, 717 by 504 pixels.
            form.ClientSize = new System.Drawing.Size(717, 504);
            form.Controls.Add(viewer);
            form.Show();
            return viewer;
        }

        private void mBrowseList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When ItemsSource is replaced or the selection is cleared, SelectedItem is null,
            // neither branch matches and nothing happens.
            if (mBrowseList.SelectedItem is ErgImage)
            {
                // An image leads to the guide page it refers to.
                mTabViewer.ShowGuidePage(((ErgImage)mBrowseList.SelectedItem).GuidePage);
            }
            else if (mBrowseList.SelectedItem is ErgGuidePage)
            {
                mTabViewer.ShowGuidePage((ErgGuidePage)mBrowseList.SelectedItem);
            }
        }

        private void mPrintButton_Click(object sender, RoutedEventArgs e)
        {
            // What is printed is decided by the tab viewer.
            mTabViewer.Print();
        }

        private void mHelpButton_Click(object sender, RoutedEventArgs e)
        {
            // Modal: the tool waits until the help dialog is closed.
            new HelpDialog(TITLE).ShowDialog();
        }
    }
}
