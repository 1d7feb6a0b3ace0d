/*
 * A mixable search view for one reactive group: the constructor stores the group and the inherited
 * mixture flag, and Group returns the stored group.
 */
using LORVIRA.Wiser.DataAccess.Data;


namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    public class ReactGroupSearchView : MixableSearchView
    {
        #region fields

        private ReactGroup mGroup;

        #endregion


        #region constructor

        public ReactGroupSearchView(ReactGroup group, bool inMixture)
        {
            mGroup = group;
            mInMixture = inMixture;
        }

        #endregion


        #region methods

        public ReactGroup Group
        {
            get { return mGroup; }
        }
        #endregion
    }
}
