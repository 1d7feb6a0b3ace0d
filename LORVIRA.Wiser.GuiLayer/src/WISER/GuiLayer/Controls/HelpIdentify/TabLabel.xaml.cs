/*
 * Tab header control that shows a subject name, a count of selected items and an icon. NumSelected
 * writes text such as "(3 selected)" into its label, and ImageSourceStr loads the icon from a
 * relative URI string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    /// <summary>
    /// Interaction logic for TabLabel.xaml
    /// </summary>
    public partial class TabLabel : UserControl
    {
        private int mNumSelected = 0;

        public TabLabel()
        {
            InitializeComponent();
        }

        public string SubjectText
        {
            get { return (string)mSubjectLabel.Content; }
            set { mSubjectLabel.Content = value; }
        }

        public int NumSelected
        {
            get { return mNumSelected; }
            set
            {
                mNumSelected = value;
                // The label is rewritten on every set, so setting 0 shows "(0 selected)" rather
                // than hiding the label.
                mSelectedLabel.Content = "(" + mNumSelected + " selected)";
            }
        }

        public string ImageSourceStr
        {
            get { return mIcon.Source.ToString(); }
            // The string is parsed as a relative URI, so an absolute URI string makes the Uri
            // constructor throw.
            set { mIcon.Source = new BitmapImage(new Uri(value, UriKind.Relative)); }
        }
    }
}
