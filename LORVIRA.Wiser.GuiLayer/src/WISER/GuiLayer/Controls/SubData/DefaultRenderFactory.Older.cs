/*
 * Picks the renderer for a data menu item by its element category. Items in the category with
 * abbreviation "PROTM" get the map renderer, items in "CHEMR" get the chemical-reaction renderer,
 * and all others get the substance-data renderer. Both categories are looked up once in the
 * constructor. Each renderer is built lazily on first request and then reused, so every item of
 * the same kind gets the same instance.
 */
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public class DefaultRenderFactory : RenderFactory
    {
        // The cached renderers
        private SubstanceDataRenderer mSubDataRenderer;

        private SubstanceMapRenderer mMapRenderer;

        private ChemReactRenderer mChemReactRenderer;

        // To determine which menu item is a map item
        private ElementCategory mapElCat;

        private ElementCategory reactElCat;

        public DefaultRenderFactory()
        {
            ElementCategoryDAO dao = new ElementCategoryDAO();
            mapElCat = dao.FindElementCategoryByAbbreviation("PROTM");
            reactElCat = dao.FindElementCategoryByAbbreviation("CHEMR");
        }

        public DataRenderer createRenderer(DataMenuItem menuItem)
        {
            DataRenderer rend = SubDataRenderer;
            // The map category is checked first; an item matching neither category keeps the
            // substance-data renderer assigned above.
            if (menuItem.ElementCategoryID == mapElCat.ElementCategoryID) rend = MapRenderer;
            else if (menuItem.ElementCategoryID == reactElCat.ElementCategoryID) rend = ChemReactRenderer;

            return rend;
        }

        private SubstanceDataRenderer SubDataRenderer
        {
            get
            {
                // The cached instance is shared by every menu item of this kind, so whatever state
                // one item leaves in it is seen by the next.
                if (mSubDataRenderer == null)
                {
                    mSubDataRenderer = new SubstanceDataRenderer();
                }
                return mSubDataRenderer;
            }
        }

        private SubstanceMapRenderer MapRenderer
        {
            get
            {
                if (mMapRenderer == null)
                {
                    mMapRenderer = new SubstanceMapRenderer();
                }
                return mMapRenderer;
            }
        }

        private ChemReactRenderer ChemReactRenderer
        {
            get
            {
                if (mChemReactRenderer == null)
                {
                    mChemReactRenderer = new ChemReactRenderer();
                }
                return mChemReactRenderer;
            }
        }
    }
}
