using System;
using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.Logic.Formatters
{
    /// <summary>
    /// Wrapper for Html Snippets to produce a whole html page.
    /// </summary>
    public class HtmlFormatter
    {
        public const string SPACE = "&nbsp;";
        
        public const char URL_PARAM_SEP_TOKEN = '?';
        public const string PATH_SEPARATOR = "/";
        public const char PARAM_SEP_TOKEN = '&';
        public const char PARAM_VALUE_SEP_TOKEN = '=';
        public const string WISER_PROTOCOL = "wiser";
        public const string WISER_PROTOCOL_WITH_SEP = WISER_PROTOCOL + "://";

        public const string SUBSTANCE_HOST = "dataElement";
        public const string SUBSTANCE_ID_PARAM = "substanceId";
        public const string SUBSTANCE_EL_CAT_ID_PARAM = "catId";

        public const string REFERENCE_HOST = "referenceDoc";
        public const string REF_FILE_NAME_PARAM = "fileName";

        public const string REFERENCE_HOST_OLD = "dbLookup";
        public const string REF_FILE_NAME_PARAM_OLD = "file";

        public const string TOOL_HOST = "tool";
        public const string TOOL_ID_PARAM = "toolId";

        public const string MAP_HOST = "map";
 
        public static readonly string FILE_URL_PREFIX = FormatResource.FileUrlPrefix;

        /// <summary>
        /// Shared page template, built once by the static constructor. FormatSnippet copies it on
        /// each call and never changes it, so every page starts from the same text.
        /// </summary>
        private static string sHtml;
        
        static HtmlFormatter()
        {
            // The stylesheet placeholder becomes an absolute file URL: the file prefix plus the
            // resource's relative CSS location, joined to the program path by ApplicationPath.
            string cssPath = FormatResource.FileUrlPrefix + ApplicationPath.AppendFileName(FormatResource.RelativeCssLocation);
            sHtml = FormatResource.StandardHtml.Replace(FormatResource.HtmlCssLocation, cssPath);

            StringBuilder sb = new StringBuilder();
            // Reading VersionInfo here runs its static constructor, which queries the database
            // version. The footer then reads "Printed by", the product name, the version string in
            // parentheses, a line break and the company name.
            sb.Append("Printed by ").Append(VersionInfo.ProductName).Append(" (").Append(VersionInfo.VersionString()).Append(")<br />").Append(VersionInfo.CompanyName);
            sHtml = sHtml.Replace(FormatResource.FooterText, sb.ToString());
        }

        public static string FormatSnippet(string htmlSnippet)
        {
            return FormatSnippet(null, htmlSnippet, null);
        }

        public static string FormatSnippet(string htmlSnippet, string bodyClass)
        {
            return FormatSnippet(null, htmlSnippet, bodyClass);
        }

        /// <summary>
        /// Each placeholder is replaced only when its argument is non-null, so a null leaves the
        /// template's placeholder text in the page. Replace acts on every occurrence, so a
        /// placeholder used twice in the template is filled in both places.
        /// </summary>
        public static string FormatSnippet(string title, string htmlSnippet, string bodyClass)
        {
            StringBuilder html = new StringBuilder(sHtml);

            if (title != null)
            {
                html.Replace(FormatResource.HtmlTitle, title);
            }

            if (bodyClass != null)
            {
                html.Replace(FormatResource.BodyCssClass, bodyClass);
            }

            if (htmlSnippet != null)
            {
                html.Replace(FormatResource.HtmlBody, htmlSnippet);
            }

            return html.ToString();
        }

        /// <summary>
        /// The same page with a base element on the program folder, so relative image links
        /// resolve in a page shown from a string.
        /// </summary>
        public static string FormatSnippetWithAppBase(string title, string htmlSnippet, string bodyClass)
        {
            // The base element points at the program folder as a file URL with a trailing slash.
            // Relative URLs need that slash so the last folder is kept rather than dropped.
            string appBase = "<base href=\"" + FILE_URL_PREFIX + ApplicationPath.FullAppPath + "/\" />";
            // Only literal "<head>" tags are matched, so a head tag with attributes gets no base
            // element, and every match gets one.
            return FormatSnippet(title, htmlSnippet, bodyClass).Replace("<head>", "<head>" + appBase);
        }

        /// <summary>
        /// Wraps what the builder already holds: the opening div goes in at index 0 and the closing
        /// tag at the end, so the builder is changed in place. A null class gives an empty class
        /// value.
        /// </summary>
        public static void WrapDiv(StringBuilder str, string divClass)
        {
            StringBuilder div = new StringBuilder(FormatResource.DivPrefix);
            div.Replace(FormatResource.DivClass, divClass != null ? divClass : string.Empty);
            str.Insert(0, div.ToString());
            str.Append(FormatResource.DivSuffix);
        }

        /// <summary>
        /// Gives the same result as the builder overload but builds it into a new string, leaving
        /// the input unchanged.
        /// </summary>
        public static string WrapDiv(string str, string divClass)
        {
            StringBuilder div = new StringBuilder(FormatResource.DivPrefix);
            div.Replace(FormatResource.DivClass, divClass != null ? divClass : string.Empty);
            div.Append(str).Append(FormatResource.DivSuffix);
            return div.ToString();
        }

        /// <summary>
        /// Unlike WrapDiv, this adds a new div after the existing content. divStr goes in
        /// unchanged, so it may carry markup such as links or img tags.
        /// </summary>
        public static void AppendDiv(StringBuilder str, string divStr, string divClass)
        {
            string div = FormatResource.DivPrefix.Replace(FormatResource.DivClass, divClass != null ? divClass : string.Empty);
            str.Append(div).Append(divStr).Append(FormatResource.DivSuffix);
        }

        /// <summary>
        /// Span counterpart of AppendDiv, with the same null-class rule.
        /// </summary>
        public static void AppendSpan(StringBuilder str, string spanStr, string spanClass)
        {
            string span = FormatResource.SpanPrefix.Replace(FormatResource.SpanClass, spanClass != null ? spanClass : string.Empty);
            str.Append(span).Append(spanStr).Append(FormatResource.SpanSuffix);
        }

        /// <summary>
        /// Method to create a link following standard link markup options and returning the link
        /// as a string
        /// </summary>
        public static string CreateLink(string url, string linkClass, string linkText)
        {
            // Fills the standard link template's URL, class and text placeholders. A null value
            // removes its placeholder, since StringBuilder.Replace treats null as empty.
            StringBuilder link = new StringBuilder(FormatResource.StandardLink);
            link.Replace(FormatResource.LinkUrl, url);
            link.Replace(FormatResource.LinkClass, linkClass);
            link.Replace(FormatResource.LinkText, linkText);
           
            return link.ToString();
        }

        public static string CreateExternalLink(string url, string linkClass, string linkText)
        {
            // Fills the placeholders the same way as CreateLink but starts from the external-link
            // template, so the two differ only in what those templates hold.
            StringBuilder link = new StringBuilder(FormatResource.ExternalLink);
            link.Replace(FormatResource.LinkUrl, url);
            link.Replace(FormatResource.LinkClass, linkClass);
            link.Replace(FormatResource.LinkText, linkText);

            return link.ToString();
        }

  
        /// <summary>
        /// url is a wiser target without the scheme, such as "map" or "tool?toolId=3". The scheme
        /// prefix is added here before the standard link template is filled.
        /// </summary>
        public static string CreateWiserLink(string url, string linkClass, string linkText)
        {
            StringBuilder link = new StringBuilder(FormatResource.StandardLink);
            link.Replace(FormatResource.LinkUrl, WISER_PROTOCOL_WITH_SEP + url);
            link.Replace(FormatResource.LinkClass, linkClass);
            link.Replace(FormatResource.LinkText, linkText);

            return link.ToString();
        }

        public static string CreateWiserLink(string name, string paramName, string paramValue, string linkClass, string linkText)
        {
            StringBuilder eventArgs = new StringBuilder(name);

            if (paramName != null && paramValue != null)
            {
                eventArgs.Append(URL_PARAM_SEP_TOKEN);
                eventArgs.Append(paramName);
                eventArgs.Append(PARAM_VALUE_SEP_TOKEN);
                eventArgs.Append(paramValue);
            }

            return CreateWiserLink(eventArgs.ToString(), linkClass, linkText);
        }

        public static string CreateWiserLink(string name, IDictionary<string, string> parameters, string linkClass, string linkText)
        {
            StringBuilder eventArgs = new StringBuilder(name);

            // An empty or null dictionary adds no '?'. Pairs come in the dictionary's enumeration
            // order, with '&' before every pair but the first, so {a=1, b=2} after "tool" gives
            // "tool?a=1&b=2".
            if (parameters != null && parameters.Count > 0) {
                eventArgs.Append(URL_PARAM_SEP_TOKEN);
                int i = 0;
                
                foreach (KeyValuePair<string, string> kvPair in parameters)
                {
                    if (i > 0)
                    {
                        eventArgs.Append(PARAM_SEP_TOKEN);
                    }

                    eventArgs.Append(kvPair.Key);
                    eventArgs.Append(PARAM_VALUE_SEP_TOKEN);
                    eventArgs.Append(kvPair.Value);
                    ++i;
                }
            }

            return CreateWiserLink(eventArgs.ToString(), linkClass, linkText);
        }

        public static string CreateWiserLink(string name, string linkText)
        {
            return CreateWiserLink(name, null, string.Empty, linkText);
        }

        /// <summary>
        /// A link to the data element of the given category of the current substance.
        /// </summary>
        public static string CreateWiserLink(int elementCategoryId, string linkText)
        {
            return CreateWiserLink(SUBSTANCE_HOST, SUBSTANCE_EL_CAT_ID_PARAM, elementCategoryId.ToString(), string.Empty, linkText);
        }

        /// <summary>
        /// A link to the anchor of the given name on the same page.
        /// </summary>
        public static string CreateAnchorLink(string anchorName, string linkText)
        {
            // The target is "#" plus the name, so "top" gives "#top", with an empty class.
            return CreateLink("#" + anchorName, string.Empty, linkText);
        }

        /// <summary>
        /// A link that opens in the named frame or window.
        /// </summary>
        public static string CreateInternalLink(string url, string linkClass, string linkText, string target)
        {
            // Built directly rather than from a resource template so it can carry the target
            // attribute. Every value is inserted as given.
            StringBuilder link = new StringBuilder("<a href=\"").Append(url).Append("\" class=\"").Append(linkClass);
            link.Append("\" target=\"").Append(target).Append("\">").Append(linkText).Append("</a>");
            return link.ToString();
        }

        public static Dictionary<string, string> ParseWiserLinkEventArgs(string eventArguments)
        {
            // Splits on '&' only, so the text should be the part after '?'; a leading "name?"
            // would stay in the first key. For example, "a=1&b=2" gives {a: "1", b: "2"}.
            string[] namevalue = eventArguments.Split(PARAM_SEP_TOKEN);
            string[] split = null;
            Dictionary<string, string> args = new Dictionary<string, string>();

            foreach (string val in namevalue)
            {
                // A pair without '=' makes split[1] throw, a repeated key makes Add throw, and any
                // text after a second '=' is dropped.
                split = val.Split(PARAM_VALUE_SEP_TOKEN);
                args.Add(split[0], split[1]);
            }

            return args;
        }

        /// <summary>
        /// Create an img tag with the given file name and alt text, and optional class
        /// </summary>
        public static string CreateImage(string fileName, string imgClass, string imgAltText)
        {
            // Passing -1 for both sizes leaves out the height and width attributes.
            return CreateImage(fileName, imgClass, imgAltText, -1, -1);
        }

        /// <summary>
        /// Create an img tag with the given file name and alt text, and optional class
        /// </summary>
        public static string CreateImage(string fileName, string imgClass, string imgAltText, int width, int height)
        {
            StringBuilder img = new StringBuilder(FormatResource.Img);
            img.Replace(FormatResource.ImgFileName, fileName);
            img.Replace(FormatResource.ImgClass, imgClass);
            img.Replace(FormatResource.ImgAlt, imgAltText);

            // A negative size gives no attribute text, so the image keeps its own size in that
            // dimension; zero is still written.
            string h = height >= 0 ? FormatResource.HeightText.Replace(FormatResource.Height, height.ToString()) : string.Empty;
            string w = width >= 0 ? FormatResource.WidthText.Replace(FormatResource.Width, width.ToString()) : string.Empty;

            img.Replace(FormatResource.ImgHeight, h);
            img.Replace(FormatResource.ImgWidth, w);

            return img.ToString();
        }

        public static string ReplaceImagePath(string html, string path)
        {
            // Puts path right after every occurrence of the resource's image-source start, so each
            // src becomes path plus its file name. Path must carry its own trailing separator
            // where one is needed.
            return html.Replace(FormatResource.ImgSrcTagStart, FormatResource.ImgSrcTagStart + path);
        }

    }
}
