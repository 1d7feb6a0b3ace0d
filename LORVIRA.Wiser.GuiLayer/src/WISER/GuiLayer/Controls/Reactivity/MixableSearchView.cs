using System;
using System.ComponentModel;
using LORVIRA.Wiser.DataAccess.Data;


namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    /// <summary>
    /// Base class whose subclasses store any information that is unique in Structure and Formula search UI's related to substances.
    /// </summary>
    public abstract class MixableSearchView : INotifyPropertyChanged
    {
        #region fields
        /// <summary>
        /// Name raised by the InMixture setter; listeners must match it exactly.
        /// </summary>
        public static String IN_MIXTURE_PROP_NAME = "InMixture";

        protected bool mInMixture;
        #endregion


        #region properties


        public bool InMixture
        {
            get { return mInMixture; }
            set 
            {
                // Raises the change event on every assignment, even when the value is unchanged.
                mInMixture = value;
                OnPropertyChanged(new PropertyChangedEventArgs(IN_MIXTURE_PROP_NAME));
            }
        }
        #endregion


        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        #endregion
    }
}
