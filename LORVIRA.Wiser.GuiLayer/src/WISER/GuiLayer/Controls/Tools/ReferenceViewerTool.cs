/*
 * Presents a Windows Forms ReferenceViewer as a Tool and GenericTool. Setting Mediator also hands
 * the mediator to the viewer. Initialize reads an XML ReferenceArgs string, sets the viewer's
 * topic type and then shows either the named topic or a file. The title comes from the viewer's
 * current topic type.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using LORVIRA.Wiser.GuiLayer.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	public partial class ReferenceViewerTool : UserControl, Tool, GenericTool
	{
        /// <summary>
        /// Resource URI for the icon representing this tool
        /// </summary>
        private const string ICON_RESOURCE_URL = "/Wiser.GuiLayer;component/Resources/toolReferenceDoc.ico";

        public ReferenceViewerTool()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public WiserMediator Mediator
        {
            set
            {
                this.mMediator = value;
                // The viewer gets the same mediator the tool holds, so both always use the one
                // last assigned.
                mReferenceViewer.Mediator = mMediator;
            }
            get { return this.mMediator; }
        }

        WiserMediator mMediator;

        public string ToolTitle
        {
            // Reading the title needs a topic type on the viewer, normally set by Initialize.
            get { return mReferenceViewer.TopicType.Title; }
        }

        public string IconSourceUrl
        {
            get { return ICON_RESOURCE_URL; }
        }

        public object Control
        {
            get { return this; }
        }

        public void Initialize(string arg)
        {
            try
            {
                // arg must be XML for a ReferenceArgs; a null or malformed string fails here and
                // is rewrapped below.
                StringReader reader = new StringReader(arg);
                XmlSerializer serializer = new XmlSerializer(typeof(ReferenceArgs));
                ReferenceArgs args = (ReferenceArgs)serializer.Deserialize(reader);

                mReferenceViewer.TopicType = ReferenceFactory.Instance.CreateTopicType(args.TopicType);

                // A topic title takes priority over a file name; if neither is given, only the
                // topic type is set.
                if (args.TopicTitle != null)
                {
                    mReferenceViewer.ShowTopic(ReferenceFactory.Instance.CreateTopic(mReferenceViewer.TopicType, args.TopicTitle));
                }
                else if (args.FileName != null)
                {
                    // The file is opened by name alone, with no topic type passed.
                    mReferenceViewer.ShowFile(args.FileName);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the block is reported as an ArgumentException that keeps the
                // original exception as its inner exception.
                throw new System.ArgumentException("The argument(s) given to the reference browser tool are invalid.  A valid topic type must be supplied.", ex);
            }
        }

        public void ShowDocument(ReferenceDocument document)
        {
            // The document is passed straight to the viewer.
            mReferenceViewer.ShowDocument(document);
        }
	}
}
