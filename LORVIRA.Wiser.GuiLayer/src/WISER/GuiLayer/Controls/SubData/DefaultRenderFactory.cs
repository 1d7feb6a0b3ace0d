/*
 * Picks which renderer shows a data menu item by comparing the item's element category ID with
 * five categories looked up when the factory is built. Each renderer is created on first use, one
 * per kind, and the same instance is reused for every later selection. Whatever a renderer holds,
 * such as its substance, therefore carries over between selections. The renderer last handed out
 * is kept in currentRenderer. CanExportKML reports true only while that renderer is the
 * protective-distance renderer and that renderer says it can export.
 */
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class DefaultRenderFactory : RenderFactory
    {
        /// <summary>
        /// Set only by createRenderer. It stays null until the first selection, so CanExportKML is
        /// false before any item has been rendered.
        /// </summary>
        private DataRenderer currentRenderer;
        private SubstanceDataRenderer mSubDataRenderer;
        private ProtDistanceRenderer mProtRenderer;
        private ChemReactRenderer mChemReactRenderer;
        private SubstanceImageRenderer mSubImageRenderer;
        private DataAccess.Data.ElementCategory protElCat;
        private DataAccess.Data.ElementCategory bioProtElCat;
        private DataAccess.Data.ElementCategory protMapElCat;
        private DataAccess.Data.ElementCategory reactElCat;
        private DataAccess.Data.ElementCategory subImgCat;

        /// <summary>
        /// Creates a new instance of the <see cref="DefaultRenderFactory"/> class.
        /// </summary>
        public DefaultRenderFactory()
        {
            // The five categories are looked up once, here. createRenderer reads the ID of all
            // five, so each abbreviation must resolve to a category or every selection fails.
            protElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation("PROTD");
            bioProtElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation("PROTB");
            protMapElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation("PROTM");
            reactElCat = ElementCategoryDAO.FindElementCategoryByAbbreviation("CHEMR");
            subImgCat = ElementCategoryDAO.FindElementCategoryByAbbreviation("IMG");
        }

        public bool CanExportKML
        {
            get
            {
                bool flag = false;
                // All three checks must pass. For example, after a reaction item is selected,
                // currentRenderer is the reaction renderer, so this is false even if the
                // protective-distance renderer still has its map open.
                if (this.mProtRenderer != null && currentRenderer == this.mProtRenderer && this.mProtRenderer.CanExportKML)
                {
                    flag = true;
                }
                return flag;
            }
        }

        public void ExportKML()
        {
            // Calls the protective-distance renderer directly. That renderer exists only after
            // createRenderer has chosen it at least once, which CanExportKML also requires before
            // it can return true.
            mProtRenderer.ExportKML();
        }

        /// <summary>
        /// Creates a renderer for the specified element category.
        /// </summary>
        /// <param name="menuItem">The menu item to be rendered.</param>
        /// <returns>A data renderer for the specified element category.</returns>
        public DataRenderer createRenderer(DataMenuItem menuItem)
        {
            // The substance data renderer is the fallback. An item whose category ID matches none
            // of the five looked-up categories is shown by it.
            DataRenderer renderer = this.SubDataRenderer;

            // Chemical and biological protective distances and their map share one renderer.
            if (menuItem.ElementCategoryID == protElCat.ElementCategoryID || menuItem.ElementCategoryID == bioProtElCat.ElementCategoryID
                || menuItem.ElementCategoryID == protMapElCat.ElementCategoryID)
            {
                renderer = this.ProtRenderer;
            }
            else if (menuItem.ElementCategoryID == reactElCat.ElementCategoryID)
            {
                renderer = this.ChemReactRenderer;
            }
            else if (menuItem.ElementCategoryID == subImgCat.ElementCategoryID)
            {
                renderer = this.SubImageRenderer;
            }
            // Recorded so that CanExportKML can tell which renderer is currently in view.
            currentRenderer = renderer;
            return renderer;
        }

        /// <summary>
        /// This getter and the three after it create their renderer once and then return the same
        /// instance, so each renderer keeps its state between selections.
        /// </summary>
        private SubstanceDataRenderer SubDataRenderer
        {
            get 
            {
                if (this.mSubDataRenderer == null)
                {
                    this.mSubDataRenderer = new SubstanceDataRenderer();
                }
                return this.mSubDataRenderer; 
            }
        }

        private ProtDistanceRenderer ProtRenderer
        {
            get
            {
                if (this.mProtRenderer == null)
                {
                    this.mProtRenderer = new ProtDistanceRenderer();
                }
                return this.mProtRenderer;
            }
        }

        private ChemReactRenderer ChemReactRenderer
        {
            get
            {
                if (this.mChemReactRenderer == null)
                {
                    this.mChemReactRenderer = new ChemReactRenderer();
                }
                return this.mChemReactRenderer;
            }
        }

        private SubstanceImageRenderer SubImageRenderer
        {
            get
            {
                if (this.mSubImageRenderer == null)
                {
                    this.mSubImageRenderer = new SubstanceImageRenderer();
                }
                return this.mSubImageRenderer;
            }
        }
    }
}
