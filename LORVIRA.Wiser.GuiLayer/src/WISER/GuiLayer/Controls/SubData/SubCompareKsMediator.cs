/*
 * A substance mediator for the comparison view. The only request that acts is ShowSubstance with a
 * menu item, which asks the SubCompare to select that item. Every other request is ignored. Its
 * DataMediator wraps the WiserMediator given when it is built.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class SubCompareKsMediator : SubstanceMediator
    {
        SubDataMediator mSubCompareDataMediator;
        SubCompare mSubCompare;

        public SubCompareKsMediator(WiserMediator wiserMediator, SubCompare subCompare)
        {
            // Built once here and returned by every read of DataMediator.
            this.mSubCompareDataMediator = new SubCompareDataMediator(wiserMediator);
            this.mSubCompare = subCompare;
        }

        #region SubstanceMediator implementation

        public void ShowSubstance(LORVIRA.Wiser.DataAccess.Data.Substance substance)
        {
            //Do nothing for the time being.
        }

        public void ShowMaterial(LORVIRA.Wiser.DataAccess.Data.ErgMaterial material)
        {
            // do nothing for now.
        }

        public void AddMaterialHistory(LORVIRA.Wiser.DataAccess.Data.ErgMaterial material)
        {
            // do nothing for now.
        }

        public void ShowSubstance(Substance substance, DataMenuItem menuItem)
        {
            // Only the menu item is passed on. The substance argument is not used, so the
            // selection is made within the comparison's current substance.
            this.mSubCompare.SelectMenuItem(menuItem);
        }

        public void SetSubstanceList(SubstanceList substanceList)
        {
            // no search list in the comparison.
        }

        public void ShowResult(DisplaySubstance displaySub, SubstanceSortOrder sortOrder)
        {
            // Do nothing, like ShowSubstance.
        }

        public void DisconnectSubstanceMaterialInput()
        {
            // Do nothing for now
        }

        public SubDataMediator DataMediator
        {
            get { return mSubCompareDataMediator; }
        }

        #endregion
    }
}
