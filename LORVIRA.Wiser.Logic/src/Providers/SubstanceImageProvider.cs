/*
 * Supplies the image section of a substance page. GetContent renders the thumbnail browser for the
 * substance's images. handleContentEvent answers clicks on wiser links: the thumbnail event shows
 * one image at full size, and any other event returns to the browser.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.Logic.Providers
{
    public class SubstanceImageProvider : SimpleProvider
    {
        private SubstanceImageDAO mSubstanceImageDAO = new SubstanceImageDAO();
        private UnitsOfMeasure mDistanceUnits;

        public override ProviderContent GetContent(Substance substance, int elementCatId)
        {
            return GetContent(substance, elementCatId, false);
        }

        public ProviderContent GetContent(Substance substance, int elementCatId, bool forcePda)
        {
            List<SubstanceImage> imageList = substance.ImageList;
            List<HtmlImage> htmlImageList = new List<HtmlImage>();
            
            foreach (SubstanceImage si in imageList)
            {
                // Each image goes into the content's image list as a SubstanceThumbImage,
                // alongside the browser HTML.
                htmlImageList.Add(new SubstanceThumbImage(si));
            }

            return new SimpleContent(SubstanceImageFormatter.FormatThumbnailBrowser(imageList), htmlImageList);
        }

        public ProviderContent handleContentEvent(Substance substance, int elementCatId, bool forcePda, string evtName, IDictionary<string, string> evtArgs)
        {
            ProviderContent pc = null;

            if (evtName.Equals(SubstanceImageFormatter.VIEW_THUMB_EVT))
            {
                // The image is built from the id in the link arguments, not looked up in
                // substance.ImageList. A missing "image" key throws KeyNotFoundException, and a
                // non-numeric value throws FormatException.
                SubstanceImage si = new SubstanceImage(int.Parse(evtArgs[SubstanceImageFormatter.VIEW_THUMB_IMG_ARG]));
                List<HtmlImage> imgList = new List<HtmlImage>();
              
                imgList.Add(si);

                StringBuilder img = SubstanceImageFormatter.FormatFullImage(si);
                
                if (si.Bibliography != null)
                {
                    // The bibliography goes after the second back link, so it ends the page.
                    HtmlFormatter.AppendDiv(img, DefaultElementProvider.FormatBiblio(si.Bibliography), "elementBiblio");
                }

                pc = new SimpleContent(img.ToString(), imgList);
            }
            else
            {
                pc = GetContent(substance, elementCatId, forcePda);
            }

            return pc;
        }
        
        public UnitsOfMeasure DistanceUnits
        {
            get { return mDistanceUnits; }
            set { mDistanceUnits = value; }
        }

    }
}
