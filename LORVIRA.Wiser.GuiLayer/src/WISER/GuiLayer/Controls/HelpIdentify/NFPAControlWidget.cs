namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Util;
    using LORVIRA.Wiser.DataAccess.DAO;
    using LORVIRA.Wiser.DataAccess.Data;
    using LORVIRA.Wiser.GuiElements.Util;
    using LORVIRA.Wiser.Logic;

    /// <summary>
    /// The NFPA 704 placard: one list of hazard values per NFPA subject, laid out as the diamond
    /// (health left, flammability top, instability right, special bottom). Choosing a value puts it
    /// in the current search in place of that subject's earlier one; the blank entry takes it out.
    /// </summary>
    public class NFPAControl : WISERControlBase
    {
        private static readonly Point[] POSITIONS = { new Point(40, 145), new Point(145, 40), new Point(250, 145), new Point(145, 250) };
        private static readonly Color[] COLORS = { Color.RoyalBlue, Color.Red, Color.Gold, Color.White };

        private List<SearchSubject> mSubjects = new List<SearchSubject>();
        private List<ComboBox> mCombos = new List<ComboBox>();
        private List<ArrayList> mValues = new List<ArrayList>();
        /// <summary>
        /// Set while the lists are filled from the search, so that doing so sends nothing back to it.
        /// </summary>
        private bool mUpdating = false;

        public NFPAControl()
        {
            if (GuiUtil.IsDesignMode(this))
            {
                return;
            }

            int i = 0;
            foreach (SearchSubject subject in Search.GetNfpaSearchSubjects())
            {
                Label label = new Label();
                label.Text = subject.NFPASearchSubjectValue;
                label.BackColor = Color.Transparent;
                label.Location = POSITIONS[i % POSITIONS.Length];
                label.Size = new Size(80, 16);

                ComboBox combo = new ComboBox();
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.BackColor = COLORS[i % COLORS.Length];
                combo.Location = new Point(label.Left, label.Bottom);
                combo.Width = 60;
                combo.SelectedIndexChanged += new EventHandler(combo_SelectedIndexChanged);

                this.Controls.Add(label);
                this.Controls.Add(combo);
                mSubjects.Add(subject);
                mCombos.Add(combo);
                mValues.Add(null);
                LoadValues(i);
                i++;
            }
        }

        /// <summary>
        /// When true, ResetHazardValues reads each subject's values again, with the number of
        /// substances the current search would keep for each.
        /// </summary>
        public bool RefreshSearchValList { get; set; }

        /// <summary>
        /// Shows the given search values in the placard; a subject with none of them shows blank.
        /// </summary>
        public void ResetHazardValues(ArrayList selectedValues)
        {
            mUpdating = true;
            for (int i = 0; i < mCombos.Count; i++)
            {
                if (RefreshSearchValList)
                {
                    LoadValues(i);
                }
                int index = 0;
                foreach (SearchValue selected in selectedValues)
                {
                    for (int j = 0; j < mValues[i].Count; j++)
                    {
                        if (((SearchValue)mValues[i][j]).SearchValueID == selected.SearchValueID)
                        {
                            index = j + 1;
                        }
                    }
                }
                mCombos[i].SelectedIndex = index;
            }
            mUpdating = false;
        }

        private void LoadValues(int i)
        {
            SearchSubject subject = mSubjects[i];
            ArrayList values = RefreshSearchValList ?
                CommonGuiData.WiserUser.CurrentSearch.GetSearchValuesForSubject(subject) :
                SearchValueDAO.GetSearchValuesForSubject(subject);

            ComboBox combo = mCombos[i];
            combo.Items.Clear();
            combo.Items.Add("");
            foreach (SearchValue value in values)
            {
                SearchQueryCount counted = value as SearchQueryCount;
                combo.Items.Add(counted == null ? value.SearchValueName : value.SearchValueName + " (" + counted.Count + ")");
            }
            mValues[i] = values;
        }

        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdating)
            {
                return;
            }

            int i = mCombos.IndexOf((ComboBox)sender);
            Search search = CommonGuiData.WiserUser.CurrentSearch;

            // A subject holds one value at a time, so its earlier value goes first.
            foreach (SearchValue selected in new ArrayList(search.GetSelectedNfpaSearchValues()))
            {
                if (selected.SearchSubjectID == mSubjects[i].SearchSubjectID)
                {
                    search.RemoveSearchValue(selected);
                }
            }
            if (mCombos[i].SelectedIndex > 0)
            {
                search.AddSearchValue((SearchValue)mValues[i][mCombos[i].SelectedIndex - 1]);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            if (F1HelpEnabled)
            {
                WISERHelp.Show(this, HelpTopic);
                hevent.Handled = true;
            }
            base.OnHelpRequested(hevent);
        }
    }
}
