/*
 * Shows the current substance's images in a list box and keeps the chosen one in SelectedImage,
 * raising PropertyChanged so anything bound through mFullControl's DataContext, which is this
 * control, follows the choice. Sharing builds a link from the substance, menu item and selected
 * image, and the close handler clears both the property and the list selection.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    /// <summary>
    /// Interaction logic for SubstanceImageRenderer.xaml
    /// </summary>
    public partial class SubstanceImageRenderer : StandardDataRenderer, INotifyPropertyChanged {

        private SubstanceImage mSelectedImage;

        public override Substance Substance {
            get => mSubstance;
            set {
                mSubstance = value;
                // The list is rebound each time the substance is set, and a null substance throws
                // here because ImageList is read unchecked.
                mImageListBox.ItemsSource = mSubstance.ImageList;
            }
        }

        public SubstanceImage SelectedImage {
            get => mSelectedImage;
            set {
                mSelectedImage = value;
                this.OnPropertyChanged("SelectedImage");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public SubstanceImageRenderer() {
            InitializeComponent();
            SelectedImage = null;
            this.mFullControl.DataContext = this;
        }

        public override Uri Share() {
            Logic.Share.SubLinkHandler subLinkHandler = new Logic.Share.SubLinkHandler();
            // SelectedImage is null when no image is chosen.
            return subLinkHandler.buildUri(this.Substance, this.MenuItem, this.SelectedImage);
        }

        private void mImageListBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // The as cast yields null when the selection is cleared, so SelectedImage follows the
            // list box back to empty.
            SelectedImage = mImageListBox.SelectedItem as SubstanceImage;
        }

        private void closeModal_MouseEnter(object sender, MouseEventArgs e) {
            ((TextBlock)sender).Foreground = Brushes.Black;
            // OverrideCursor applies application-wide, so MouseLeave sets it back explicitly.
            Mouse.OverrideCursor = Cursors.Hand;
        }

        private void closeModal_MouseLeave(object sender, MouseEventArgs e) {
            ((TextBlock)sender).Foreground = Brushes.Gray;
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        private void mCloseInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            this.SelectedImage = null;
            // Clearing the list box raises SelectionChanged, which sets SelectedImage to null
            // again and keeps the two in step.
            this.mImageListBox.SelectedItem = null;
        }
    }
}
