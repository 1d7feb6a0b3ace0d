/*
 * Home page of a Windows Forms user control whose buttons start guideline lookups.
 * InitializeComponent builds the layout and wires each button's Click to a handler. Each handler
 * forwards to the mediator in the Mediator property: five buttons call DoSearch with their own
 * SearchBy mode, and the reference button calls ShowReference. The host must assign Mediator
 * before clicks do anything.
 */
using LORVIRA.Wiser.GuiElements.Erg;
using LORVIRA.Wiser.GuiElements.Util;
using System;
using System.Windows.Forms;

using LORVIRA.Wiser.GuiLayer.Properties;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls {

    public class HomePage : UserControl{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button mRefButton;
        private Label label3;
        private Button mGuideButton;
        private Button mTrailerButton;
        private Button mRailCarButton;
        private Button mPlacardButton;
        private Label label2;
        private Button mIdButton;
        private PictureBox pictureBox1;
        /// <summary>
        /// Null until the host sets Mediator; every click handler checks it first, so clicks on a
        /// page without a mediator are ignored.
        /// </summary>
        private ErgMediator mErgMediator;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // True when called through Dispose() rather than a finalizer, so only then is the
            // designer's component container released.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomePage));
            this.mRefButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.mGuideButton = new System.Windows.Forms.Button();
            this.mTrailerButton = new System.Windows.Forms.Button();
            this.mRailCarButton = new System.Windows.Forms.Button();
            this.mPlacardButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.mIdButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mRefButton
            // 
            this.mRefButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mRefButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.mRefButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.ergBookWhite;
            this.mRefButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mRefButton.Location = new System.Drawing.Point(45, 358);
            this.mRefButton.Name = "mRefButton";
            this.mRefButton.Size = new System.Drawing.Size(148, 26);
            this.mRefButton.TabIndex = 19;
            this.mRefButton.Text = "Reference Pages";
            this.mRefButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mRefButton.UseVisualStyleBackColor = false;
            this.mRefButton.Click += new System.EventHandler(this.mRefButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 294);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 19);
            this.label3.TabIndex = 18;
            this.label3.Text = "Browse";
            // 
            // mGuideButton
            // 
            this.mGuideButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mGuideButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.mGuideButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.ergBookOrange;
            this.mGuideButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mGuideButton.Location = new System.Drawing.Point(45, 326);
            this.mGuideButton.Name = "mGuideButton";
            this.mGuideButton.Size = new System.Drawing.Size(148, 26);
            this.mGuideButton.TabIndex = 17;
            this.mGuideButton.Text = "Guide Pages";
            this.mGuideButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mGuideButton.UseVisualStyleBackColor = false;
            this.mGuideButton.Click += new System.EventHandler(this.mGuideButton_Click);
            // 
            // mTrailerButton
            // 
            this.mTrailerButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mTrailerButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.mTrailerButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.ergRoadTrailer;
            this.mTrailerButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mTrailerButton.Location = new System.Drawing.Point(45, 253);
            this.mTrailerButton.Name = "mTrailerButton";
            this.mTrailerButton.Size = new System.Drawing.Size(148, 26);
            this.mTrailerButton.TabIndex = 16;
            this.mTrailerButton.Text = "Road Trailer";
            this.mTrailerButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mTrailerButton.UseVisualStyleBackColor = false;
            this.mTrailerButton.Click += new System.EventHandler(this.mTrailerButton_Click);
            // 
            // mRailCarButton
            // 
            this.mRailCarButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mRailCarButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.mRailCarButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.ergRailCar;
            this.mRailCarButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mRailCarButton.Location = new System.Drawing.Point(45, 221);
            this.mRailCarButton.Name = "mRailCarButton";
            this.mRailCarButton.Size = new System.Drawing.Size(148, 26);
            this.mRailCarButton.TabIndex = 15;
            this.mRailCarButton.Text = "Rail Car";
            this.mRailCarButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mRailCarButton.UseVisualStyleBackColor = false;
            this.mRailCarButton.Click += new System.EventHandler(this.mRailCarButton_Click);
            // 
            // mPlacardButton
            // 
            this.mPlacardButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mPlacardButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.mPlacardButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.ergPlacard;
            this.mPlacardButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mPlacardButton.Location = new System.Drawing.Point(45, 189);
            this.mPlacardButton.Name = "mPlacardButton";
            this.mPlacardButton.Size = new System.Drawing.Size(148, 26);
            this.mPlacardButton.TabIndex = 14;
            this.mPlacardButton.Text = "Placard";
            this.mPlacardButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mPlacardButton.UseVisualStyleBackColor = false;
            this.mPlacardButton.Click += new System.EventHandler(this.mPlacardButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 126);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 19);
            this.label2.TabIndex = 12;
            this.label2.Text = "Find Guidelines By";
            // 
            // mIdButton
            // 
            this.mIdButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mIdButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mIdButton.Image = global::LORVIRA.Wiser.GuiLayer.Properties.Resources.searchById32;
            this.mIdButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mIdButton.Location = new System.Drawing.Point(45, 157);
            this.mIdButton.Name = "mIdButton";
            this.mIdButton.Size = new System.Drawing.Size(148, 26);
            this.mIdButton.TabIndex = 11;
            this.mIdButton.Text = "Identifier";
            this.mIdButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mIdButton.UseVisualStyleBackColor = false;
            this.mIdButton.Click += new System.EventHandler(this.mIdButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(126, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 480);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // HomePage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mRefButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mGuideButton);
            this.Controls.Add(this.mTrailerButton);
            this.Controls.Add(this.mRailCarButton);
            this.Controls.Add(this.mPlacardButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mIdButton);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HomePage";
            this.Size = new System.Drawing.Size(452, 482);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public HomePage() {
            // After the layout is built the control turns orange; the labels are transparent so
            // they show it, while the buttons keep their own WhiteSmoke background.
            InitializeComponent();

            // set background color
            this.BackColor = ErgStandardColors.ORANGE;
        }

        /// <summary>
        /// Gets/Sets the mediator that does the work of transitioning homw page to
        /// a search mode.
        /// </summary>
        public ErgMediator Mediator {
            get {
                return mErgMediator;
            }
            set {
                mErgMediator = value;
            }
        }

        /// <summary>
        /// Each search handler passes one fixed mode, e.g. the Identifier button passes
        /// SearchBy.Identifier.
        /// </summary>
        private void mIdButton_Click(object sender, EventArgs e) {
            if (mErgMediator != null) {
                mErgMediator.DoSearch(SearchBy.Identifier);
            }
        }

        private void mPlacardButton_Click(object sender, EventArgs e) {
            if (mErgMediator != null) {
                mErgMediator.DoSearch(SearchBy.Placard);
            }
        }

        private void mRailCarButton_Click(object sender, EventArgs e) {
            if (mErgMediator != null) {
                mErgMediator.DoSearch(SearchBy.RailCar);
            }
        }

        private void mTrailerButton_Click(object sender, EventArgs e) {
            if (mErgMediator != null) {
                mErgMediator.DoSearch(SearchBy.RoadTrailer);
            }
        }

        private void mGuideButton_Click(object sender, EventArgs e) {
            if (mErgMediator != null) {
                mErgMediator.DoSearch(SearchBy.BrowseGuidePage);
            }
        }

        /// <summary>
        /// Unlike the other buttons, this one opens the reference pages instead of starting a
        /// search.
        /// </summary>
        private void mRefButton_Click(object sender, EventArgs e) {
            if (mErgMediator != null) {
                mErgMediator.ShowReference();
            }
        }

    }

}
