/*
 * Hosts an ASPIRE form and a guidelines view side by side in two holders and shows only one at a
 * time, switched by two toggle buttons. A single flag, mShowForm, decides which view is visible.
 * The constructor, both button clicks and the form's guidelines-jump event all set that flag and
 * then call updateTabs, which brings the buttons, the tab label and the holder visibility in line
 * with it. An info popup is opened and closed from a button whose background flips to mark it
 * open, and hyperlinks inside the popup open through Process.Start. The control also reports its
 * own tool title, icon, fixed starting size and itself as the hosted control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using System.Windows.Navigation;
using System.Diagnostics;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
  /// <summary>
  /// Interaction logic for AspireView.xaml
  /// </summary>
  public partial class Aspire : System.Windows.Controls.UserControl, Tool
  {
    private WiserMediator mMediator;
    private bool mShowForm;

    private AspireFormView mForm; // separate form for ASPIRE
    private AspireGuidelinesView mGuidelines;

    private const string TITLE = "ASPIRE";
    private const string ICON_RESOURCE_URL = @"/Wiser.GuiLayer;component/Resources/toolAspire.ico";

    private const string ASPIRE_TAB_DEFAULT = "ASPIRE";
    private const string ASPIRE_TAB_BACK = "Back to ASPIRE";

    #region Constructors

    public Aspire()
    {
      InitializeComponent();

      mForm = new AspireFormView();
      mGuidelines = new AspireGuidelinesView();
      mShowForm = true; //new users will see the ASPIRE first

      // Both child views are created once and stay in their holders, so switching tabs only
      // changes visibility and each view keeps its state across switches.
      formHolder.Children.Add(mForm);
      guidelinesHolder.Children.Add(mGuidelines);

      // Subscribe jumps from Aspire Form to Guidelines
      mForm.OnGuidelinesJump += AspireFormView_OnGuidelinesJump;

      // Bindings in the markup resolve against this control's own members.
      this.DataContext = this;

      // Applies the starting state, which shows the form tab, before the control is first
      // displayed.
      updateTabs();
    }

    /// <summary>
    /// Passes the action picked on the form to the guidelines view, which selects it in its combo
    /// box, and then shows the guidelines tab.
    /// </summary>
    private void AspireFormView_OnGuidelinesJump(AspirePrimaryAction primaryAction)
    {
      mShowForm = false;
      mGuidelines.setAction(primaryAction);
      updateTabs();
    }

    public void updateTabs()
    {
      // Nothing is touched while gridHolder is null.
      if (gridHolder == null)
        return;

      if (mShowForm)
      {
        // In form mode the ASPIRE tab shows its plain title with no icon; in guidelines mode it
        // shows an icon with "Back to ASPIRE".
        btn_aspire.IsChecked = true;
        btn_aspire_icon.Visibility = Visibility.Collapsed;
        btn_aspire_text.Content = ASPIRE_TAB_DEFAULT;
      }
      else 
      {
        btn_guidelines.IsChecked = true;
        btn_aspire_icon.Visibility = Visibility.Visible;
        btn_aspire_text.Content = ASPIRE_TAB_BACK;
      }

      formHolder.Visibility = mShowForm ? Visibility.Visible : Visibility.Collapsed;
      // The form holder collapses and gives up its layout space, but the guidelines holder is only
      // hidden and keeps its space.
      guidelinesHolder.Visibility = mShowForm ? Visibility.Hidden : Visibility.Visible;

      // The tab already showing is disabled, so clicking it again cannot uncheck it and only the
      // other tab can be clicked.
      btn_aspire.IsEnabled = !mShowForm;
      btn_guidelines.IsEnabled = mShowForm;
    }

    private void btn_Aspire_Click(object sender, RoutedEventArgs e)
    {
      mShowForm = true;
      updateTabs();
    }

    private void btn_Guidelines_Click(object sender, RoutedEventArgs e)
    {
      mShowForm = false;
      updateTabs();
    }
    #endregion Constructors

    /// <summary>
    /// The argument is ignored.
    /// </summary>
    public void Initialize(string arg)
    {
      // nothing to initialize here
    }

    #region Tool Members

    public WiserMediator Mediator
    {
      get 
      { 
        return mMediator; 
      }
      set 
      { 
        mMediator = value; 
      }
    }

    #region Info 

    // General Info Popup
    private void infoButton_Click(object sender, RoutedEventArgs e) 
    {
      // Flips the popup's visibility and the button's background between transparent and light
      // blue together, so the highlight stays in step with the popup only while every close path
      // also flips it.
      toggleInfoVisibility();

      // change the default color to highlight info button when info is open
      infoButton.Background = (infoButton.Background == Brushes.Transparent)
        ? Brushes.LightBlue : Brushes.Transparent;
    }

    public void toggleInfoVisibility() {
      // Visible becomes Hidden, and any other state (Hidden or Collapsed) becomes Visible.
      mInfoPopup.Visibility = mInfoPopup.Visibility == Visibility.Visible 
        ? Visibility.Hidden : Visibility.Visible;
    }

    // highlights the close text button on hover to indicate a click
    private void closeModal_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
      ((TextBlock)sender).Foreground = Brushes.Black;
      // OverrideCursor applies to the whole application, so the leave handler has to put the
      // cursor back.
      Mouse.OverrideCursor = Cursors.Hand;
    }

    private void closeModal_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
      ((TextBlock)sender).Foreground = Brushes.Gray;
      // Puts back the gray text and the arrow cursor when the pointer leaves the close text.
      Mouse.OverrideCursor = Cursors.Arrow;
    }

    private void mCloseInfo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
      // Closes the popup and flips the button's background the same way infoButton_Click does, so
      // the highlight clears when the popup closes.
      mInfoPopup.Visibility = Visibility.Collapsed;
      infoButton.Background = (infoButton.Background == Brushes.Transparent)
        ? Brushes.LightBlue : Brushes.Transparent;
    }

    /// <summary>
    /// Opens the link's address with the shell instead of letting the hosting element navigate.
    /// </summary>
    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      // for .NET Core you need to add UseShellExecute = true
      Process.Start(e.Uri.ToString());
      // Marking the event handled stops any further handling of the navigation request.
      e.Handled = true;
    }

    #endregion Info

    #region Tool Members

    public string IconSourceUrl
    {
      get { return ICON_RESOURCE_URL; }
    }

    public object Control
    {
      get { return this; }
    }

    public System.Windows.Size InitialWinSize
    {
      // The host opens the tool at 900 by 720.
      get { return new System.Windows.Size(900, 720); }
    }

    public string ToolTitle
    {
      get { return TITLE; }
    }

    #endregion
    #endregion

  }
}
