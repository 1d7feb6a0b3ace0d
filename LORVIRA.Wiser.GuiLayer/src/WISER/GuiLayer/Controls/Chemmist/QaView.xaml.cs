using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Formatters;
using System.Linq;

namespace LORVIRA.Wiser.GuiLayer.Controls.Chemmist
{
	using Chemmist = LORVIRA.Wiser.GuiLayer.Chemmist.Chemmist;

	/// <summary>
	///  A simple user control representing a single question.
	/// </summary>
	public partial class QaView : UserControl
	{
		private const string TOOL_TIP_BODY_CLASS = "winToolTips";
		private const string SELECTED_ANSWER_STYLE = "SelectedAnswerBorder";
		private const string ANSWER_STYLE = "AnswerBorder";
		private const string HTML_IMG = "img src";
		private const string HTML_TABLE = "table";
		private const int SHORT_TIP_HEIGHT = 200;
		private const int LONG_TIP_HEIGHT = 400;
		
		/// <summary>
		///  Mediator that handles communication between controls. This is how we get back to the Chemmist.
		/// </summary>
		public ChemmistMediator Mediator { get; set; }

		private Chemmist mChemmist;
		/// <summary>
		///  This is the engine. We need to hang on to it for bookkeeping purposes.
		/// </summary>
		public Chemmist Chemmist
		{
			get { return mChemmist; }
			set { mChemmist = value; }
		}

		private ChemmistQuestion mQuestion;
		/// <summary>
		///  The question shown; it also serves as the DataContext of the grid.
		/// </summary>
		public ChemmistQuestion Question
		{
			get { return mQuestion; }
			
			set
			{
				mQuestion = value;
				// Resetting the DataContext on every assignment makes the grid's bindings follow
				// the new question.
				mQaGrid.DataContext = mQuestion;
			}
		}

		/// <summary>
		///  Our constructor.
		/// </summary>
		public QaView()
		{
			// Do the initializations that are necessary.
			InitializeComponent();
		}

		/// <summary>
		///  Handler for the answer to the question being clicked.
		/// </summary>
		/// <param name="sender">Unused</param>
		/// <param name="e">Unused</param>
		private void Answer_Click(object sender, RoutedEventArgs e)
		{
			// Make sure we got the right sender.
			if (sender is Button)
			{
				// Extract the answer.
				ChemmistAnswer answer = (ChemmistAnswer) ((Button) sender).Tag;

				// And tell the Mediator about it.
				if (Mediator != null)
					Mediator.SetAnswer(answer);
			}
		}

		private void ToolTipButton_Click(object sender, RoutedEventArgs e)
		{
			// Make sure we got the right sender.
			if (sender is Button)
			{
				Button button = (Button) sender;
				// The button's Tag must hold the tip HTML, because ShowTipPopup splits this
				// string.
				string helpTipHtml = (string) (button.Tag);
				ShowTipPopup(button, helpTipHtml);
			}
		}

		/// <summary>
		/// Closing first lets a second tip reuse the popup with a new size and target. A tip counts
		/// as long when splitting on "img src" gives more than two pieces, or when "table" appears
		/// anywhere (case-sensitive). One image gives 2 pieces and a 200 high popup; two images
		/// give 3 pieces and a 400 high one.
		/// </summary>
		private void ShowTipPopup(UIElement placementTarget, string helpTipHtml)
		{
			// Close the popup first.
			mHelpTipPopup.IsOpen = false;
			
			// Determine whether we are to show a long or short tip. A tip is long if it contains more than one graphic or a table.
			if (helpTipHtml.Split(new string[] { HTML_IMG }, System.StringSplitOptions.None).Count() > 2 || helpTipHtml.Contains(HTML_TABLE))
				mHelpTipPopup.Height = LONG_TIP_HEIGHT;
			else
				mHelpTipPopup.Height = SHORT_TIP_HEIGHT;
			
			// Open the Popup with the specified placementTarget and helpTipText
			mHelpTipBrowser.NavigateToString(HtmlFormatter.FormatSnippetWithAppBase(null, helpTipHtml, TOOL_TIP_BODY_CLASS));
			// The target is set before opening so the popup appears beside the clicked button.
			mHelpTipPopup.PlacementTarget = placementTarget; 
			mHelpTipPopup.IsOpen = true;
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			// Close the popup
			mHelpTipPopup.IsOpen = false;
		}

		private void AnswerBorder_Loaded(object sender, RoutedEventArgs e)
		{
			// Make sure we got the right sender.
			if (sender is Border)
			{
				// Extract the answer.
				Border border = (Border) sender;
				ChemmistAnswer answer = (ChemmistAnswer) border.Tag;

				// Chemmist must be assigned before the answer borders load. An answer already in
				// the history gets the selected style.
				border.Style = mChemmist.History.Contains(answer) ? (Style)FindResource (SELECTED_ANSWER_STYLE) : (Style)FindResource(ANSWER_STYLE);
			}
		}
	}
}
