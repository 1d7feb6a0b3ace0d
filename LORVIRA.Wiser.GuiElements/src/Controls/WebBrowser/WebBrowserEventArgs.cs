/*
 * Carries a browser event's protocol, name and optional arguments to handlers. Each richer
 * constructor first runs the two-argument one; the string form parses its text through
 * HtmlFormatter.ParseWiserLinkEventArgs, while the dictionary form keeps the caller's map.
 */
using System;
using System.Collections.Generic;

using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.GuiElements.Controls.WebBrowser
{
    public class WebBrowserEventArgs : EventArgs
    {
        #region Member Data
        /// <summary>
        /// Stays null when only the two-argument constructor runs. The dictionary constructor
        /// stores the caller's own instance, so later changes to that map show through Arguments.
        /// </summary>
        private IDictionary<String, String> mArguments;
        private String mProtocol = String.Empty;
        private String mName = String.Empty;
        #endregion

        public WebBrowserEventArgs(String eventProtocol, String eventName)
        {
            mProtocol = eventProtocol;
            mName = eventName;
        }

        public WebBrowserEventArgs(String eventProtocol, String eventName, String eventArguments)
            :this(eventProtocol, eventName)
        {
            mArguments = HtmlFormatter.ParseWiserLinkEventArgs(eventArguments);
        }

        public WebBrowserEventArgs(String eventProtocol, String eventName, IDictionary<String, String> eventArguments)
            : this(eventProtocol, eventName)
        {
            mArguments = eventArguments;
        }

        #region Properties
        public String Protocol
        {
            get
            {   return mProtocol; }
        }

        public String Name
        {
            get
            {   return mName; }
        }

        public IDictionary<String, String> Arguments
        {
            get
            {   return mArguments; }
        }
        #endregion
    }
}
