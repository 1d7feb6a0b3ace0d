using System;
using System.Windows.Forms;

using log4net;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.UpdateCommon
{
    /// <summary>
    /// The <c>VersionChecker</c> class defines the generic methods for the version checking
    /// functionality.  Calling one of the methods in this class allows us to check to see
    /// if there is a new version of the Wiser tool avilable.  If so the user is presented with
    /// a dialog box allowing them to download the newest version of the program, linking to
    /// the LORVIRA distribution server.
    /// </summary>
    public abstract class VersionChecker
    {

        private static readonly ILog logger = WiserLogManager.GetLogger(typeof(VersionChecker));

        #region Public members

        /// <summary>
        /// This method will check for a new version and will prompt the user accordingly.
        /// It will return a boolean to let the calling object know if the user elected to
        /// upgrade.  This method assumes a non-modal dialog class will be displayed.
        /// </summary>
        /// <param name="appVersion">The current version of the application running.</param>
        /// <returns>A boolean indicating whether the user wants to download the update.</returns>
        public bool CheckForNewVersion(String appVersion) {
            // A null owner leaves the dialogs unowned.
            return CheckForNewVersion(appVersion, null);
        }


        /// <summary>
        /// This method will check for a new version and will prompt the user accordingly.
        /// It will return a boolean to let the calling object know if the user elected to
        /// upgrade.  This method will use the owner parameter to create a modal dialog,
        /// so that a WinForms form can use this method and display a non-modal dialog box
        /// in the response.
        /// </summary>
        /// <param name="appVersion">The current version of the application running.</param>
        /// <param name="owner">The form that will be waiting for a response.  This becomes the
        /// modal dialog box for the UpdateChecker class.</param>
        /// <returns>A boolean indicating whether the user wants to download the update.</returns>
        public bool CheckForNewVersion(String appVersion, Form owner) {
            // Non-silent mode shows the progress dialog and reports a missing update or a failure
            // in message boxes.
            return CheckForNewVersionHelper(appVersion, false, owner);
        }

        /// <summary>
        /// This method will check for a new version and will prompt the user accordingly.
        /// It will return a boolean to let the calling object know if the user elected to
        /// upgrade.  This method assumes a non-modal dialog class will be displayed.
        /// </summary>
        /// <param name="appVersion">The current version of the application running.</param>
        /// <returns>A boolean indicating whether the user wants to download the update.</returns>
        public bool CheckForNewVersionSilent(String appVersion) {
            return CheckForNewVersionSilent(appVersion, null);
        }


        /// <summary>
        /// This method will check for a new version and will prompt the user accordingly.
        /// It will return a boolean to let the calling object know if the user elected to
        /// upgrade.  This method will use the owner parameter to create a modal dialog,
        /// so that a WinForms form can use this method and display a non-modal dialog box
        /// in the response.
        /// </summary>
        /// <param name="appVersion">The current version of the application running.</param>
        /// <param name="owner">The form that will be waiting for a response.  This becomes the
        /// modal dialog box for the UpdateChecker class.</param>
        /// <returns>A boolean indicating whether the user wants to download the update.</returns>
        public bool CheckForNewVersionSilent(String appVersion, Form owner) {
            // Silent mode suppresses the progress dialog and those message boxes, but the update
            // dialog still appears when a newer version exists.
            return CheckForNewVersionHelper(appVersion, true, owner);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This is a helper function.  It either instantaneously returns true if it can
        /// download the new version state, or it opens a progress dialog box while it checks
        /// for the new version.
        /// </summary>
        private bool CheckForNewVersionHelper(String appVersion, bool silent, Form owner) {

            logger.Debug("Checking for new version.");

            // Ends true only when a newer version exists and the user picks Yes. Every other path,
            // including any failure, returns false.
            bool retVal = false;
            UpdateProgressDialog progressDialog = null;

            if (!silent) {
                progressDialog = new UpdateProgressDialog(this.DialogTitlePrefix);
                if (owner != null) {
                    progressDialog.Show(owner);
                } else {
                    progressDialog.Show();
                }
                // Forces an immediate paint. The request below runs on this same thread and blocks
                // message processing, so without this the dialog can stay blank until the check
                // ends.
                progressDialog.Refresh();
            }

            try {
                // The calling UI thread stays blocked until the server answers or the request
                // fails.
                DownloadVersion downloadVersion = new DownloadVersion(this.VersionUri);
                if (downloadVersion.NewerThanInstalledVersion(appVersion)) {
                    // Closes the progress dialog before the modal update dialog opens, so the two
                    // never show together.
                    CloseDialog(progressDialog);
                    logger.Info("Update available. Show Update Dialog.");
                    UpdateDialog dlg = new UpdateDialog(this.DialogTitlePrefix, downloadVersion, appVersion, this.DownloadUri);
                    DialogResult response;
                    if (owner != null) {
                        response = dlg.ShowDialog(owner);
                    } else {
                        response = dlg.ShowDialog();
                    }
                    String responseText = "declined";
                    // Only Yes returns OK. No, Escape and the close box give Cancel.
                    if (response == DialogResult.OK) {
                        responseText = "elected";
                        retVal = true;
                    }
                    logger.Info("User " + responseText + " to upgrade from " + appVersion + " to " + downloadVersion.Version);
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    dlg.Dispose();

                } else {
                    CloseDialog(progressDialog);
                    logger.Info("No updates are available");
                    if (!silent) {
                        MessageBox.Show("No updates are available.", this.DialogTitlePrefix + " Update");
                    }
                }
            } catch (Exception e) {
                CloseDialog(progressDialog);
                // Any exception lands here, including malformed or short version text thrown from
                // NewerThanInstalledVersion, and is logged and shown as a connection failure.
                logger.Error("Unable to connect to the update server.", e);
                if (!silent) {
                    MessageBox.Show("Unable to connect to the update server.  Please check your connection and try again.", this.DialogTitlePrefix + " Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return retVal;
        }

        // just a small method to properly close and dispose of the progress dialog
        // specific to this class.
        private void CloseDialog(Form dlg) {
            // progressDialog is null in silent mode.
            if (dlg != null) {
                dlg.Close();
                dlg.Dispose();
            }
        }
        #endregion

        #region Abstraction Members
        /// <summary>
        /// This is an abstraction meant to be implemented by a specific class which extends
        /// this class.  All classes will have minor functionality differenes.  Specific classes
        /// should return a string which points to the location which contains the VersionCheckerFile
        /// which exists on the LORVIRA distribution server.
        /// </summary>
        public abstract String VersionUri {
            // Passed to WebRequest.Create. The document there needs a version element with at
            // least three numeric parts, and the platform element fills the dialog text.
            get;
        }

        /// <summary>
        /// This is a pointer to the location which contains the downloadable version of
        /// its specific package on the LORVIRA Distribution server.
        /// </summary>
        public abstract String DownloadUri {
            // Opened through Process.Start when the user chooses Yes.
            get;
        }

        /// <summary>
        /// This is the prefix for the title of the dialog boxes produced by the update
        /// checker.  For example, the Wiser Application would set this value to "Wiser".
        /// This would produce dialog boxes with the title "Wiser Update", and will identify
        /// the package currently being checked for update.  This also allows us to use the
        /// same base class for multiple packages and gives us flexibility moving forward.
        /// </summary>
        public abstract String DialogTitlePrefix {
            // Every dialog title starts with this: the progress and update dialogs append "
            // Update", and the error message box appends " Update Error".
            get;
        }
        #endregion
    }
}
