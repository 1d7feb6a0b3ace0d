using LORVIRA.Wiser.DataAccess.Data;


namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    public class SubstanceSearchView : MixableSearchView
    {
        #region fields

        private Substance mSubstance;

        #endregion


        #region constructor

        /// <summary>
        /// The flag is stored in the field directly, so no change event fires while constructing.
        /// The substance cannot be replaced afterwards.
        /// </summary>
        public SubstanceSearchView(Substance substance, bool inMixture)
        {
            mSubstance = substance;
            mInMixture = inMixture;
        }

        #endregion


        #region methods
        
        public Substance Substance
        {
            get { return mSubstance; }
        }
        #endregion
    }
}
