using System.Collections.Generic;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
	/// <summary>
	/// Reference documents of one topic type: the topic tree on the left, the document shown on
	/// the right. Links in a document go to the mediator.
	/// </summary>
	public class ReferenceViewer : UserControl
	{
		private const string REFERENCE_CLASS = "reference";

		private SplitContainer mSplit;
		private TreeView mTopicTree;
		private WebBrowserWrapper mBrowser;

		private ReferenceTopicType mTopicType;
		private ReferenceDocument mDocument;
		private WiserMediator mMediator;

		public ReferenceViewer()
		{
			mSplit = new SplitContainer();
			mTopicTree = new TreeView();
			mBrowser = new WebBrowserWrapper();

			mSplit.Dock = DockStyle.Fill;
			// The tree keeps its width (set once the viewer has its size, OnLoad); the document gets the rest.
			mSplit.FixedPanel = FixedPanel.Panel1;
			mTopicTree.Dock = DockStyle.Fill;
			mTopicTree.HideSelection = false;
			mTopicTree.AfterSelect += new TreeViewEventHandler(mTopicTree_AfterSelect);
			mBrowser.Dock = DockStyle.Fill;
			mBrowser.onWebBrowserEventHandler += new WebBrowserEventHandler(mBrowser_onWebBrowserEvent);

			mSplit.Panel1.Controls.Add(mTopicTree);
			mSplit.Panel2.Controls.Add(mBrowser);
			Controls.Add(mSplit);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			mSplit.SplitterDistance = 200;
		}

		public WiserMediator Mediator
		{
			get { return mMediator; }
			set { mMediator = value; }
		}

		/// <summary>
		/// Setting it lists the type's topics; null empties the tree.
		/// </summary>
		public ReferenceTopicType TopicType
		{
			get { return mTopicType; }
			set
			{
				mTopicType = value;
				mTopicTree.Nodes.Clear();
				if (mTopicType != null)
				{
					AddTopics(mTopicTree.Nodes, mTopicType.RootTopics);
				}
			}
		}

		/// <summary>
		/// The document shown; setting it shows that document again (null shows nothing).
		/// </summary>
		public object HistoricalState
		{
			get { return mDocument; }
			set
			{
				if (value != null)
				{
					ShowDocument((ReferenceDocument)value);
				}
			}
		}

		/// <summary>
		/// Shows the document; the viewer takes the document's topic type when it has another or none.
		/// </summary>
		public void ShowDocument(ReferenceDocument document)
		{
			if (!document.TopicType.Equals(mTopicType))
			{
				TopicType = document.TopicType;
			}
			mDocument = document;
			mBrowser.SetHtmlSnippet(document.Title, document.Content, REFERENCE_CLASS, document.Images);
		}

		/// <summary>
		/// Selects the topic in the tree and shows its document; a topic without a document (a
		/// heading) only opens its branch.
		/// </summary>
		public void ShowTopic(ReferenceTopic topic)
		{
			TreeNode node = FindNode(mTopicTree.Nodes, topic);
			if (node != null)
			{
				mTopicTree.SelectedNode = node;
				node.Expand();
			}

			if (topic.Doc != null)
			{
				ShowDocument(topic.Doc);
			}
		}

		public void ShowFile(string fileName)
		{
			ShowDocument(ReferenceFactory.Instance.CreateDocument(fileName));
		}

		private void AddTopics(TreeNodeCollection nodes, List<ReferenceTopic> topics)
		{
			foreach (ReferenceTopic topic in topics)
			{
				TreeNode node = nodes.Add(topic.Title);
				node.Tag = topic;
				AddTopics(node.Nodes, topic.Children);
			}
		}

		private TreeNode FindNode(TreeNodeCollection nodes, ReferenceTopic topic)
		{
			foreach (TreeNode node in nodes)
			{
				TreeNode found = topic.Equals(node.Tag) ? node : FindNode(node.Nodes, topic);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private void mTopicTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A selection made by ShowTopic itself comes as TreeViewAction.Unknown.
			if (e.Action != TreeViewAction.Unknown)
			{
				ShowTopic((ReferenceTopic)e.Node.Tag);
			}
		}

		private bool mBrowser_onWebBrowserEvent(object o, WebBrowserEventArgs e)
		{
			return LinkIntercepterFactory.CreateWiserLinkIntercepter(mMediator, null, LinkDestination.OtherControl).Intercept(e);
		}
	}
}
