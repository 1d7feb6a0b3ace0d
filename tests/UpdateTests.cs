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

		// Runs the check as the Help menu does against a local version document. The first
		// dialog after the progress dialog is answered OK (the update dialog) or closed (a
		// message box); its title tells what the checker reported. Forms of other tests are left alone.
		private static string Check(string versionDocument, string installedVersion, out bool upgrade)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, versionDocument);
			string shown = null;
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += delegate {
				foreach (Form form in Application.OpenForms) {
					if (form is UpdateProgressDialog || !form.Visible || !form.Text.StartsWith("Test Update")) {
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
				upgrade = new LocalVersionChecker(new Uri(file).AbsoluteUri).CheckForNewVersion(installedVersion);
			} finally {
				timer.Dispose();
				File.Delete(file);
			}
			return shown;
		}

		[Fact]
		public void NewerVersionOpensTheUpdateDialog()
		{
			bool upgrade;
			Assert.Equal("UpdateDialog: Test Update", Check("<update><platform>Linux</platform><version>2.1.10</version></update>", "2.1.9", out upgrade));
			Assert.True(upgrade);
		}

		[Fact]
		public void EqualVersionReportsNoUpdate()
		{
			bool upgrade;
			Assert.Equal("Test Update", Check("<update><platform>Linux</platform><version>2.1.9.4</version></update>", "2.1.9", out upgrade));
			Assert.False(upgrade);
		}

		[Fact]
		public void MalformedDocumentReportsTheError()
		{
			bool upgrade;
			Assert.Equal("Test Update Error", Check("<update><version>3.0.0</update>", "2.1.9", out upgrade));
			Assert.False(upgrade);
		}
	}
}
