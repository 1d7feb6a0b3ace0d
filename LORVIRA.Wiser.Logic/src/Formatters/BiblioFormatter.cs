/*
 * Turns Biblio records into HTML citation text and wraps them in collapsible widgets. formatBiblio
 * builds one citation string according to the record's resource type and calls FormatAuthors for
 * the author list. appendBiblio and appendBiblios then emit a dropdown button, a div holding the
 * formatted citation and a click event. All three carry the same group number, so the button, the
 * div class and the event match up. Markup and separators come from FormatResource, and the widget
 * is either appended bare or wrapped in a section div, depending on whether several bibliographies
 * are being laid out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static LORVIRA.Wiser.DataAccess.Util.UFLocale;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Formatters {
    public class BiblioFormatter {
        //if there are same number or greater number of biblios, then its minimized.
        private static int MINIMUM_NUMBER_TO_COLLAPSE_BIBLIOS = 3;
        /// <summary>
        /// CSS class of the div placed between a disclaimer and the citation that follows it.
        /// </summary>
        private static string ELEMENT_BIBLIO_SEP_CLASS = "elementBiblioSeperator";

        /// <summary>
        /// Generate the formatted biblio string
        /// </summary>
        /// <param name="bibliography"></param>
        /// <returns></returns>
        public static string formatBiblio( Biblio bibliography ) {
            StringBuilder str = new StringBuilder();
            if( bibliography == null ) {
                return string.Empty;
            }

            // The disclaimer is appended as it stands. Compentium records get no separator div
            // after it, and since the switch below has no Compentium case, their output is the
            // disclaimer alone.
            if( bibliography.Disclaimer != null ) {
                str.Append( bibliography.Disclaimer );
                if( bibliography.ResourceType != Biblio.BiblioType.Compentium ) {
                    HtmlFormatter.AppendDiv( str , string.Format( FormatResource.BiblioDisclaimerSep ) , BiblioFormatter.ELEMENT_BIBLIO_SEP_CLASS );
                }
            }

            //since the biblio can be from various types, this will format it according to the type.
            switch( bibliography.ResourceType ) {
                // Book order is authors, title, edition, publisher block, pages. Each part is
                // skipped when its field is null, and edition and pages are also skipped when
                // empty.
                case Biblio.BiblioType.Book:
                    if( bibliography.Authors != null && bibliography.Authors.Count > 0 ) {
                        str.Append( FormatAuthors( bibliography.Authors ) );
                        str.Append( string.Format( FormatResource.BiblioAuthorSuffix ) );
                    }

                    if( bibliography.Title != null ) {
                        str.Append( string.Format( FormatResource.BiblioTitleFormat , bibliography.Title ) );
                    }

                    if( bibliography.Edition != null && bibliography.Edition.Length > 0 ) {
                        str.Append( bibliography.Edition );
                        str.Append( string.Format( FormatResource.BiblioEditionSuffix ) );
                    }

                    // The block is written when any of location, name or year is set. With
                    // location L, name N and year Y it reads L, location separator, N, year
                    // separator, Y, publisher suffix. With only Y it reads Y and the suffix,
                    // because both separators need a name or a location before them.
                    if( bibliography.PublisherName != null ||
                        bibliography.PublisherLoc != null ||
                        bibliography.PublishYear != null ) {
                        if( bibliography.PublisherLoc != null ) {
                            str.Append( bibliography.PublisherLoc );
                        }
                        if( bibliography.PublisherName != null ||
                            bibliography.PublisherLoc != null ) {
                            str.Append( string.Format( FormatResource.BiblioPublisherLocSep ) );
                        }
                        if( bibliography.PublisherName != null ) {
                            str.Append( bibliography.PublisherName );
                        }
                        if( bibliography.PublisherName != null ||
                            bibliography.PublisherLoc != null ) {
                            if( bibliography.PublishYear != null ) {
                                str.Append( string.Format( FormatResource.BiblioPublishYearSep ) );
                            }
                        }
                        if( bibliography.PublishYear != null && bibliography.PublishYear.Length > 0 ) {
                            str.Append( bibliography.PublishYear );
                        }
                        str.Append( string.Format( FormatResource.BiblioPublisherSuffix ) );
                    }

                    if( bibliography.Pages != null && bibliography.Pages.Length > 0 ) {
                        str.Append( bibliography.Pages );
                        str.Append( string.Format( FormatResource.BiblioPagesSuffix ) );
                    }

                    break;
                // Web citations have no edition or pages. After authors, title, year and publisher
                // they always end with the access date and an external link whose text is the URL
                // itself.
                case Biblio.BiblioType.Html:
                    if( bibliography.Authors != null && bibliography.Authors.Count > 0 ) {
                        str.Append( FormatAuthors( bibliography.Authors ) );
                        str.Append( string.Format( FormatResource.BiblioAuthorSuffix ) );
                    }

                    if( bibliography.Title != null ) {
                        str.Append( string.Format( FormatResource.BiblioTitleFormat , bibliography.Title ) );
                    }

                    if( bibliography.PublishYear != null && bibliography.PublishYear.Length > 0 ) {
                        str.Append( bibliography.PublishYear );
                        str.Append( string.Format( FormatResource.BiblioHtmlPublishYearSuffix ) );
                    }

                    if( bibliography.PublisherName != null ) {
                        str.Append( bibliography.PublisherName );
                        str.Append( string.Format( FormatResource.BiblioPublisherSuffix ) );
                    }

                    str.Append( string.Format( FormatResource.BiblioDatePattern ,
                                               bibliography.DateLastAccessed ) );

                    str.Append( string.Format( FormatResource.BiblioUrlFormat ,
                                               HtmlFormatter.CreateExternalLink( bibliography.Url , string.Empty , bibliography.Url ) ) );

                    break;
                case Biblio.BiblioType.Preformatted:
                    if( bibliography.PreformattedText != null ) {
                        // Every http, https, ftp or file URL in the text becomes an external link
                        // wrapped in BiblioUrlFormat. The link markup is built once around the
                        // substitution token $0, and Regex.Replace puts each matched URL in place
                        // of $0. The last character class leaves out characters such as a period
                        // or comma, so punctuation that ends a sentence stays outside the link.
                        str.Append( System.Text.RegularExpressions.Regex.Replace( bibliography.PreformattedText , @"\b(https?|ftp|file)://[-a-zA-Z0-9+&@#/%?=~_|!:,.;]*[-a-zA-Z0-9+&@#/%=~_|]\b" , string.Format( FormatResource.BiblioUrlFormat , HtmlFormatter.CreateExternalLink( "$0" , string.Empty , "$0" ) ) ) );
                    }

                    // The ending checks below look at the trimmed raw text, not at the linked
                    // markup in the builder. Null text counts as empty.
                    string formattedText = bibliography.PreformattedText != null ? bibliography.PreformattedText.Trim() : string.Empty;
                    if( bibliography.PreformattedText != null && bibliography.Pages != null ) {
                        str.Append( " " );
                        if( !( formattedText.EndsWith( "." ) || formattedText.EndsWith( ":" ) ) ) {
                            // The space was just appended, so inserting at Length - 1 puts the
                            // period before it: text "Guide" with pages "12-14" becomes "Guide.
                            // 12-14.".
                            str.Insert( str.Length - 1 , "." );
                        }

                        str.Append( bibliography.Pages + "." );
                    }

                    // A period goes before the URL unless the raw text already ends with a period
                    // or a colon. A space and the link follow.
                    if( bibliography.Url != null ) {
                        if( !( formattedText.EndsWith( "." ) || formattedText.EndsWith( ":" ) ) ) {
                            str.Append( "." );
                        }
                        str.Append( " " + string.Format( FormatResource.BiblioUrlFormat , HtmlFormatter.CreateExternalLink( bibliography.Url , string.Empty , bibliography.Url ) ) );
                    }

                    // Checks the whole builder, disclaimer included, so a non-empty preformatted
                    // citation always ends with a period. An empty builder stays empty.
                    if( str.Length > 0 && str[ str.Length - 1 ] != '.' ) {
                        str.Append( "." );
                    }
                    break;
                // None adds nothing, leaving only the disclaimer if one was set.
                case Biblio.BiblioType.None:
                    break;
            }

            return str.ToString();
        } //end formatBiblio().

        /// <summary>
        /// Format the author list to have 'and' before the last author.
        /// </summary>
        /// <param name="authorList"></param>
        /// <returns></returns>
        public static string FormatAuthors( List<Biblio.BiblioAuthor> authorList ) {
            if( authorList == null || authorList.Count == 0 ) {
                return string.Empty;
            }

            StringBuilder str = new StringBuilder();

            int authorIndex = 0;
            foreach( Biblio.BiblioAuthor author in authorList ) {
                authorIndex++;
                // Separators appear only when there are two or more authors. Every author after
                // the first is preceded by the author separator, and the last one also by the
                // last-author separator. For authors A, B, C the result is A, sep, B, sep, last
                // sep, C. A single author gets no separator.
                if( authorList.Count > 1 ) {
                    if( authorIndex > 1 ) {
                        str.Append( string.Format( FormatResource.BiblioAuthorSep ) );
                    }

                    if( authorIndex == authorList.Count ) {
                        str.Append( string.Format( FormatResource.BiblioLastAuthorSep ) );
                    }
                }

                //put the last name before the first name for the 1st author.
                if( authorIndex == 1 ) {
                    // The first author is written last name first: Last, then the last-first
                    // separator with First, then the name separator with Middle.
                    if( author.Last != null ) {
                        str.Append( author.Last );
                    }

                    if( author.First != null ) {
                        str.Append( string.Format( FormatResource.BiblioLastFirstSep ) );
                        str.Append( author.First );
                    }

                    if( author.Middle != null ) {
                        str.Append( string.Format( FormatResource.BiblioNameSep ) );
                        str.Append( author.Middle );
                    }
                }
                else {
                    // Later authors are written in natural order: First, then Middle and Last,
                    // each preceded by the name separator.
                    if( author.First != null ) {
                        str.Append( author.First );
                    }

                    if( author.Middle != null ) {
                        str.Append( string.Format( FormatResource.BiblioNameSep ) );
                        str.Append( author.Middle );
                    }

                    if( author.Last != null ) {
                        str.Append( string.Format( FormatResource.BiblioNameSep ) );
                        str.Append( author.Last );
                    }
                }
            } //end foreach() author

            return str.ToString();
        } //end formatAuthors().

        /// <summary>
        /// wraps the biblio string in specific html to place in a collapsible div
        /// </summary>
        /// <param name="str"></param>
        /// <param name="divStr"></param>
        /// <param name="divClass"></param>
        private static void AppendBiblioDiv( StringBuilder str , string divStr , string divClass ) {
            //PREFIX
            StringBuilder tempStr = new StringBuilder();
            // The FormatResource.DivClass token in BiblioDivPrefix is replaced with the class
            // name, or with an empty string when the class is null. The content and DivSuffix
            // follow.
            tempStr.Append( FormatResource.BiblioDivPrefix.Replace( FormatResource.DivClass , divClass ?? string.Empty ) );
            tempStr.Append( divStr );
            tempStr.Append( FormatResource.DivSuffix );
            str.Append( tempStr.ToString() );
        } //end appendBiblioDiv().

        /// <summary>
        /// create the dropdown button that collapses / shows the bibliography.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="group">the group whose click event the button takes</param>
        /// <param name="name"></param>
        private static void appendBibliographyDropdownButton( StringBuilder str , int group , string name ) {
            // appendBiblio and appendBiblios pass the same group here, to the div class and to
            // appendBibliographyEvent, which ties the button to its div.
            str.Append( string.Format( FormatResource.BiblioButtonDiv , group , name ) );
        } //end appendBibliographyDropdownButton().

        /// <summary>
        /// create the click event for the dropdown button.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="group"></param>
        private static void appendBibliographyEvent( StringBuilder str , int group ) {
            // Formats CreateButtonEvent with the group. Callers append it after the button and the
            // div.
            str.Append( string.Format( FormatResource.CreateButtonEvent , group ) );
        } //end appendBibliographyEvent().

        /// <summary>
        /// adds the widget to the string and the associated biblio.  the collapsible button 
        /// displays the short title of the biblio, or its title if there is no short title.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="biblio"></param>
        /// <param name="optionalGroup"></param>
        /// <param name="multipleBibliographies"></param>
        public static void appendBiblio( StringBuilder str ,
                                        Biblio biblio ,
                                        int optionalGroup = 1 ,
                                        bool multipleBibliographies = true ) {
            StringBuilder elementStr = new StringBuilder();

            // biblio must not be null, because its titles are read here before formatBiblio's own
            // null check. The label is three spaces plus ShortTitle, or Title when ShortTitle is
            // null.
            appendBibliographyDropdownButton( elementStr , optionalGroup , "   " + ( biblio.ShortTitle != null ? biblio.ShortTitle : biblio.Title ) );

            // The div class is ElementBiblioClass with the group number appended; group 2 yields
            // that class name followed by 2.
            AppendBiblioDiv( elementStr ,
                             BiblioFormatter.formatBiblio( biblio ) ,
                             FormatResource.ElementBiblioClass + optionalGroup );

            appendBibliographyEvent( elementStr , optionalGroup );

            // With multipleBibliographies false, the button, div and event are wrapped in an
            // ElementSectionClass div. Otherwise they are appended bare.
            if( !multipleBibliographies ) {
                HtmlFormatter.AppendDiv( str ,
                                         elementStr.ToString() ,
                                         FormatResource.ElementSectionClass );
            }
            else {
                str.Append( elementStr );
            }
        } //end appendBiblio().

        /// <summary>
        /// adds the widget to the string and the associated list of biblios.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="biblios"></param>
        /// <param name="optionalGroup"></param>
        /// <param name="multipleBibliographies"></param>
        public static void appendBiblios( StringBuilder str ,
                                         List<Biblio> biblios ,
                                         int optionalGroup = 1 ,
                                         bool multipleBibliographies = true ) {
            StringBuilder elementStr = new StringBuilder();

            // The button label starts with two spaces, followed by either a count or the titles.
            StringBuilder fullBib = new StringBuilder( "  " );
            if( biblios.Count >= BiblioFormatter.MINIMUM_NUMBER_TO_COLLAPSE_BIBLIOS ) {

                fullBib.Append( string.Format( FormatResource.MultipleBibliosShortened , biblios.Count ) );
            }
            else  {
                // Each title is ShortTitle, or Title when that is null. Later titles are compared
                // only with the first one and are skipped when equal: two records titled A and A
                // give "  A", and A and B give "  A, B". An empty list leaves the label as just
                // the two spaces.
                string lastTitle = null;
                foreach( Biblio bib in biblios ) {
                    string fixedTitle = bib.ShortTitle != null ? bib.ShortTitle : bib.Title;
                    if( lastTitle == null ) {
                        lastTitle = fixedTitle;
                        fullBib.Append( lastTitle );
                    }
                    else {
                        if( fixedTitle != lastTitle ) {
                            fullBib.Append( ", " + fixedTitle );
                        }
                    }
                }
            }

            appendBibliographyDropdownButton( elementStr , optionalGroup , fullBib.ToString() );

            StringBuilder formattedBib = new StringBuilder();
            // One record is shown as plain text after two spaces. Zero or several go into an
            // ordered list with one ListItem each, so an empty list yields an empty ordered list.
            if( biblios.Count == 1 ) {
                formattedBib.Append( "  " + BiblioFormatter.formatBiblio( biblios[ 0 ] ) );
            }
            else {
                formattedBib.Append( FormatResource.OrderedListOpen );
                foreach( var bib in biblios ) {
                    formattedBib.Append( string.Format( FormatResource.ListItem , BiblioFormatter.formatBiblio( bib ) ) );
                }

                formattedBib.Append( FormatResource.OrderedListClose );
            }

            AppendBiblioDiv( elementStr ,
                             formattedBib.ToString() ,
                             FormatResource.ElementBiblioClass + optionalGroup );

            appendBibliographyEvent( elementStr , optionalGroup );

            if( !multipleBibliographies ) {
                HtmlFormatter.AppendDiv( str ,
                                         elementStr.ToString() ,
                                         FormatResource.ElementSectionClass );
            }
            else {
                str.Append( elementStr );
            }
        } //end appendBiblios().
    } //end class BiblioFormatter.
}
