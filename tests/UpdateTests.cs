using System;
using System.IO;
using System.Windows.Forms;
using LORVIRA.Wiser.UpdateCommon;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	public class UpdateTests
	{
		// Supplies the version document's URI the way the program's VersionCheckerWindows does.
		private class LocalVersionChecker : VersionChecker
		{
			private readonly string versionUri;

			public LocalVersionChecker(string versionUri)
			{
				this.versionUri = versionUri;
			}

			public override string VersionUri { get { return versionUri; } }
			public override string DownloadUri { get { return "http://localhost/download"; } }
			public override string DialogTitlePrefix { get { return "Test"; } }
		}

		// Runs the check while the first visible dialog whose title starts with titlePrefix, past the
		// progress dialog, is answered OK (the update dialog) or closed (a message box); its title tells
		// what the checker reported. Forms of other tests are left alone.
		internal static string AnswerFirstDialog(string titlePrefix, Action check)
		{
			string shown = null;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += delegate {
				foreach (Form form in Application.OpenForms) {
					if (form is UpdateProgressDialog || !form.Visible || !form.Text.StartsWith(titlePrefix)) {
						continue;
					}
					shown = (form is UpdateDialog ? "UpdateDialog: " : "") + form.Text;
					form.DialogResult = DialogResult.OK;
					timer.Stop();
					return;
				}
			};
			timer.Start();
			try {
				check();
			} finally {
				timer.Dispose();
			}
			return shown;
		}

		// A newer version opens the update dialog; an equal one reports no update; a malformed document the error.
		[Theory]
		[InlineData("<update><platform>Linux</platform><version>2.1.10</version></update>", "UpdateDialog: Test Update", true)]
		[InlineData("<update><platform>Linux</platform><version>2.1.9.4</version></update>", "Test Update", false)]
		[InlineData("<update><version>3.0.0</update>", "Test Update Error", false)]
		public void CheckReportsWhatTheVersionDocumentSays(string versionDocument, string expectedShown, bool expectedUpgrade)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, versionDocument);
			bool upgrade = false;
			try {
				Assert.Equal(expectedShown, AnswerFirstDialog("Test Update", () => upgrade = new LocalVersionChecker(new Uri(file).AbsoluteUri).CheckForNewVersion("2.1.9")));
			} finally {
				File.Delete(file);
			}
			Assert.Equal(expectedUpgrade, upgrade);
		}
	}
}
