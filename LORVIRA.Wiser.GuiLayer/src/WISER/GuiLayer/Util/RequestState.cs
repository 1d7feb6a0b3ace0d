namespace LORVIRA.Wiser.GuiLayer.Util {
    using System;
    using System.Net;

    /// <summary>
    /// Carries an asynchronous HTTP request, its response and a caller object between the begin and
    /// end callbacks.
    /// </summary>
    public class RequestState {
        // This class stores the State of the request.
        public HttpWebRequest request;

        public HttpWebResponse response;

        public Object thisObject;

        public RequestState() {
            request = null;
            thisObject = null;
        }
    }
}
