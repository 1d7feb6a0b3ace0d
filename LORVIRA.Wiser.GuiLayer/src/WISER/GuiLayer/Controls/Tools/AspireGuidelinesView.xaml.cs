/*
 * Shows the ASPIRE guidelines for one primary action, chosen in a combo box that holds every
 * primary action. Changing the selection binds the grid to the chosen action and refills the
 * line-item list with that action's items. Other views choose an action through setAction, which
 * selects it by its Id.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
  /// <summary>
  /// Interaction logic for AspireGuidelinesView.xaml
  /// </summary>
  public partial class AspireGuidelinesView : UserControl
  {
    /// <summary>
    /// This field is static, so every instance shares it and each selection change in any instance
    /// overwrites it.
    /// </summary>
    private static AspirePrimaryAction selectedAction;

    public AspireGuidelinesView()
    {
      InitializeComponent();
      mPrimaryActionCombo.ItemsSource = AspirePrimaryAction.GetAllPrimaryActions();
      mPrimaryActionCombo.SelectedIndex = 0;
      selectedAction = (AspirePrimaryAction)mPrimaryActionCombo.SelectedItem;
    }

    public void setAction(AspirePrimaryAction primaryAction)
    {
      // Turns the Id into a list index: Id 1 becomes index 0 and Id 3 becomes index 2. This holds
      // only while GetAllPrimaryActions returns the actions in Id order starting at 1 with no
      // gaps.
      mPrimaryActionCombo.SelectedIndex = primaryAction.Id - 1;
    }

    private void mPrimaryActionCombo_Loaded(object sender, EventArgs e)
    {
      mPrimaryActionCombo.SetWidthFromItems();
    }

    private void mPrimaryActionCombo_SelectionChanged(object send, SelectionChangedEventArgs e)
    {
      selectedAction = (AspirePrimaryAction)mPrimaryActionCombo.SelectedItem;
      mGrid.DataContext = selectedAction;
      
      // Clearing first ensures the list shows only the line items of the action just selected.
      mLineItems.Items.Clear();
      foreach (AspireLineItem lineItem in selectedAction.LineItems)
      {
        mLineItems.Items.Add(lineItem);
      }
     }

    /// <summary>
    /// The scroll viewer captures the mouse while the pointer is over it and releases it on leave.
    /// </summary>
    private void ScrollViewerMouseEnter(object sender, MouseEventArgs e)
    {
      ((ScrollViewer)sender).CaptureMouse();
    }

    private void ScrollViewerMouseLeave(object sender, MouseEventArgs e)
    {
      ((ScrollViewer)sender).ReleaseMouseCapture();
    }
  }
}
