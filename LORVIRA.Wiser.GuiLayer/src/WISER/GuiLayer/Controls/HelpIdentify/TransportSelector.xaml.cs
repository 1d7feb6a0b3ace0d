/*
 * Lets the user pick one placard or transport-label image and keeps exactly one matching search
 * value in the current search. The radio buttons switch the image type the list shows and the
 * warning text. Picking an image shows it in the preview, removes the value this control added
 * before, and adds the new one. Clearing removes that value and shows the no-image picture. On a
 * search reset, UpdateSearchControl shows the first selected image value while
 * mSuspendSearchUpdates blocks any change back to the search.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
	public partial class TransportSelector : SearchWpfControl
	{
		/// <summary>
		/// Picture shown in the preview when no image is selected.
		/// </summary>
		private readonly Uri NO_IMG_URL = new Uri("/Wiser.GuiLayer;component/Resources/noImageSelected.gif", UriKind.Relative);
		private const string IMAGE_PROP = "Image";
        private const string PLACARD_WARN_KEY = "PlacardWarn";
        private const string RAIL_WARN_KEY = "RailWarn";
        private const string ROAD_WARN_KEY = "RoadWarn";

		private ErgImagesList imageList = new ErgImagesList();
		/// <summary>
		/// A path-only binding with no source, so "Image" is resolved against the preview's data
		/// context.
		/// </summary>
		private Binding mSelectImgBinding;
		private ErgImage mSelectedImage;
		/// <summary>
		/// The search value this control added, kept so that a new pick replaces it instead of
		/// adding a second one.
		/// </summary>
		private SearchValue mSelectedSearchVal;
		/// <summary>
		/// While true, the SelectedImage setter changes only the display and leaves the search
		/// alone.
		/// </summary>
		private bool mSuspendSearchUpdates;

		public TransportSelector() : base()
		{
			InitializeComponent();

			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}

            UpdateWarnText(PLACARD_WARN_KEY);

			imageList.RestrictToSearchValues = true;
			imageList.ErgImageType = ErgImageEnums.PlacardMarking;
			mImageListBox.ItemsSource = imageList.Images;

			mSelectImgBinding = new Binding();
			mSelectImgBinding.Path = new PropertyPath(IMAGE_PROP);
		}

        private ErgImage SelectedImage
        {
            get { return mSelectedImage; }
            set
            {
                mSelectedImage = value;
                // The cursor shows wait while the search values change and returns to the arrow at
                // the end.
                this.Cursor = Cursors.Wait;

                if (mSelectedImage != null)
                {
                    mSelectedPic.SetBinding(Image.SourceProperty, mSelectImgBinding);
                    mSelectedGrid.DataContext = mSelectedImage;

                    if (!mSuspendSearchUpdates)
                    {
                        if (mSelectedSearchVal != null)
                        {
                            CommonGuiData.WiserUser.CurrentSearch.RemoveSearchValue(mSelectedSearchVal);
                        }
                        // The returned SearchValue is stored, so the next pick or a clear can
                        // remove exactly this value.
                        mSelectedSearchVal = CommonGuiData.WiserUser.CurrentSearch.AddSearchValue(mSelectedImage.SearchValueId);
                    }
                }
                else
                {
                    mSelectedGrid.DataContext = null;

                    BindingOperations.ClearAllBindings(mSelectedPic);
                    mSelectedPic.Source = new BitmapImage(NO_IMG_URL);

                    // Clearing the list selection raises SelectionChanged, which ignores null, so
                    // the setter is not entered again.
                    mImageListBox.SelectedItem = null;

                    if (!mSuspendSearchUpdates && mSelectedSearchVal != null)
                    {
                        CommonGuiData.WiserUser.CurrentSearch.RemoveSearchValue(mSelectedSearchVal);
                        mSelectedSearchVal = null;
                    }
                }

                this.Cursor = Cursors.Arrow;
            }
        }
        
		protected override void UpdateSearchControl(bool searchReset)
		{
			if (searchReset)
			{
				// Only resets are handled, and only the first selected image value is shown. With
				// none, img stays null and the display is cleared.
				ArrayList vals = CommonGuiData.WiserUser.CurrentSearch.GetSelectedErgImageSearchValues();
				ErgImage img = null;
				mSelectedSearchVal = null;

				if (vals.Count > 0)
				{
					mSelectedSearchVal = (SearchValue) vals[0];
					img = ErgImage.RetrieveImage((SearchValue) vals[0]);
				}

				mSuspendSearchUpdates = true; // anything we do from here won't send search updates - the search is already updating us.
				this.SelectedImage = img;
				mSuspendSearchUpdates = false;
			}
		}
        
		private void mPlacardRadio_Checked(object sender, RoutedEventArgs e)
		{
			// Guards the case where this fires before mImageListBox exists.
			if (mImageListBox != null)
			{
                imageList.ErgImageType = ErgImageEnums.PlacardMarking;
				mImageListBox.ItemsSource = null; // ok, I hate how I have to do this, but I can't figure any other way to get the list to refresh
				mImageListBox.ItemsSource = imageList.Images;
                UpdateWarnText(PLACARD_WARN_KEY);
			}
		}

		private void mRailRadio_Checked(object sender, RoutedEventArgs e)
		{
            imageList.ErgImageType = ErgImageEnums.RailCarPlacard;
			mImageListBox.ItemsSource = null; // ok, I hate how I have to do this, but I can't figure any other way to get the list to refresh
			mImageListBox.ItemsSource = imageList.Images;
            UpdateWarnText(RAIL_WARN_KEY);
		}

		private void mRoadRadio_Checked(object sender, RoutedEventArgs e)
		{
            imageList.ErgImageType = ErgImageEnums.RoadTransportLabel;
			mImageListBox.ItemsSource = null; // ok, I hate how I have to do this, but I can't figure any other way to get the list to refresh
			mImageListBox.ItemsSource = imageList.Images;
            UpdateWarnText(ROAD_WARN_KEY);
		}

		private void mImageListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// A null selection is ignored; clearing goes through the Clear button, which sets
			// SelectedImage to null.
			if (mImageListBox.SelectedItem != null)
			{
				this.SelectedImage = mImageListBox.SelectedItem as ErgImage;
			}
		}

		private void mClearButton_Click(object sender, RoutedEventArgs e)
		{
			this.SelectedImage = null;
		}

        private void UpdateWarnText(Object resourceKey)
		{
			mWarnText.Inlines.Clear();
			// The Span comes from resources, and FindResource throws if the key is missing.
			mWarnText.Inlines.Add((Span) this.FindResource(resourceKey));
		}
    }
}
