/*
 * Shows a tree of data menu items built for the current profile from one or more substances, and
 * tracks which item is selected. Setting Substance or SubstanceList rebuilds the tree through
 * SubstanceElements, and a profile change rebuilds it again and then restores a selection.
 * Selection comes either from code (SelectedDataItem, the map and reaction buttons) or from the
 * user clicking the tree; both go through SetSelectedDataItem, which raises PropertyChanged for
 * items with data or for no item. For code-driven selection the matching view is selected and its
 * parent expanded, and focusing it is retried from container-generator status events until its
 * TreeViewItem exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
	/// <summary>
	/// Interaction logic for DataMenu.xaml
	/// </summary>
	public partial class DataMenu : UserControl, INotifyPropertyChanged
	{
		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Constants

		/// <summary>
		/// Property name sent with PropertyChanged whenever the selection changes.
		/// </summary>
		public const string SELECTED_DATA_ITEM_PROP = "SelectedDataItem";

		/// <summary>
		/// Category abbreviations looked up once in the constructor; the map category drives
		/// TabFlag and the map button, the reaction category is what the chem button selects.
		/// </summary>
		private const string PROT_MAP = "PROTM";
		private const string CHEM_REACT = "CHEMR";

		#endregion

		#region Member Variables

		ElementCategory mapElCat, reactElCat;
		List<Substance> mSubstanceList;
		/// <summary>
		/// mDefaultMenuItem is the first top-level item of the most recently built tree.
		/// </summary>
		DataMenuItem mSelectedDataItem, mDefaultMenuItem;
		/// <summary>
		/// True only while RebuildMenu replaces the tree; blocks both notifications and focusing.
		/// </summary>
		bool mRebuilding;
		DataMenuItemView mSelectedItemView;
		/// <summary>
		/// Set once a TreeViewItem has been focused for the current selection, after which
		/// FocusItem stops trying.
		/// </summary>
		bool mItemViewFocused;
		/// <summary>
		/// Generator of an expanded parent whose child containers are awaited; its StatusChanged is
		/// subscribed only while this is non-null.
		/// </summary>
		ItemContainerGenerator mParentGen;
		/// <summary>
		/// DataMenuItem entries; those with non-null Children are groups, the rest are leaves
		/// matched by category id.
		/// </summary>
		ArrayList mMenuItemTree;

		#endregion

		#region Constructor

		public DataMenu()
		{
			InitializeComponent();

			// In the designer, skip the category lookups and event subscriptions.
			if (DesignerProperties.GetIsInDesignMode(this))
				return;

			var catAccess = new ElementCategoryDAO();
			mapElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation(PROT_MAP);
			reactElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation(CHEM_REACT);

			// Every profile change rebuilds the menu.
			GuiData.State.ProfileChanged += State_ProfileChanged;
			mMenuTree.ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Sets the substance
		/// </summary>
		public Substance Substance
		{
			// A single substance is wrapped in a one-element list so it takes the same rebuild
			// path.
			set
			{
				var substanceArr = new List<Substance>();
				substanceArr.Add( value );
				SubstanceList = substanceArr;
			}
		}

		/// <summary>
		/// Sets the substance list
		/// </summary>
		public List<Substance> SubstanceList
		{
			set
			{
				mSubstanceList = value;
				// Rebuilds on every set; a null or empty list leaves the existing tree unchanged.
				RebuildMenu();
			}
		}

		public DataMenuItem SelectedDataItem
		{
			get
			{
				return mSelectedDataItem;
			}
			set
			{
				SetSelectedDataItem(value, true);
			}
		}

		public bool HasProtDistMap
		{
			get
			{
				return mMapButton.IsEnabled;
			}
			set
			{
				mMapButton.IsEnabled = value;
			}
		}

		#endregion

		#region Public Methods

		public void SetSelectedElCategory( ElementCategory elementCat )
		{
			SetSelectedElCategory( elementCat.ElementCategoryID );
		}

		public void SetSelectedElCategory( int elementCatId )
		{
			// An id not found in the tree gives null, which clears the selection and notifies.
			SelectedDataItem = FindDataMenuItem( elementCatId );
		}

		/// <summary>
		/// A request passed on to the renderer of the next item shown ("useProtMap": open the
		/// protective distances on the map).
		/// </summary>
		public string TabFlag { get; set; }

		public void SelectDefaultItem()
		{
			SelectedDataItem = mDefaultMenuItem;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Ignores a repeat of the same item (by Equals) or null to null. selectFromTree is true
		/// for code-driven changes, which must select the view in the tree themselves, and false
		/// for tree clicks, where the TreeView has already done so.
		/// </summary>
		private void SetSelectedDataItem( DataMenuItem dataMenuItem, bool selectFromTree )
		{
			if( (this.mSelectedDataItem == null && dataMenuItem == null) ||
				(this.mSelectedDataItem != null && this.mSelectedDataItem.Equals( dataMenuItem )) )
				return;

			if( selectFromTree && this.mSelectedItemView != null )
			{
				this.mSelectedItemView.IsSelected = false;
				this.mSelectedItemView = null;
			}

			// Drops any pending focus retry left over from the previous selection.
			if( this.mParentGen != null )
			{
				this.mParentGen.StatusChanged -= mParentGen_StatusChanged;
				this.mParentGen = null;
			}

			mSelectedDataItem = dataMenuItem;
			// The map item (and the map button) opens the protective distances on the map.
			TabFlag = (mapElCat != null && mSelectedDataItem != null && !mSelectedDataItem.ElementCategoryIdIsNull()
				&& mSelectedDataItem.ElementCategoryID == mapElCat.ElementCategoryID) ? "useProtMap" : null;

			//only select tree item if it has data
			if( mSelectedDataItem != null && !mSelectedDataItem.ElementCategoryIdIsNull() )
			{
				if( selectFromTree )
				{
					mSelectedItemView = SelectItemInTree( mSelectedDataItem );
					mItemViewFocused = mMenuTree.SetFocusedItem( mSelectedItemView );
				}
				else
				{
					// For a tree click, the view is the tree's own selected item.
					mSelectedItemView = (DataMenuItemView)mMenuTree.SelectedItem;
				}
			}

			//only notify for available items
			if( mSelectedDataItem == null || (mSelectedDataItem != null && mSelectedDataItem.HasData && !mSelectedDataItem.ElementCategoryIdIsNull()))
			{
				OnPropertyChanged( new PropertyChangedEventArgs( SELECTED_DATA_ITEM_PROP ) );
				SelectItemInTree( SelectedDataItem );
			}
		}

		private DataMenuItem FindDataMenuItem( int elementCatId )
		{
			return FindDataMenuItem( elementCatId, mMenuItemTree );
		}

		/// <summary>
		/// Depth-first search that recurses into groups but never matches a group itself; the first
		/// leaf matching wins. For leaves x=5 and y=7 under group A, followed by a top-level leaf
		/// z=7, id 7 returns y.
		/// </summary>
		private DataMenuItem FindDataMenuItem( int elementCatId , ArrayList itemTree )
		{
			DataMenuItem dataMenuItem = null;

			if( itemTree != null )
			{
				foreach( DataMenuItem dmi in itemTree )
				{
					if( dmi.Children != null )
					{
						//check children for item
						dataMenuItem = FindDataMenuItem( elementCatId, dmi.Children );
						if( dataMenuItem != null )
							break;
					}
					else if( dmi.ElementCategoryID == elementCatId )
					{
						dataMenuItem = dmi;
						break;
					}
				}
			}

			return dataMenuItem;
		}

		private DataMenuItemView SelectItemInTree( DataMenuItem dataMenuItem )
		{
			return SelectItemInTree( dataMenuItem, (List<DataMenuItemView>)mMenuTree.ItemsSource );
		}

		/// <summary>
		/// Walks the views the same way, marks the leaf whose DataMenuItem equals the target as
		/// selected, and expands each group on the path back up.
		/// </summary>
		private DataMenuItemView SelectItemInTree( DataMenuItem dataMenuItem, List<DataMenuItemView> itemList )
		{
			if( itemList == null )
				return null;

			DataMenuItemView dataMenuItemView = null;
			TreeViewItem treeViewItem;

			foreach( var dmi in itemList )
			{
				if( dmi.Children != null )
				{
					dataMenuItemView = SelectItemInTree( dataMenuItem, dmi.Children );
					if( dataMenuItemView != null )
					{
						dmi.IsExpanded = true;

						// Null while the parent's container is not generated; the item is then
						// selected but not focused.
						treeViewItem = (TreeViewItem)mMenuTree.ItemContainerGenerator.ContainerFromItem( dmi );
						if( treeViewItem == null )
							break;

						mParentGen = treeViewItem.ItemContainerGenerator;
						mItemViewFocused = false;

						// Focuses now if the child containers exist; otherwise
						// mParentGen_StatusChanged retries later.
						if( FocusItem( mParentGen, dataMenuItemView ) )
							break;

						mParentGen.StatusChanged += mParentGen_StatusChanged;
						break;
					}
				}
				else if( dmi.DataMenuItem.Equals( dataMenuItem ) )
				{
					dataMenuItemView = dmi;
					dataMenuItemView.IsSelected = true;
					break;
				}
			}

			return dataMenuItemView;
		}

		protected void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			// Silent during a rebuild so replacing the tree announces no passing selection
			// changes.
			if( this.PropertyChanged != null && !mRebuilding )
				this.PropertyChanged( this, e );
		}

		/// <summary>
		/// Rebuilds the menu items.
		/// </summary>
		private void RebuildMenu()
		{
			if( mSubstanceList != null && mSubstanceList.Count > 0 )
			{
				mRebuilding = true;

				var hasReactions = false;
				foreach( var sub in mSubstanceList )
				{
					if( sub.ReactGroups.Count > 0 )
						hasReactions = true;
				}

				mChemButton.IsEnabled = hasReactions;

				var substanceElements = new SubstanceElements( mSubstanceList );
				mMenuItemTree = substanceElements.GetMenuItems( GuiData.State.Profile );
				// The first top-level item becomes the default; an empty result would make this
				// index throw.
				mDefaultMenuItem = (DataMenuItem)mMenuItemTree[0];
				// The map button needs the map item in this profile's menu (see mMapButton_Click).
				HasProtDistMap = mapElCat != null && FindDataMenuItem( mapElCat.ElementCategoryID ) != null;

				mMenuTree.ItemsSource = null;
				mMenuTree.ItemsSource = CreateSource( mMenuItemTree );

				// Set directly rather than through SetSelectedDataItem, so nothing is notified and
				// the next selection, even of the same item, is not taken as a repeat.
				mSelectedDataItem = null;

				mRebuilding = false;
			}
		}

		private List<DataMenuItemView> CreateSource( ArrayList menuItemArr )
		{
			var itemList = new List<DataMenuItemView>();

			foreach( DataMenuItem dmi in menuItemArr )
			{
				itemList.Add( new DataMenuItemView( dmi ) );
			}

			return itemList;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the ProfileChanged event of the State control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void State_ProfileChanged( object sender, EventArgs e )
		{
			// Read before the rebuild, which clears the selection.
			var prevSelected = this.SelectedDataItem;
			RebuildMenu();
			// A previous selection equal to the new default is restored without notification; any
			// other is replaced by the default through the notifying path.
			if( prevSelected != null && prevSelected.Equals( mDefaultMenuItem ) )
			{
				mSelectedDataItem = prevSelected;
				SelectItemInTree( prevSelected );
			}
			else
			{
				SelectDefaultItem();
			}
		}

		private void mMenuTree_SelectedItemChanged( object sender, RoutedPropertyChangedEventArgs<Object> e )
		{
			var dataMenuItemView = e.NewValue as DataMenuItemView;
			if( dataMenuItemView != null )
			{
				SetSelectedDataItem( dataMenuItemView.DataMenuItem, false ); //re-set the selected item
			}

			// Marked handled so the routed event stops here.
			e.Handled = true;
		}

		private void mMenuTree_MouseLeftButtonUp( object sender, MouseButtonEventArgs e )
		{
			//toggle the expand state when an item is clicked (this has to be done manually)
			var dataMenuItemView = (DataMenuItemView)mMenuTree.SelectedItem;
			if( dataMenuItemView != null && dataMenuItemView.Children != null )
				dataMenuItemView.IsExpanded = !dataMenuItemView.IsExpanded;
		}

		/// <summary>
		/// The map button is enabled only when the map item exists in this profile's tree.
		/// </summary>
		private void mMapButton_Click( object sender, RoutedEventArgs e )
		{
			SetSelectedElCategory( mapElCat );
		}

		private void mChemButton_Click( object sender, RoutedEventArgs e )
		{
			SetSelectedElCategory( reactElCat );
		}

		private void ItemContainerGenerator_StatusChanged( object sender, EventArgs e )
		{
			// Top-level containers may be generated after the selection is made, so focusing is
			// retried here.
			FocusItem( mMenuTree.ItemContainerGenerator, mSelectedItemView );
		}

		private void mParentGen_StatusChanged( object sender, EventArgs e )
		{
			if( mParentGen != null && FocusItem( mParentGen, mSelectedItemView ) )
			{
				// Stops listening once focus has succeeded.
				mParentGen.StatusChanged -= mParentGen_StatusChanged;
				mParentGen = null;
			}
		}

		private bool FocusItem( ItemContainerGenerator itemGen, DataMenuItemView itemViewToFocus )
		{
			// Acts only once the generator has produced containers, while nothing is focused yet
			// and no rebuild is running; it returns true also when an earlier call already focused
			// the item.
			if( itemGen != null && itemGen.Status == GeneratorStatus.ContainersGenerated &&
				!mItemViewFocused && !mRebuilding )
			{
				var treeViewItem = (TreeViewItem)itemGen.ContainerFromItem( itemViewToFocus );
				if( treeViewItem != null )
				{
					treeViewItem.BringIntoView();
					treeViewItem.Focus();
					mItemViewFocused = true;
				}
			}

			return mItemViewFocused;
		}
		#endregion
	}
}
