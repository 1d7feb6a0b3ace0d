/*
 * Reports errors to the user in a Windows Forms message box. The two-argument ShowError logs the
 * exception as fatal and builds a message that points at the log file. It then tries to open that
 * file in a minimized Notepad and, only if Notepad started, adds instructions for sending the
 * file's contents as feedback. The single-string overload just shows the text, without logging.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.GuiLayer.Util {
    public class ErrorMessage {
		private static readonly ILog logger = WiserLogManager.GetLogger(typeof(ErrorMessage));

        public static void ShowError(Exception e) {
            // Uses the exception's own message as the dialog text.
            ShowError(e.Message, e);
        }

        const string MESSAGE_TITLE = "WISER Error";
        const string CRLF = "\r\n";
        
        public static void ShowError(string msg, Exception e)
        {
            logger.Fatal("Fatal Exception occured", e);
            // A non-null message is ended with two line breaks; a null message appends nothing,
            // leaving the message section empty.
            if (msg != null) msg += CRLF + CRLF;

            StringBuilder sb = new StringBuilder();
            sb.Append(CRLF).Append("ERROR MESSAGE:").Append(CRLF).Append(msg).Append(CRLF);

            //try to open the log file in notepad
            Process nprocess = new Process();
            
            sb.Append("Details of this error can be found in the file").Append(CRLF)
                .Append(WiserLogManager.LogFilename).Append(CRLF)
                .Append("Please include the contents of this file when sending feedback.");

			nprocess.StartInfo.FileName = "notepad";
            nprocess.StartInfo.Arguments = WiserLogManager.LogFilename;
            nprocess.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
            try
            {
                // A Win32Exception from Start, such as when notepad cannot be launched, is
                // swallowed so the dialog still appears, just without the convenience note.
                if (nprocess.Start())
                {
                    sb.Append(CRLF).Append(CRLF).Append("For convenience, the file has been opened in ")
                        .Append("a minimized notepad. Find it in your task bar, ")
                        .Append("and please copy its contents into the feedback ")
                        .Append("form on the WISER website: ")
                        .Append("http://feedback.example/feedback.html")
                        .Append(CRLF).Append(CRLF).Append("(The contents of this error dialog can also be ")
                        .Append("copied by pressing CTRL+C)");
                }
            }
            catch (Win32Exception)
            {
                //swallow exception.
            }
            
            // The splash form is passed as the owner of the message box.
            MessageBox.Show(SplashScreen.SplashForm, sb.ToString(), MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string errMsg) {
            MessageBox.Show(errMsg, MESSAGE_TITLE);
        }
	}
}
