using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess.Data;
using System.Windows.Input;

namespace LORVIRA.Wiser.GuiLayer.Controls.Chemmist
{
	using Chemmist = LORVIRA.Wiser.GuiLayer.Chemmist.Chemmist;

	/// <summary>
	///  A simple user control representing the complete prediction tool. It's responsible for all 
	///   aspects of the UI [like coloring, etc.]. 
	/// </summary>
	public partial class SyndromePredictionView : UserControl
	{
		private const string TOOL_TIP_BODY_CLASS = "winToolTips";

		public WiserMediator Mediator { get; set; }

		/// <summary>
		///  Mediator that handles communication between controls. This is how we get back to the Chemmist.
		/// </summary>
		public ChemmistMediator ChemmistMediator { get; set; }

		private Chemmist mChemmist;
		/// <summary>
		///  This is the engine. We need to hang on to it for bookkeeping purposes.
		/// </summary>
		public Chemmist Chemmist
		{
			get { return mChemmist; }
			set
			{
				mChemmist = value;

				// Builds one viewer per syndrome. A null Chemmist yields an empty list, so the
				// list box clears.
				List<SyndromeViewer> syndromeViewers = new List<SyndromeViewer>();
				if (mChemmist != null)
					foreach (ChemmistSyndrome syndrome in ChemmistSyndrome.AllSyndromes)
						syndromeViewers.Add(new SyndromeViewer(mChemmist, syndrome, this));

				// The list is rebuilt whenever Chemmist is assigned.
				mSyndromeListBox.ItemsSource = syndromeViewers;
				mMainGrid.DataContext = mChemmist;
			}
		}

		/// <summary>
		///  Our constructor.
		/// </summary>
		public SyndromePredictionView()
		{
			// Do the initializations that are necessary.
			InitializeComponent();
		}

		/// <summary>
		///  A handler for hyperlinks within the syndrome prediction tool.
		/// </summary>
		/// <param name="sender">Unused</param>
		/// <param name="e">Specifies the URI, which should be a reference.</param>
		private void Syndrome_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// Get the reference document name.
			string docName = (string) ((Hyperlink) sender).Tag;

			// Open the document.
			openReferenceDocument(docName);
		}

		/// <summary>
		/// Clicking anywhere on a row opens the same document as that row's hyperlink. The row's
		/// DataContext is its SyndromeViewer.
		/// </summary>
		private void mSyndromeGrid_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Determine which row was clicked on.
			Grid grid = (Grid)sender;
			string docName = ((SyndromeViewer)grid.DataContext).RefDocName;

			// Open the document.
			openReferenceDocument(docName);
		}

		private void openReferenceDocument(string referenceDocName)
		{
			// Nothing opens without a WiserMediator or for an empty name.
			if (Mediator != null && referenceDocName != "")
			{
				// Open the document.
				Mediator.ShowReferenceDocument(ReferenceFactory.Instance.CreateDocument(referenceDocName));
			}
		}
	}
}
