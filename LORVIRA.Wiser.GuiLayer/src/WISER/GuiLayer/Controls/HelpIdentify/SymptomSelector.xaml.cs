/*
 * Lets the user pick a symptom search subject either from a combo box or by clicking buttons laid
 * over a body image, and shows that subject's values in a value list. The constructor records each
 * button's rectangle in the image's full-size coordinates. Whenever the image is resized, those
 * rectangles are scaled onto the canvas so the buttons stay over the same body regions. A button
 * click maps its Tag to a subject and selects it in the combo. A change of subject refreshes the
 * value list with the current search's selected symptom values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using log4net;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify {
    /// <summary>
    /// Interaction logic for SymptomSelector.xaml
    /// </summary>
    public partial class SymptomSelector : SearchWpfControl {

        private static readonly ILog sLogger = LogManager.GetLogger(typeof(MainControl));
        /// <summary>
        /// Reference size of the body image; every rectangle in imgButtonList is given in this
        /// coordinate space.
        /// </summary>
        private static readonly Size mFullImageSize = new Size(768.0, 960.0);

        /// <summary>
        /// Pairs a button with its unscaled rectangle (left, top, width, height) in mFullImageSize
        /// coordinates; the values are fixed at construction.
        /// </summary>
        private class ImageButton{
            private Button mButton;
            private double mX;
            private double mY;
            private double mWidth;
            private double mHeight;

            public ImageButton(Button button, double x, double y, double width, double height){
                mButton = button;
                mX = x;
                mY = y;
                mWidth = width;
                mHeight = height;
            }

            public Button Button{
                get{return mButton;}
            }

            public double X{
                get{return mX;}
            }

            public double Y{
                get{return mY;}
            }

            public double Width{
                get{return mWidth;}
            }

            public double Height{
                get{return mHeight;}
            }

        }

        private List<ImageButton> imgButtonList;

        public SymptomSelector() {
            InitializeComponent();
            // In the designer the constructor stops here, so imgButtonList stays null and the
            // combo gets no items.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            imgButtonList = new List<ImageButton>();
            // Each entry is x, y, width, height in the 768 by 960 reference image; for example
            // mTempButton spans x 6 to 198 and y 58 to 570.
            imgButtonList.Add(new ImageButton(mTempButton, 6, 58, 192, 512));
            imgButtonList.Add(new ImageButton(mNeuroButton, 385, 6, 197, 114));
            imgButtonList.Add(new ImageButton(mEarLeftButton, 372, 135, 36, 73));
            imgButtonList.Add(new ImageButton(mEarRightButton, 550, 135, 38, 73));
            imgButtonList.Add(new ImageButton(mEyesButton, 410, 112, 147, 42));
            imgButtonList.Add(new ImageButton(mNoseButton, 458, 137, 48, 47));
            imgButtonList.Add(new ImageButton(mMouthButton, 445, 187, 73, 47));
            imgButtonList.Add(new ImageButton(mRespLungButton, 332, 365, 132, 275));
            imgButtonList.Add(new ImageButton(mRespThroatButton, 428, 280, 85, 168));
            imgButtonList.Add(new ImageButton(mCardioButton, 458, 435, 106, 135));
            imgButtonList.Add(new ImageButton(mGastroButton, 348, 575, 267, 378));
            imgButtonList.Add(new ImageButton(mSkinButton, 37, 328, 305, 632));

            mSubjectCombo.ItemsSource = Logic.Search.GetSymptomsSearchSubjects();
        }

        public SearchSubject SelectedSubject {
            get { return mSubjectCombo.SelectedItem as SearchSubject; }
            set { mSubjectCombo.SelectedItem = value;}
        }

        protected override void UpdateSearchControl(bool searchReset) {
            // Refreshes the value list only after a search reset and only when a subject is
            // already selected.
            if(searchReset && (mSubjectCombo.SelectedItem != null)){
                mValueList.Update(mSubjectCombo.SelectedItem as SearchSubject, CurrentSearch.GetSelectedSymptomSearchValues());
            }
        }

        private void mSubjectCombo_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            mValueList.Update(mSubjectCombo.SelectedItem as SearchSubject, CurrentSearch.GetSelectedSymptomSearchValues());
        }

        private void mSymptomImage_SizeChanged(object sender, SizeChangedEventArgs e) {

            // X and Y are scaled independently, so the buttons follow a stretched image. Example:
            // a new size of 384 by 480 gives 0.5 on both axes, placing mNeuroButton at (192.5, 3)
            // with size 98.5 by 57.
            double scaleX = e.NewSize.Width / mFullImageSize.Width;
            double scaleY = e.NewSize.Height / mFullImageSize.Height;
            // The canvas is sized to the image so the scaled positions line up with it.
            mImageCanvas.Width = e.NewSize.Width;
            mImageCanvas.Height = e.NewSize.Height;

            foreach(ImageButton imgButton in imgButtonList){
                Canvas.SetLeft(imgButton.Button, imgButton.X * scaleX);
                Canvas.SetTop(imgButton.Button, imgButton.Y * scaleY);
                imgButton.Button.Width = imgButton.Width * scaleX;
                imgButton.Button.Height = imgButton.Height * scaleY;
            }

        }

        private void subjectButton_Click(object sender, RoutedEventArgs e) {
            Button button = sender as Button;
            // The button's Tag holds the subject name; a Tag that is not a string becomes null and
            // is ignored.
            SelectSubjectNamed(button.Tag as String);
        }

        /// <summary>
        /// A null name or one FindByName cannot resolve leaves the current selection unchanged;
        /// otherwise setting SelectedSubject changes the combo's selection.
        /// </summary>
        private void SelectSubjectNamed(String subjectName) {
            if (subjectName != null) {
                SearchSubject subject = SearchSubject.FindByName(subjectName);
                if (subject != null) {
                    SelectedSubject = subject;
                }
            }
        }

    }
}
