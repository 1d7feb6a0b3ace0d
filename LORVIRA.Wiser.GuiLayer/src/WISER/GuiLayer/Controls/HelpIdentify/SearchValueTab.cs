/*
 * Keeps a subject combo box, a subject label and a checked list of search values in step with a
 * Logic.Search. The constructor fills the combo from the subjects list in order, so a combo index
 * is also an index into that list. NewSearch has to run before values are loaded or checked,
 * because it supplies currentSearch and selectedSearchValues. Picking a subject or checking a
 * value ends in GetSearchValues. That method reloads the checked list from the search only when a
 * refresh is pending or the subject has changed, then records the shown subject in
 * currentSearchSubject.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public class SearchValueTab
    {
        private ArrayList subjects;
        private SearchSubject currentSearchSubject = null;
        /// <summary>
        /// Rows in the same order as the checked list box, so a list box item index maps straight
        /// back to its SearchQueryCount.
        /// </summary>
        private ArrayList searchValsForCurrentSubject;
        private ArrayList selectedSearchValues;
        private Logic.Search currentSearch;
        private ComboBox cmbSubjects;
        private Label lblSelectedSubject;
        private CheckedListBox chlstSearchValsForCurrentSubject;

        /// <summary>
        /// Starts true so that the first GetSearchValues call always loads the list.
        /// </summary>
        private bool refreshSearchValList = true;

        public SearchValueTab(ArrayList subjects, ComboBox cmbSubjects, Label lblSelectedSubject,
            CheckedListBox chlstSearchValsForCurrentSubject)
        {
            this.subjects = subjects;
            this.cmbSubjects = cmbSubjects;
            foreach (SearchSubject s in subjects)
            {
                cmbSubjects.Items.Add(s.SearchSubjectValue);
            }
            // An index of -1 leaves the combo with nothing selected until the user or
            // SetSelectedSubject picks a subject.
            cmbSubjects.SelectedIndex = -1;
            this.lblSelectedSubject = lblSelectedSubject;
            this.chlstSearchValsForCurrentSubject = chlstSearchValsForCurrentSubject;
        }

        public void SearchSubjectListSelectedIndexChanged()
        {
            if (cmbSubjects.SelectedIndex >= 0)
            {
                SearchSubject selectedSubject = null;
                // Relies on the combo items and the subjects list sharing order, which the
                // constructor sets up.
                selectedSubject = (SearchSubject)this.subjects[cmbSubjects.SelectedIndex];
                if (selectedSubject != null)
                {
                    GetSearchValues(selectedSubject);
                    // Stores the chosen index in GuiData.State under the slot for this subject's
                    // type. Any type other than PROPERTY is stored as the symptom index.
                    if (selectedSubject.Type == SearchSubjectType.PROPERTY)
                    {
                        GuiData.State.PropertySubjectIx = cmbSubjects.SelectedIndex;
                    }
                    else
                    {
                        GuiData.State.SymptomSubjectIx = cmbSubjects.SelectedIndex;
                    }
                }
            }
        }

        public void NewSearch(Logic.Search currentSearch, ArrayList selectedSearchValues)
        {
            this.currentSearch = currentSearch;
                
            // Clears the shown subject and marks the list for refresh, so the next load queries
            // the new search instead of reusing rows from the old one.
            this.currentSearchSubject = null;
            this.refreshSearchValList = true;
            cmbSubjects.SelectedIndex = -1;
            this.selectedSearchValues = selectedSearchValues;
        }

        public void SetSelectedSubject(SearchSubject subject)
        {
            // Finds the subject's position with Equals. If no subject matches, the combo selection
            // stays as it was, but the values are still loaded for the given subject.
            int i = 0;
            foreach (SearchSubject s in subjects)
            {
                if (s.Equals(subject))
                {
                    cmbSubjects.SelectedIndex = i;
                    break;
                }
                i++;
            }
            GetSearchValues(subject);
        }

        public void SearchValueListItemCheck(System.Windows.Forms.ItemCheckEventArgs e)
        {
            // e.Index lines up with searchValsForCurrentSubject, because both were filled in the
            // same loop.
            SearchQueryCount selectedSearchValue = (SearchQueryCount)searchValsForCurrentSubject[e.Index];
            try
            {
                if (e.NewValue == System.Windows.Forms.CheckState.Checked)
                {
                    currentSearch.AddSearchValue(selectedSearchValue);
                }
                else
                {
                    currentSearch.RemoveSearchValue(selectedSearchValue);
                }
            }
            catch (SearchException se)
            {
                throw se;
            }

            // Forces a reload of the current subject after the change, so the checked states and
            // counts reflect the updated search.
            refreshSearchValList = true;
            GetSearchValues();
        }

        public void GetSearchValues()
        {
            GetSearchValues(currentSearchSubject);
        }
 
        public void GetSearchValues(SearchSubject selectedSubject)
        {
            // Reloads when a refresh was asked for or a different subject is shown. Otherwise only
            // the label and combo text below are updated.
            if (refreshSearchValList == true || !selectedSubject.Equals(currentSearchSubject))
            {
                chlstSearchValsForCurrentSubject.Items.Clear();
                if (selectedSubject != null)
                {
                    try
                    {
                        searchValsForCurrentSubject = currentSearch.GetSearchValuesForSubject(selectedSubject);
                    }
                    catch (LogicDataException ldEx)
                    {
                        throw ldEx;
                    }

                    foreach (SearchQueryCount v in searchValsForCurrentSubject)
                    {
                        // A value already chosen in the search is shown checked with its name
                        // only. Any other value shows its name followed by its count, for example
                        // a name plus " 12".
                        if (selectedSearchValues.Contains(v))
                        {
                            chlstSearchValsForCurrentSubject.Items.Add(v.SearchValueName,
                                System.Windows.Forms.CheckState.Checked);
                        }
                        else
                        {
                            chlstSearchValsForCurrentSubject.Items.Add(v.SearchValueName + " " + v.Count);
                        }
                    }
                    // Cleared only after a load completes, so a failed query leaves the refresh
                    // pending.
                    refreshSearchValList = false;
                }
            }
            
            if (selectedSubject != null)
            {
                lblSelectedSubject.Text = selectedSubject.SearchSubjectValue;
            }
            else
            {
                lblSelectedSubject.Text = "Search Options";
            }

            // Puts the label text into the combo as well: the subject's name, or "Search Options"
            // when there is no subject.
            cmbSubjects.SelectedText = lblSelectedSubject.Text;
            currentSearchSubject = selectedSubject;
        }

        public ArrayList Subjects
        {
            get
            {
                return subjects;
            }
        }

        /// <summary>
        /// Callers can set this to true to force the next GetSearchValues call to query the search
        /// again.
        /// </summary>
        public bool RefreshSearchValList
        {
            get
            {
                return (refreshSearchValList);
            }
            set
            {
                refreshSearchValList = value;
            }
        }
    }
}
