using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Remembers, per data element category, whether the user has hidden the translation note.
    /// Kept in the user's settings.
    /// </summary>
    public class TranslationNoteTracker
    {
        /// <summary>
        /// The protective distance category (PROTD), null when the database has none.
        /// </summary>
        public static int? PROTECTIVE_DISTANCE_ELEMENT_CATEGORY
        {
            get
            {
                ElementCategory cat = ElementCategory.FindByAbbreviation(ElementCategoryDAO.ABBREV_PROTD);
                return cat == null ? (int?)null : cat.ElementCategoryID;
            }
        }

        /// <summary>
        /// Ids of the categories whose note is hidden.
        /// </summary>
        public List<int> HiddenCategoryIds { get; set; } = new List<int>();

        public bool ShouldHideNoteForElementCategory(ElementCategory category)
        {
            return category != null && ShouldHideNoteForElementCategory(category.ElementCategoryID);
        }

        public bool ShouldHideNoteForElementCategory(int categoryId)
        {
            return HiddenCategoryIds.Contains(categoryId);
        }

        public void SetShouldHideNoteForElementCategory(ElementCategory category, bool hide)
        {
            if (category != null) SetShouldHideNoteForElementCategory(category.ElementCategoryID, hide);
        }

        public void SetShouldHideNoteForElementCategory(int categoryId, bool hide)
        {
            HiddenCategoryIds.Remove(categoryId);
            if (hide) HiddenCategoryIds.Add(categoryId);
        }
    }
}
