/*
 * Wraps a ReferenceViewer docked to fill a Windows Forms user control and offers it as a Tool.
 * Setting Mediator also installs a link intercepter built from that mediator on the viewer.
 * Initialize reads an XML ReferenceArgs string, sets the viewer's topic type and then shows either
 * the named topic or a file. ToolTitle reads the viewer's current topic type, so a topic type must
 * be set through Initialize or TopicType before the title is read. The remaining members pass
 * documents, topics and topic types straight to the viewer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Xml.Serialization;

using DOT.ERG.GuiLayer.ReferenceEngine.Controls;
using DOT.ERG.Logic.ReferenceEngine;
using DOT.ERG.Logic.ReferenceEngine.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.ReferenceViewerEngine;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
	/// <summary>
	/// Summary description for ReferenceViewerTool.
	/// </summary>
	public class ReferenceViewerTool : System.Windows.Forms.UserControl, Tool
	{
		private const string ICON_RESOURCE_URL = @"/ErgGuiLayer;component/Resources/toolReferenceDoc.ico";

		private WiserMediator mMediator;

		private ReferenceViewer mReferenceViewer;
		private System.ComponentModel.IContainer components;

		public ReferenceViewerTool()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Tool Members

		public WiserMediator Mediator
		{
			get { return mMediator; }
			set
			{
				mMediator = value;

				// Each set replaces the intercepter with a new one built from the new mediator and
				// aimed at LinkDestination.OtherControl.
				mReferenceViewer.LinkIntercepter = LinkIntercepterFactory.CreateWiserLinkIntercepter(value, null, LinkDestination.OtherControl);
			}
		}

		public string ToolTitle
		{
			// The designer code sets TopicType to null, so this throws until Initialize or the
			// TopicType setter assigns one.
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

		public System.Windows.Size InitialWinSize
		{
			// ignore because we'll be a tab control
			get { return System.Windows.Size.Empty; }
		}

		public void Initialize(string arg)
		{
			try
			{
				// arg must be XML for a ReferenceArgs; a null or malformed string fails here and
				// is wrapped by the catch below.
				StringReader stringReader = new StringReader(arg);
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(ReferenceArgs));
				ReferenceArgs referenceArgs = (ReferenceArgs) xmlSerializer.Deserialize(stringReader);

				ReferenceTopicType topicType = ReferenceFactory.Instance.CreateTopicType(referenceArgs.TopicType);
				mReferenceViewer.TopicType = topicType;

				// TopicTitle wins over FileName; if both are null, only the topic type changes and
				// nothing new is shown.
				if (referenceArgs.TopicTitle != null)
	{
		mReferenceViewer.ShowTopic(ReferenceFactory.Instance.CreateTopic(mReferenceViewer.TopicType, referenceArgs.TopicTitle));
	}
else if (referenceArgs.FileName != null)
{
	// The file is opened with the topic type that was just created.
	mReferenceViewer.ShowFile(referenceArgs.FileName, topicType);
	}
			}
			catch (Exception exception)
			{
				// Any failure in parsing, creating the topic type or showing the content is turned
				// into an ArgumentException that keeps the original as its inner exception.
				throw new ArgumentException("The argument(s) given to the reference browser tool are invalid.  A valid topic type must be supplied.", exception);
			}
		}

		public void ShowDocument(ReferenceDocument document)
		{
			mReferenceViewer.ShowDocument(document);
		}

		public void ShowTopic(ReferenceTopic topic)
		{
			mReferenceViewer.ShowTopic(topic);
		}

		public ReferenceTopicType TopicType
		{
			set { mReferenceViewer.TopicType = value; }
		}

		/// <summary>
		/// When disposing, releases the designer's component container, then lets the base control
		/// release the rest.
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
			this.mReferenceViewer = new DOT.ERG.GuiLayer.ReferenceEngine.Controls.ReferenceViewer();
			this.SuspendLayout();
			// 
			// mReferenceViewer
			// 
			this.mReferenceViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mReferenceViewer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mReferenceViewer.HistoricalState = null;
			this.mReferenceViewer.Location = new System.Drawing.Point(0, 0);
			this.mReferenceViewer.Name = "mReferenceViewer";
			this.mReferenceViewer.Size = new System.Drawing.Size(717, 504);
			this.mReferenceViewer.TabIndex = 0;
			this.mReferenceViewer.TopicType = null;
			// 
			// ReferenceViewerTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.mReferenceViewer);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ReferenceViewerTool";
			this.Size = new System.Drawing.Size(717, 504);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
