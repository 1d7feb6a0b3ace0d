/*
 * Base for tree-node view models that tracks selection and expansion. PropertyChanged is raised
 * under the constant names only when a value actually changes, so setting the same value twice
 * notifies once.
 */
using System.ComponentModel;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    public abstract class TreeItemView : INotifyPropertyChanged
    {
        public const string IS_SELECTED_PROP = "IsSelected";
        public const string IS_EXPANDED_PROP = "IsExpanded";

        private bool mIsSelected;
        private bool mIsExpanded;

        /// <summary>
        /// An override should call the base setter to keep the change notification.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return mIsSelected; }
            set
            {
                if (mIsSelected != value)
                {
                    mIsSelected = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(IS_SELECTED_PROP));
                }
            }
        }
        public virtual bool IsExpanded
        {
            get { return mIsExpanded; }
            set
            {
                if (mIsExpanded != value)
                {
                    mIsExpanded = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(IS_EXPANDED_PROP));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }
    }
}
