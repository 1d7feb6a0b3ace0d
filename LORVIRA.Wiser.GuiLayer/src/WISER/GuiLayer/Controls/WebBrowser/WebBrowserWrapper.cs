using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.GuiLayer.Controls.WebBrowser
{
    /// <summary>
    /// A web browser that shows an HTML snippet with its images. Every link clicked goes to
    /// onWebBrowserEventHandler first (the program's own links, wiser://name?arg=value&amp;...,
    /// by name and arguments); a link it handles is not followed.
    /// </summary>
    public class WebBrowserWrapper : UserControl
    {
        private System.Windows.Forms.WebBrowser mBrowser = new System.Windows.Forms.WebBrowser();
        private string mFolder;

        public event WebBrowserEventHandler onWebBrowserEventHandler;

        public WebBrowserWrapper()
        {
            mBrowser.Dock = DockStyle.Fill;
            mBrowser.Navigating += mBrowser_Navigating;
            Controls.Add(mBrowser);
        }

        /// <summary>
        /// The protocol (without "://") of the program's own links; the WISER protocol unless set.
        /// </summary>
        public string ProtocolPrefix { get; set; } = HtmlFormatter.WISER_PROTOCOL;

        public void SetHtmlSnippet(string title, string html, string cssClass)
        {
            SetHtmlSnippet(title, html, cssClass, null);
        }

        /// <summary>
        /// Shows the snippet inside a div of the given class; the images are written beside it so
        /// that the snippet's img tags find them by file name.
        /// </summary>
        public void SetHtmlSnippet(string title, string html, string cssClass, List<HtmlImage> images)
        {
            if (mFolder == null)
            {
                mFolder = Path.Combine(Path.GetTempPath(), "wiser-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(mFolder);
            }
            if (images != null)
                foreach (HtmlImage image in images)
                    File.WriteAllBytes(Path.Combine(mFolder, image.ImageFileName), image.Image);

            string page = Path.Combine(mFolder, "page.htm");
            File.WriteAllText(page, "<html><head><meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\"/><title>" +
                title + "</title></head><body><div class=\"" + cssClass + "\">" + html + "</div></body></html>");
            mBrowser.Navigate(new Uri(page));
        }

        public void Copy()
        {
            if (mBrowser.Document != null) mBrowser.Document.ExecCommand("Copy", false, null);
        }

        public void SelectAll()
        {
            if (mBrowser.Document != null) mBrowser.Document.ExecCommand("SelectAll", false, null);
        }

        public void Print()
        {
            mBrowser.ShowPrintDialog();
        }

        /// <summary>
        /// Opens the browser's own find box.
        /// </summary>
        public void Find()
        {
            mBrowser.Focus();
            SendKeys.Send("^f");
        }

        private void mBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // the snippet's own page
            if (e.Url.IsFile && mFolder != null && e.Url.LocalPath.StartsWith(mFolder)) return;

            string url = e.Url.OriginalString;
            WebBrowserEventArgs args;
            if (url.StartsWith(ProtocolPrefix + "://", StringComparison.OrdinalIgnoreCase))
            {
                string link = Uri.UnescapeDataString(url.Substring(ProtocolPrefix.Length + 3)).TrimEnd('/');
                int argsAt = link.IndexOf(HtmlFormatter.URL_PARAM_SEP_TOKEN);
                args = argsAt < 0 ?
                    new WebBrowserEventArgs(ProtocolPrefix, link) :
                    new WebBrowserEventArgs(ProtocolPrefix, link.Substring(0, argsAt), link.Substring(argsAt + 1));
            }
            else
            {
                args = new WebBrowserEventArgs(e.Url.Scheme, url);
            }

            // a handled link is not followed
            if (onWebBrowserEventHandler != null && onWebBrowserEventHandler(this, args)) e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mFolder != null && Directory.Exists(mFolder))
            {
                try { Directory.Delete(mFolder, true); }
                catch (IOException) { }
            }
            base.Dispose(disposing);
        }
    }
}
