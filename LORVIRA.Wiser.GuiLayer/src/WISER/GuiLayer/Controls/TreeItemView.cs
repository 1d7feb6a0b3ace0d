/*
 * Abstract base for tree node view models that keeps selection and expansion flags and raises
 * PropertyChanged only when a flag really changes.
 */
using System.ComponentModel;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
	public abstract class TreeItemView: INotifyPropertyChanged 
	{
		/// <summary>
		/// These strings equal the property names, which WPF bindings compare against when they
		/// refresh.
		/// </summary>
		public const string IS_SELECTED_PROP = "IsSelected";
		public const string IS_EXPANDED_PROP = "IsExpanded";
		private bool mIsSelected;
		private bool mIsExpanded;
		

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, e);
			}
		}

		public virtual bool IsSelected
		{
			get
			{ return mIsSelected; }
			set
			{
				// Skipping equal values avoids extra notifications, and loops when a two-way
				// binding writes the same value back.
				if (mIsSelected != value)
				{
					mIsSelected = value;
					OnPropertyChanged(new PropertyChangedEventArgs(IS_SELECTED_PROP));
				}
			}
		}

		public virtual bool IsExpanded
		{
			get
			{ return mIsExpanded; }
			set
			{
				if (mIsExpanded != value)
				{
					mIsExpanded = value;
					OnPropertyChanged(new PropertyChangedEventArgs(IS_EXPANDED_PROP));
				}
			}
		}
	}
}
