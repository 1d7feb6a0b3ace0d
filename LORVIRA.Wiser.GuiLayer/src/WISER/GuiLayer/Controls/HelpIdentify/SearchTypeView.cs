/*
 * Wraps one SearchSubjectType as a tree item. At construction it loads the search subjects stored
 * under that type and wraps each in a SearchSubjectView for binding. Text shows the type's
 * ToString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public class SearchTypeView : TreeItemView
    {
        private static SearchSubjectDAO sSubjectDao = new SearchSubjectDAO();

        public SearchTypeView() {
        }

        /// <summary>
        /// Subjects are fetched only once, here, so changing Type later does not reload
        /// SubjectViewList. With the parameterless constructor the list stays null.
        /// </summary>
        public SearchTypeView(SearchSubjectType type)
        {
            this.mType = type;
            System.Collections.ArrayList items = SearchSubjectDAO.GetSearchSubjectsByType(type);

            mSubjectViewList = new List<SearchSubjectView>();
            foreach (SearchSubject subject in items)
            {
                mSubjectViewList.Add(new SearchSubjectView(subject));
            }
        }

        private SearchSubjectType mType;

        public SearchSubjectType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        public String Text
        {
            get { return mType.ToString(); }
        }

        private List<SearchSubjectView> mSubjectViewList;
        public List<SearchSubjectView> SubjectViewList
        {
            get { return mSubjectViewList; }
        }
    }
}
