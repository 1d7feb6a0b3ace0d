/*
 * Builds a printable summary of the current search from the user's shared search state and lets
 * the user print it or close the dialog. The constructor does all the work. It fills the criteria
 * list from five kinds of selected search values and the results list either flat or grouped by
 * the given subject. It then fills the footer paragraphs. Display text comes from window resources
 * looked up by key, so each key below must exist in the XAML resources. The two button handlers
 * only print the document reader's content and close.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;


namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    /// <summary>
    /// Interaction logic for PrintResultsDialog.xaml
    /// </summary>
    public partial class PrintResultsDialog : Window
    {
        /// <summary>
        /// Resource keys for the section titles, the empty-state placeholders and the footer format
        /// string; FindResource throws if a key is missing.
        /// </summary>
        private const string PROP_TITLE_KEY = "PropertiesTitle";
        private const string SYMP_TITLE_KEY = "SymptomsTitle";
        private const string CAT_TITLE_KEY = "CategoriesTitle";
        private const string NFPA_TITLE_KEY = "NfpaTitle";
        private const string TRANS_TITLE_KEY = "TransportTitle";
        private const string NO_CRITERIA_KEY = "NoCriteria";
        private const string NO_RESULTS_KEY = "NoResults";
        private const string FOOTER_KEY = "Footer";
                
        /// <summary>
        /// Separators inserted between a group name and its count, and between a substance prefix
        /// and its name.
        /// </summary>
        private const string GROUP_COUNT_SEP = " ";
        private const string SUBSTANCE_PREFIX_SEP = " ";

        public PrintResultsDialog(SearchSubject subjectGroup, SubstanceSortOrder sortOrder)
        {
            InitializeComponent();

            // The criteria and results both come from the user's current search, so the dialog
            // reflects that search as it stands when opened.
            Search currSearch = CommonGuiData.WiserUser.CurrentSearch;

            //Add the selected search criteria
            ArrayList searchValues = currSearch.GetSelectedPropertySearchValues();
            // A criteria section is added only when its category has selected values, so empty
            // categories leave no title behind.
            if (searchValues.Count > 0)
            { 
                mCriteriaList.ListItems.Add(getCriteriaList(PROP_TITLE_KEY, searchValues)); 
            }

            searchValues = currSearch.GetSelectedSymptomSearchValues();
            if (searchValues.Count > 0)
            { 
                mCriteriaList.ListItems.Add(getCriteriaList(SYMP_TITLE_KEY, searchValues)); 
            }

            searchValues = currSearch.GetSelectedSubstanceCategorySearchValues();
            if (searchValues.Count > 0)
            { 
                mCriteriaList.ListItems.Add(getCriteriaList(CAT_TITLE_KEY, searchValues)); 
            }

            searchValues = currSearch.GetSelectedNfpaSearchValues();
            if (searchValues.Count > 0)
            { 
                mCriteriaList.ListItems.Add(getCriteriaList(NFPA_TITLE_KEY, searchValues)); 
            }

            searchValues = currSearch.GetSelectedErgImageSearchValues();
            if (searchValues.Count > 0)
            { 
                mCriteriaList.ListItems.Add(getCriteriaList(TRANS_TITLE_KEY, searchValues)); 
            }

            // When no category contributed a section, a single placeholder item is shown instead
            // of an empty list.
            if (mCriteriaList.ListItems.Count == 0)
            {
                mCriteriaList.ListItems.Add(new ListItem(new Paragraph(new Run((string)FindResource(NO_CRITERIA_KEY)))));
            }

            //Add the search results (possibly grouped)
            ArrayList resultList;

            // A null subject means ungrouped results: the flat list is shallow-copied with
            // ArrayList.Clone and holds Substance items, while the grouped call yields
            // SubstanceGroup items.
            if (subjectGroup == null)
            {
                resultList = (ArrayList)currSearch.GetResults().Clone();
            }
            else
            {
                resultList = currSearch.GetGroupedResults(subjectGroup);
            }

            Run label;

            if (subjectGroup == null)
            {
                foreach (Substance substance in resultList)
                {
                    label = new Run(getSubstanceName(substance));
                    mResultsList.ListItems.Add(new ListItem(new Paragraph(label)));
                }
            }
            else
            {
                Run countRun;
                Paragraph para;
                ListItem item;
                List substanceList;

                // Each group becomes one item holding a heading paragraph plus a nested
                // circle-marked list of its substances, e.g. a group named "Acids" with Count 4
                // shows "Acids 4" with " 4" in gray.
                foreach (SubstanceGroup group in resultList)
                {
                    countRun = new Run(GROUP_COUNT_SEP + group.Count.ToString());
                    countRun.Foreground = Brushes.Gray;

                    para = new Paragraph();
                    para.Inlines.Add(new Run(group.Name));
                    para.Inlines.Add(countRun);

                    item = new ListItem();
                    item.Blocks.Add(para);

                    substanceList = new List();
                    substanceList.MarkerStyle = TextMarkerStyle.Circle;

                    foreach (Substance substance in group.Substances)
                    {
                        label = new Run(getSubstanceName(substance));
                        substanceList.ListItems.Add(new ListItem(new Paragraph(label)));
                    }

                    item.Blocks.Add(substanceList);

                    mResultsList.ListItems.Add(item);
                }
            }

            // Covers both modes: no substances in the flat case or no groups in the grouped case
            // both yield the placeholder.
            if (mResultsList.ListItems.Count == 0)
            {
                mResultsList.ListItems.Add(new ListItem(new Paragraph(new Run((string)FindResource(NO_RESULTS_KEY)))));
            }

            //Add the document footer.
            string footer = (string)FindResource(FOOTER_KEY);
            // The footer resource is a format string; its {0} and {1} placeholders receive the
            // product name and version string.
            footer = string.Format(footer, VersionInfo.ProductName, VersionInfo.VersionString());

            mAppFooterPara.Inlines.Add(new Run(footer));
            mCompanyFooterPara.Inlines.Add(new Run(VersionInfo.CompanyName));
        }

        /// <summary>
        /// Joins a non-empty prefix and the name with one space, e.g. Prefix "1,2" and Name
        /// "Dichloroethane" give "1,2 Dichloroethane"; a null or empty prefix returns the name
        /// alone.
        /// </summary>
        private string getSubstanceName(Substance substance)
        {
            if (substance.Prefix != null && substance.Prefix.Length > 0)
            {
                return substance.Prefix + SUBSTANCE_PREFIX_SEP + substance.Name;
            }
            else
            {
                return substance.Name;
            }
        }

        /// <summary>
        /// Returns one list item holding the resource title followed by a nested list with one
        /// entry per search value name, in list order.
        /// </summary>
        private ListItem getCriteriaList(string titleKey, ArrayList searchValueList)
        {
            ListItem criteriaItem = new ListItem();
            criteriaItem.Blocks.Add(new Paragraph(new Run((string)FindResource(titleKey))));

            List valueList = new List();
            Run run;

            foreach (SearchValue searchValue in searchValueList)
            {
                run = new Run(searchValue.SearchValueName);
                valueList.ListItems.Add(new ListItem(new Paragraph(run)));
            }

            criteriaItem.Blocks.Add(valueList);

            return criteriaItem;
        }

        /// <summary>
        /// Runs the standard Print command against the document reader so it prints its own
        /// document, then closes the dialog.
        /// </summary>
        void mPrintButton_Click(object sender, RoutedEventArgs e)
        {
            ApplicationCommands.Print.Execute(null, mDocReader);
            Close();
        }

        void mCancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }       

    }
}
