using System.Web.UI.WebControls;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    /// <summary>
    /// This class represents a node in the favorite category tree.
    /// It holds a reference to the category for conversion back into
    /// a category list for the gui layer.
    /// </summary>
    class CategoryFilterNode : TreeNode
    {
        /// <summary>
        /// Create a new node for a specific category.
        /// </summary>
        /// <param name="substanceCategory">The category with which to create this node.</param>
        public CategoryFilterNode(SubstanceCategory substanceCategory)
        {
            // Only the category is stored here. The base node's text and value are left at their
            // defaults, so callers must set what the tree shows.
            mSubstanceCategory = substanceCategory;
        }

        /// <summary>
        /// Get/set the substance category in this node.
        /// </summary>
        public SubstanceCategory SubstanceCategory
        {
            get { return mSubstanceCategory; }
            // The setter lets a node point to another category without rebuilding the tree.
            set { mSubstanceCategory = value; }
        }

        /// <summary>
        /// The substance category in this node.
        /// </summary>
        private SubstanceCategory mSubstanceCategory;
    }
}
