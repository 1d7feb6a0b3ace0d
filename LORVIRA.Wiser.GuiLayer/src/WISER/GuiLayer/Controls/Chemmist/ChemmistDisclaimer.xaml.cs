using System.Windows;
using System.Windows.Navigation;
using System.Diagnostics;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.GuiLayer.Controls.Chemmist
{
	using Chemmist = LORVIRA.Wiser.GuiLayer.Chemmist.Chemmist;

	/// <summary>
	/// Interaction logic for ChemmistDisclaimer.xaml
	/// </summary>
	public partial class ChemmistDisclaimer : Window
	{
		private const string CHEMMIST_SHORTNAME = "CHEMM-IST";

		public ChemmistDisclaimer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the CHEMM-IST disclaimer from the database. Continue is offered only when the
		/// chemmist has a saved assessment, and choosing it restores that assessment.
		/// </summary>
		public ChemmistDisclaimer(Chemmist chemmist) : this()
		{
			mDisclaimerText.Text = DisclaimerDAO.FindByShortName(CHEMMIST_SHORTNAME).DisclaimerText;
			AllowContinue = chemmist.doesChemmistExistInXml();
			Closed += (sender, e) =>
			{
				if (AllowContinue && DialogResult == false)
				{
					chemmist.UpdateChemmistFromPreviousSearch();
				}
			};
		}

		public bool AllowContinue
		{
			get { return mContinueButton.Visibility == Visibility.Visible; }
			// The message is shown and hidden together with the continue button.
			set { mContinueButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed; mMsg.Visibility = mContinueButton.Visibility; }
		}

		private void ContinueButton_Click(object sender, RoutedEventArgs e)
		{
			// False means continue the current assessment. True means start a new one.
			DialogResult = false;
		}

		private void NewButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			// Opens the link outside the dialog. Handled stops the dialog from navigating itself.
			Process.Start(e.Uri.ToString());
			e.Handled = true;
		}
	}
}
