/*
 * Drives the substance search panel. Two combos choose the app mode and the sort order, and the
 * mode supplies a category filter. The text box supplies the search text. All three are written
 * onto one SubstanceList, which is then queried to fill the result list. The same list is handed
 * to the mediator when SubMediator is set. Picking a result, clicking it again or pressing Enter
 * on it asks the mediator to show it. The text box shows a prompt while empty, and
 * mSuppressListUpdate lets the focus handlers swap prompt and text without rebinding the results.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LORVIRA.Wiser.Common;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using WForms = System.Windows.Forms;
using LORVIRA.Wiser.GuiLayer.Dialogs;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
	/// <summary>
	/// Interaction logic for KnownSearchControl.xaml
	/// </summary>
	public partial class KnownSearchControl : UserControl
	{
		private const string SEARCH_TEXT_PROMPT_KEY = "SearchTextPromptStr";

		/// <summary>
		/// The one query object this control writes sort order, filter and search text to;
		/// SubMediator passes this same instance to the mediator.
		/// </summary>
		private SubstanceList mSubstanceList = new SubstanceList();
		private SubstanceMediator mMediator;
		/// <summary>
		/// Used only while the custom mode is chosen; it is replaced by the dialog's filter when
		/// the dialog closes with OK.
		/// </summary>
		private CategoryFilter mCustomFilter = new CategoryFilter();
		private string mSearchTextPrompt;
		/// <summary>
		/// While true, RefreshSubstanceList still writes the search text onto the list but skips
		/// querying and rebinding the results.
		/// </summary>
		private bool mSuppressListUpdate;

		public KnownSearchControl()
		{
			InitializeComponent();

			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}

			mModeCombo.ItemsSource = AppMode.AppModes;
			mModeCombo.SelectedValue = AppMode.DefaultMode;
			// The orders the substance list can be searched by; Loaded selects the name order.
			mSearchByCombo.ItemsSource = new SubstanceSortOrder[] { SubstanceSortOrder.Name, SubstanceSortOrder.CAS_RN, SubstanceSortOrder.STCC, SubstanceSortOrder.UN_NA };
		}

		public SubstanceMediator SubMediator
		{
			get { return mMediator; }
			// Needs a non-null value, because the list is registered on it at once.
			// ShowSelectedResult calls through this property, so it must be set before a result
			// can be picked.
			set 
			{ 
				mMediator = value; 
				mMediator.SetSubstanceList(mSubstanceList);
			}
		}
		
		/// <summary>
		/// Gathers characteristics from controls and pushes them to SubstanceList query builder.
		/// Results are bound from SubstanceList to control after query finishes.
		/// </summary>
		private void PopulateSubstanceList()
		{
			// Nothing is queried until both combos have a selection. In the constructor, for
			// example, the search-by items do not yet exist.
			if (mSearchByCombo.SelectedValue == null || mModeCombo.SelectedValue == null)
			{
				return;
			}

			SubstanceSortOrder sortOrder = (SubstanceSortOrder)mSearchByCombo.SelectedValue;
			AppMode appMode = (AppMode)mModeCombo.SelectedValue;
			// Custom mode takes the user-built filter; every other mode carries its own filter.
			CategoryFilter filter = appMode.Equals(AppMode.CustomMode) ? mCustomFilter : appMode.Filter;

			mSubstanceList.SortOrder = sortOrder;
			mSubstanceList.Filter = filter;

			RefreshSubstanceList(mSearchText.Text);
		}

		private void RefreshSubstanceList(string searchText)
		{
			// Text equal to the prompt counts as no search. Other text is trimmed, so "  abc "
			// searches for "abc".
			mSubstanceList.SearchText = searchText.Equals(mSearchTextPrompt) ? null : searchText.Trim();
			
			if (!mSuppressListUpdate)
			{
				mSearchResultList.ItemsSource = null;	// reset the list to trigger the "updated" event
				// Only the first NumDisplaySubstances matches are bound, and the list then scrolls
				// back to its top.
				mSearchResultList.ItemsSource = mSubstanceList.GetSubstances(0, mSubstanceList.NumDisplaySubstances);
				if (mSearchResultList.Items.Count > 0) 
				{ 
					mSearchResultList.ScrollIntoView(mSearchResultList.Items[0]); 
				}
			}
		}

		private void ResetSearchTextPrompt()
		{
			if (mSearchByCombo.SelectedValue == null) 
			{ 
				return; 
			}

			// The prompt resource is a format string filled with the display name of the search
			// order, so UN_NA shows as "UN/NA". RefreshSubstanceList treats this exact text as no
			// search.
			mSearchTextPrompt = string.Format(
				(string)this.FindResource(SEARCH_TEXT_PROMPT_KEY),
				Util.SubstanceSortOptions.TranslateSelection((SubstanceSortOrder)mSearchByCombo.SelectedValue));

			mSearchText.Text = mSearchTextPrompt;
		}

		private void ShowSelectedResult()
		{
			if (mSearchResultList.SelectedValue != null)
			{
				SubMediator.ShowResult(
					(DisplaySubstance)mSearchResultList.SelectedValue, (SubstanceSortOrder)mSearchByCombo.SelectedValue);
			}
		}

		private void ShowCustomFilterDialog()
		{
			CategorizationDlg dlg = new CategorizationDlg();

			dlg.Filter = mCustomFilter;
			dlg.ShowDialog();
			// On cancel the previous custom filter stays and the list is not queried again.
			if (dlg.DialogResult == WForms.DialogResult.OK)
			{
				mCustomFilter = dlg.Filter;
				PopulateSubstanceList();
			}

			dlg.Dispose();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (DesignerProperties.GetIsInDesignMode(this))
			{
				return;
			}

			// Sets a fixed starting state of default mode and name order. The list is queried
			// before the prompt is put in the box.
			mModeCombo.SelectedValue = AppMode.DefaultMode;
			mSearchByCombo.SelectedValue = SubstanceSortOrder.Name;
			PopulateSubstanceList();
			ResetSearchTextPrompt();
		}

		private void mModeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			PopulateSubstanceList();

			// Choosing custom mode with no active filter opens the dialog at once; the list has
			// already been queried above with that inactive filter.
			if (AppMode.CustomMode.Equals(mModeCombo.SelectedValue))
			{
				mCategoryButton.Visibility = Visibility.Visible;
				if (!mCustomFilter.Active)
				{
					ShowCustomFilterDialog();
				}
			}
			else
			{
				mCategoryButton.Visibility = Visibility.Collapsed;
			}
		}

		private void mSearchByCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			PopulateSubstanceList();
			ResetSearchTextPrompt();
		}

		private void mSearchText_TextChanged(object sender, TextChangedEventArgs e)
		{
			RefreshSubstanceList(mSearchText.Text);
		}

		private void mSearchResultList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ShowSelectedResult();
		}

		private void mSearchResultList_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Clicking an item that is already selected raises no selection change. This walk up
			// from the hit element finds the selected ListBoxItem and shows its result again.
			IInputElement element = mSearchResultList.InputHitTest(e.GetPosition(mSearchResultList));

			FrameworkElement fwElem = element as FrameworkElement;
			while (fwElem != null)
			{
				if (fwElem is ListBoxItem)
				{
					ListBoxItem lbi = (ListBoxItem)fwElem;
					if (lbi.IsSelected)
					{
						// user may be re-selecting the same substance by clicking the list box item again => refresh
						ShowSelectedResult();
					}
				}

				// Bubble up viz tree to find the object user hit (ListBox, Item, or Canvas)
				fwElem = VisualTreeHelper.GetParent(fwElem) as FrameworkElement;
			}
		}
		
		private void mSearchResultList_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key.Equals(Key.Return))
			{
				ShowSelectedResult();
			}
		}

		private void mSearchText_GotFocus(object sender, RoutedEventArgs e)
		{
			// Removes the prompt on focus. Rebinding is suppressed so the list is not queried
			// again while the box is cleared.
			if (mSearchText.Text.Trim().Equals(mSearchTextPrompt))
			{
				mSuppressListUpdate = true;
				
				// In CAS_RN order the box is filled with a fixed start text instead of being left
				// empty.
				if ((SubstanceSortOrder)mSearchByCombo.SelectedValue == SubstanceSortOrder.CAS_RN)
				{
					mSearchText.Text = "49 ";	// hack: primes user entry with expected format
				}
				else
				{
					mSearchText.Text = string.Empty;
				}

				mSuppressListUpdate = false;
			}
		}

		private void mSearchText_LostFocus(object sender, RoutedEventArgs e)
		{
			// Blank or whitespace-only text goes back to the prompt, which RefreshSubstanceList
			// reads as no search; rebinding is suppressed meanwhile.
			if (mSearchText.Text.Trim().Equals(string.Empty))
			{
				mSuppressListUpdate = true;
				mSearchText.Text = mSearchTextPrompt;
				mSuppressListUpdate = false;
			}
		}

		private void mCategoryButton_Click(object sender, RoutedEventArgs e)
		{
			ShowCustomFilterDialog();
		}
	}
}
