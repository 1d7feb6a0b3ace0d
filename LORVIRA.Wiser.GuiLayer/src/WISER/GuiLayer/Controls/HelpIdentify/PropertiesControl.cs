/*
 * A Windows Forms panel of eight property buttons lets the user pick a property search subject and
 * check its values in a list. A SearchValueTab owns the subject list, the combo box, the label and
 * the checked list, and this control forwards clicks and checks to it. Buttons map to subjects
 * purely by position: the n-th button in the panel's Controls collection is labelled with, and
 * selects, the n-th subject. The pressed button is shown in bold by swapping fonts, with the
 * previously pressed one reset to regular.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiElements.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public class PropertiesControl : SearchUserControl
	{
        private SearchValueTab propertyTab = null;

        /// <summary>
        /// Starts as an unparented placeholder so the first font swap has a button to reset.
        /// </summary>
        private Button lastPressedButton = new Button();
        private Font propButtonRegularFont = null;
        private Font propButtonBoldFont = null;

        private System.ComponentModel.IContainer components;
        private ComboBox cmbProperties;
        private Panel pnlProperties;
        private CheckedListBox chlstPropertySearchVals;
        private Panel pnlPropertyButtons;
        private Button cmdProp1;
        private Button cmdProp2;
        private Button cmdProp3;
        private Button cmdProp4;
        private Button cmdProp5;
        private Button cmdProp6;
        private Button cmdProp7;
        private Button cmdProp8;
        private Label lblSelectedProperty;

        public PropertiesControl()
		{
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // In the designer no search data exists, so setup stops after the controls are
            // created.
            if (GuiUtil.IsDesignMode(this))
            {
                return;
            }

            // The bold font copies the family and size of the first button so only the weight
            // differs.
            propButtonRegularFont = cmdProp1.Font;
            propButtonBoldFont = new Font(cmdProp1.Font.FontFamily, cmdProp1.Font.Size, FontStyle.Bold);

            propertyTab = new SearchValueTab(Search.GetPropertySearchSubjects(), cmbProperties, lblSelectedProperty, chlstPropertySearchVals);

            // Relies on Controls holding cmdProp1..cmdProp8 in the order they were added, and on
            // there being no more subjects than buttons, otherwise the index runs out of range.
            int x = 0;
            foreach (SearchSubject subject in propertyTab.Subjects)
            {
                pnlPropertyButtons.Controls[x].Text = subject.SearchSubjectValue;
                x++;
            }

            Search search = CommonGuiData.WiserUser.CurrentSearch;
            propertyTab.NewSearch(search, search.GetSelectedPropertySearchValues());
		}

        public void SetSelectedSubject(SearchSubject subject)
        {
            propertyTab.SetSelectedSubject(subject);

            //Now set the selected button's font
            foreach (Button button in this.pnlPropertyButtons.Controls)
            {
                // Buttons are matched by their text, so if no button text equals the subject
                // value, the bold highlight stays where it was.
                if (button.Text.Equals(subject.SearchSubjectValue))
                {
                    this.SetButtonFont(button);
                    break;
                }
            }
        }

        #region SearchUserControl Members

        /// <summary>
        /// Setting the refresh flag before fetching forces the tab to rebuild the value list from
        /// the current search.
        /// </summary>
        protected override void UpdateSearchControl(bool searchReset)
		{
            propertyTab.RefreshSearchValList = true;
            propertyTab.GetSearchValues();
		}

		#endregion

		private void cmdProperty_Click(object sender, System.EventArgs e)
		{
            // The button's position in the panel is the subject index, mirroring how the
            // constructor assigned the texts.
            int index = this.pnlPropertyButtons.Controls.IndexOf((Button)sender);
            SearchSubject subject = (SearchSubject)this.propertyTab.Subjects[index];
            this.propertyTab.GetSearchValues(subject);
            this.SetButtonFont((Button)sender);
		}

        /// <summary>
        /// Only one button is bold at a time: the previous one is reset before the new one is
        /// emphasised and remembered.
        /// </summary>
        private void SetButtonFont(Button button)
        {
            lastPressedButton.Font = propButtonRegularFont;
            button.Font = propButtonBoldFont;
            lastPressedButton = button;
        }

        private void chlstPropertySearchVals_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // Checks are forwarded only while the list has a selected item, and the wait cursor is
            // shown during the possibly slow search update.
            if (((ListBox)sender).SelectedItem != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.propertyTab.SearchValueListItemCheck(e);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, then lets the base class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbProperties = new System.Windows.Forms.ComboBox();
            this.pnlProperties = new System.Windows.Forms.Panel();
            this.chlstPropertySearchVals = new System.Windows.Forms.CheckedListBox();
            this.pnlPropertyButtons = new System.Windows.Forms.Panel();
            this.cmdProp1 = new System.Windows.Forms.Button();
            this.cmdProp2 = new System.Windows.Forms.Button();
            this.cmdProp3 = new System.Windows.Forms.Button();
            this.cmdProp4 = new System.Windows.Forms.Button();
            this.cmdProp5 = new System.Windows.Forms.Button();
            this.cmdProp6 = new System.Windows.Forms.Button();
            this.cmdProp7 = new System.Windows.Forms.Button();
            this.cmdProp8 = new System.Windows.Forms.Button();
            this.lblSelectedProperty = new System.Windows.Forms.Label();
            this.pnlProperties.SuspendLayout();
            this.pnlPropertyButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbProperties
            // 
            this.cmbProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProperties.Location = new System.Drawing.Point(366, 19);
            this.cmbProperties.Name = "cmbProperties";
            this.cmbProperties.Size = new System.Drawing.Size(128, 21);
            this.cmbProperties.TabIndex = 16;
            this.cmbProperties.TabStop = false;
            this.cmbProperties.Visible = false;
            // 
            // pnlProperties
            // 
            this.pnlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProperties.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlProperties.Controls.Add(this.chlstPropertySearchVals);
            this.pnlProperties.Location = new System.Drawing.Point(127, 20);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Size = new System.Drawing.Size(416, 334);
            this.pnlProperties.TabIndex = 8;
            // 
            // chlstPropertySearchVals
            // 
            this.chlstPropertySearchVals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chlstPropertySearchVals.CheckOnClick = true;
            this.chlstPropertySearchVals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chlstPropertySearchVals.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chlstPropertySearchVals.Location = new System.Drawing.Point(0, 0);
            this.chlstPropertySearchVals.Name = "chlstPropertySearchVals";
            this.chlstPropertySearchVals.Size = new System.Drawing.Size(412, 330);
            this.chlstPropertySearchVals.TabIndex = 5;
            this.chlstPropertySearchVals.TabStop = false;
            this.chlstPropertySearchVals.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlstPropertySearchVals_ItemCheck);
            // 
            // pnlPropertyButtons
            // 
            this.pnlPropertyButtons.Controls.Add(this.cmdProp1);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp2);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp3);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp4);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp5);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp6);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp7);
            this.pnlPropertyButtons.Controls.Add(this.cmdProp8);
            this.pnlPropertyButtons.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pnlPropertyButtons.Location = new System.Drawing.Point(3, 3);
            this.pnlPropertyButtons.Name = "pnlPropertyButtons";
            this.pnlPropertyButtons.Size = new System.Drawing.Size(120, 280);
            this.pnlPropertyButtons.TabIndex = 13;
            // 
            // cmdProp1
            // 
            this.cmdProp1.Location = new System.Drawing.Point(5, 11);
            this.cmdProp1.Name = "cmdProp1";
            this.cmdProp1.Size = new System.Drawing.Size(110, 23);
            this.cmdProp1.TabIndex = 0;
            this.cmdProp1.UseVisualStyleBackColor = true;
            this.cmdProp1.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp2
            // 
            this.cmdProp2.Location = new System.Drawing.Point(5, 44);
            this.cmdProp2.Name = "cmdProp2";
            this.cmdProp2.Size = new System.Drawing.Size(110, 23);
            this.cmdProp2.TabIndex = 1;
            this.cmdProp2.UseVisualStyleBackColor = true;
            this.cmdProp2.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp3
            // 
            this.cmdProp3.Location = new System.Drawing.Point(5, 80);
            this.cmdProp3.Name = "cmdProp3";
            this.cmdProp3.Size = new System.Drawing.Size(110, 23);
            this.cmdProp3.TabIndex = 2;
            this.cmdProp3.UseVisualStyleBackColor = true;
            this.cmdProp3.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp4
            // 
            this.cmdProp4.Location = new System.Drawing.Point(5, 112);
            this.cmdProp4.Name = "cmdProp4";
            this.cmdProp4.Size = new System.Drawing.Size(110, 23);
            this.cmdProp4.TabIndex = 3;
            this.cmdProp4.UseVisualStyleBackColor = true;
            this.cmdProp4.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp5
            // 
            this.cmdProp5.Location = new System.Drawing.Point(5, 145);
            this.cmdProp5.Name = "cmdProp5";
            this.cmdProp5.Size = new System.Drawing.Size(110, 23);
            this.cmdProp5.TabIndex = 4;
            this.cmdProp5.UseVisualStyleBackColor = true;
            this.cmdProp5.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp6
            // 
            this.cmdProp6.Location = new System.Drawing.Point(5, 178);
            this.cmdProp6.Name = "cmdProp6";
            this.cmdProp6.Size = new System.Drawing.Size(110, 23);
            this.cmdProp6.TabIndex = 5;
            this.cmdProp6.UseVisualStyleBackColor = true;
            this.cmdProp6.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp7
            // 
            this.cmdProp7.Location = new System.Drawing.Point(5, 212);
            this.cmdProp7.Name = "cmdProp7";
            this.cmdProp7.Size = new System.Drawing.Size(110, 23);
            this.cmdProp7.TabIndex = 6;
            this.cmdProp7.UseVisualStyleBackColor = true;
            this.cmdProp7.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // cmdProp8
            // 
            this.cmdProp8.Location = new System.Drawing.Point(5, 247);
            this.cmdProp8.Name = "cmdProp8";
            this.cmdProp8.Size = new System.Drawing.Size(110, 23);
            this.cmdProp8.TabIndex = 7;
            this.cmdProp8.UseVisualStyleBackColor = true;
            this.cmdProp8.Click += new System.EventHandler(this.cmdProperty_Click);
            // 
            // lblSelectedProperty
            // 
            this.lblSelectedProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectedProperty.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedProperty.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSelectedProperty.Location = new System.Drawing.Point(124, 3);
            this.lblSelectedProperty.Name = "lblSelectedProperty";
            this.lblSelectedProperty.Size = new System.Drawing.Size(412, 14);
            this.lblSelectedProperty.TabIndex = 12;
            this.lblSelectedProperty.Text = "Options";
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProperties);
            this.Controls.Add(this.cmbProperties);
            this.Controls.Add(this.pnlPropertyButtons);
            this.Controls.Add(this.lblSelectedProperty);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(546, 357);
            this.pnlProperties.ResumeLayout(false);
            this.pnlPropertyButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
