/*
 * Holds a SearchSubject as a TreeItemView item; the constructor stores it and the property lets
 * callers read or replace it.
 */
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public class SearchSubjectView : TreeItemView
    {
        public SearchSubjectView(SearchSubject searchSubject)
        {
            SearchSubject = searchSubject;
        }

        public SearchSubject SearchSubject { get; set; }
    }
}
