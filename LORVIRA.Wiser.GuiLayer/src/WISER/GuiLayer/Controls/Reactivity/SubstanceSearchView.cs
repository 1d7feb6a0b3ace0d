/*
 * Wraps one Substance for the structure and formula search UI, together with two flags: the
 * InMixture flag inherited from MixableSearchView, and a read-only IsFirstInMix flag fixed at
 * construction. The two-argument constructor leaves IsFirstInMix false.
 */
using LORVIRA.Wiser.DataAccess.Data;


namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    public class SubstanceSearchView : MixableSearchView
    {
        #region fields

        private Substance mSubstance;
        private bool mIsFirstInMix;

        #endregion


        #region constructor

        public SubstanceSearchView(Substance substance, bool inMixture)
        {
            mSubstance = substance;
            // Sets the base field directly, not the InMixture property, so no PropertyChanged
            // event is raised while the object is built.
            mInMixture = inMixture;
        }

        /// <summary>
        /// isFirstInMix marks the substance the mix was opened for, which the search must not remove.
        /// </summary>
        public SubstanceSearchView(Substance substance, bool inMixture, bool isFirstInMix)
            : this(substance, inMixture)
        {
            mIsFirstInMix = isFirstInMix;
        }

        #endregion


        #region methods
        
        public Substance Substance
        {
            get { return mSubstance; }
        }

        public bool IsFirstInMix
        {
            get { return mIsFirstInMix; }
        }
        #endregion
    }
}
