/*
 * A WPF status bar control whose callers show or hide its progress bar and the
 * textBlockViewSubstData link, and set its status text. Releasing the left mouse button over that
 * link raises click2ViewSubstData, and only when a handler has subscribed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LORVIRA.Wiser.GuiLayer.Mapping.MapControl
{
    /// <summary>
    /// A parameterless callback type used by the click2ViewSubstData event.
    /// </summary>
    public delegate void DisplaySubstdata();
    /// <summary>
    /// Interaction logic for MappingStatusBar.xaml
    /// </summary>
    public partial class MappingStatusBar : UserControl
    {
        public MappingStatusBar()
        {
            InitializeComponent();
        }

        public void HideProgressBar()
        {
            // Hidden, not Collapsed, keeps the bar's layout space, so nearby items don't shift
            // when it toggles.
            progBar.Visibility = Visibility.Hidden;
        }

        public void ShowProgressBar()
        {
            progBar.Visibility = Visibility.Visible;
        }

        public void SetStatusMsg(string statusText)
        {
            textBlockStatusMsg.Text = statusText;
        }

        private object thisLock = new Object();
        public event DisplaySubstdata click2ViewSubstData;



        private void textBlockViewSubstData_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw.
            if (click2ViewSubstData != null)
            {
                click2ViewSubstData();
            }
        }

        public void ShowSubstDataLink()
        {
            textBlockViewSubstData.Visibility = Visibility.Visible;
        }

        public void HideSubstDataLink()
        {
            textBlockViewSubstData.Visibility = Visibility.Hidden;
        }
    }
}
