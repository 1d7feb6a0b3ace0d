using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Providers
{
    /// <summary>
    /// The content an element provider returns: the HTML and the images it refers to.
    /// </summary>
    public interface ProviderContent
    {
        string Html { get; set; }
        List<HtmlImage> ImageList { get; }
    }
}
