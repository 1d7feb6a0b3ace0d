/*
 * Produces the title line and the header HTML for a printed substance page. Caller-supplied values
 * such as the name, alias and ID numbers go through HttpUtility.HtmlAttributeEncode before they
 * are appended. FormatResource labels, the spacers and the branding text are inserted unchanged as
 * markup.
 */
using System;
using System.Text;
using System.Web;

namespace LORVIRA.Wiser.Logic.Formatters {

    public class PrintFormatter
    {
    #region Members
	   public const string CSS_CLASS = "printHtml";
	   public const string CSS_HEADER_CLASS = "printHeader";
	   public const string CSS_TITLE_CLASS = "printTitle";



	   public const string CSS_SUBSTANCE_CLASS = "printSubstance";
	   public const string CSS_ID_LABEL_CLASS               = "printIdLabel";
	   public const string CSS_GROUP_TITLE_CLASS = "printGroupTitle";
	   public const string CSS_ELEMENT_TITLE_CLASS = "printElementTitle";
	   public const string CSS_ELEMENT_INFO_CLASS = "printInfo";

	   public const string INFO_SPACER = "&nbsp;&nbsp;";

       /// <summary>
       /// Separates the parts of the title line with a bar padded by two non-breaking spaces on
       /// each side.
       /// </summary>
       private static readonly string TITLE_INFO_SPACER = "&nbsp;&nbsp;|&nbsp;&nbsp;";
       private const  string WISER_BRANDING             = "Printed by WISER";
    #endregion

	   public static string FormatTitle( String substanceName , string cas )
	   {
		   var str = new StringBuilder();

           // Without a CAS number the title is the name, a bar and the branding. With one, the CAS
           // label, a space, the number and another bar come first.
           if( cas != null && cas.Length > 0 ) {
		       str.Append( FormatResource.PrintCasIdLabel );
		       str.Append( "&nbsp;" );
		       str.Append( HttpUtility.HtmlAttributeEncode( cas ) );
                str.Append(TITLE_INFO_SPACER);
           }

           str.Append(HttpUtility.HtmlAttributeEncode(substanceName));
           str.Append(TITLE_INFO_SPACER);
           str.Append(WISER_BRANDING);

           // The name and CAS number are encoded as they are appended; the non-breaking-space
           // entities are kept as they stand.
           return str.ToString();
	   }

	   public static String FormatHeader( String substanceName ,
										 String alias ,
										 String cas ,
										 String unna ,
										 String stcc )
	   {
		   var tempStr = new StringBuilder();
		   var formatStr = new StringBuilder();

		   // The title div holds the name span and, when an alias is given, the alias between
		   // PrintAliasPrefix and PrintAliasSuffix.
		   HtmlFormatter.AppendSpan( tempStr ,
								    HttpUtility.HtmlAttributeEncode( substanceName ) ,
								    CSS_SUBSTANCE_CLASS );

           if( alias != null && alias.Length > 0 )
		   {
			   tempStr.Append( INFO_SPACER );
			   tempStr.Append( FormatResource.PrintAliasPrefix );
			   tempStr.Append( HttpUtility.HtmlAttributeEncode( alias ) );
			   tempStr.Append( FormatResource.PrintAliasSuffix );
		   }

		   HtmlFormatter.AppendDiv( formatStr ,
								    tempStr.ToString() ,
								    CSS_TITLE_CLASS );

		   // ID fields follow the title div as label spans plus encoded values. They appear in the
		   // order CAS, STCC, UNNA whatever the parameter order, and null or empty ones are left
		   // out. INFO_SPACER follows CAS and STCC but not UNNA.
		   if( cas != null && cas.Length > 0 )
		   {
			   HtmlFormatter.AppendSpan( formatStr ,
										FormatResource.PrintCasIdLabel ,
										CSS_ID_LABEL_CLASS );
               formatStr.Append("&nbsp;");
               formatStr.Append(HttpUtility.HtmlAttributeEncode(cas));
			   formatStr.Append( INFO_SPACER );
		   }

           if(stcc != null && stcc.Length > 0)
		   {
			   HtmlFormatter.AppendSpan( formatStr ,
										FormatResource.PrintStccIdLabel,
										CSS_ID_LABEL_CLASS );
               formatStr.Append("&nbsp;");
               formatStr.Append( HttpUtility.HtmlAttributeEncode( stcc ) );
			   formatStr.Append( INFO_SPACER );
		   }
           if(unna != null && unna.Length > 0)
		   {
			   HtmlFormatter.AppendSpan( formatStr ,
										FormatResource.PrintUnnaIdLabel,
										CSS_ID_LABEL_CLASS );
               formatStr.Append("&nbsp;");
               formatStr.Append(HttpUtility.HtmlAttributeEncode(unna));
           }

		   return formatStr.ToString();
	   }
    }
}
