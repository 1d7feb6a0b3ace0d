using System;
using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiLayer.Mapping {
    #region Public Classes

    /// <summary>
    /// Provides a mechanism for presenting the <c>ReferenceViewer</c> information in
    /// a standalone form at runtime.
    /// </summary>
    public partial class HelpForm : Form {

        #region Fields

        // ERG 2012 Mapping Help file
        private const String DEFAULT_FILE = "MapHelp.html";

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <c>HelpForm</c> supplying information
        /// about the underlying <c>ReferenceViewer</c>.
        /// </summary>
        public HelpForm() {

            InitializeComponent();
            // Set after InitializeComponent, which leaves TopicType null, so the viewer knows its
            // topic before the form loads.
            mRefViewer.TopicType = Logic.ReferenceFactory.Instance.CreateTopicType(
                Logic.ReferenceTopicTypeTag.Mapping);

        }

        #endregion Constructor

        private void HelpForm_Load(object sender, EventArgs e) {
            // The file is shown on Load rather than in the constructor, so it opens only when the
            // form is displayed, after TopicType has been set.
            mRefViewer.ShowFile(DEFAULT_FILE);
        }
    }

    #endregion Public Classes
}
