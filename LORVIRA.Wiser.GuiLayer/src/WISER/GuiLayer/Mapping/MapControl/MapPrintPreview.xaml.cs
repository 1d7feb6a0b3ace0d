/*
 * Shows a print preview window in which an embedded browser loads a bundled HTML page and draws
 * the protective zone of a spill on a map, under a header describing the substance and the spill.
 * Callers set the substance, the printed identifiers, the pending zone and the map control, then
 * call ShowPrintPreview, which refuses to open when no zone or location is set. The constructor
 * gives the page a scripting object and loads it. OnMapLoaded starts a timer whose tick, once a
 * zone is present, stops the timer, builds the header HTML and calls the page's scripts to place
 * text and draw the shape. cmdPrint_Click sends the browser visual to the chosen printer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiLayer;
using LORVIRA.Wiser.Common.Util;
using System.IO;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.DataAccess.DAO;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace LORVIRA.Wiser.GuiLayer.Mapping.MapControl
{
    /// <summary>
    /// Interaction logic for MapPrintPreview.xaml
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public partial class MapPrintPreview : Window, ISubstancePrintPreview
    {
        #region Fields

        /// <summary>
        /// This is a pack-relative resource path. The page it names must define the AddMyText and
        /// PrintLatLonDrawShape scripts invoked below.
        /// </summary>
        private const string PRINT_HTML_URI = "/Wiser.GuiLayer;component/Mapping/MapControl/VEMapPrint.htm";

        /// <summary>
        /// Must be set, with a Location, before ShowPrintPreview. CreateMapOverlayInfo does nothing
        /// until it is non-null.
        /// </summary>
        private Logic.ErgProtectiveZone pendingProtectiveZone;
        private SubstanceMap mapControl;
        private Substance printSubstance;
        private string printedAlias;
        private string printedCas;
        private string printedUnna;
        private string printedStcc;

        #endregion

        #region Constructors

        public MapPrintPreview()
        {
            InitializeComponent();

            PrintExternalHelper printExternalHelperObj = new PrintExternalHelper( this );
            // Exposes the helper to the page's script as window.external.
            printBrowser.ObjectForScripting = printExternalHelperObj;

            Stream htmlFile = Application.GetResourceStream( new Uri( PRINT_HTML_URI, UriKind.Relative ) ).Stream;
            printBrowser.NavigateToStream( htmlFile );
        }

        #endregion

        #region Properties


        public Substance PrintSubstance
        {
            get { return printSubstance; }
            set { printSubstance = value; }
        }

        public string PrintedAlias
        {
            get { return printedAlias; }
            set { printedAlias = value; }
        }

        public string PrintedCas
        {
            get { return printedCas; }
            set { printedCas = value; }
        }

        public string PrintedUnna
        {
            get { return printedUnna; }
            set { printedUnna = value; }
        }

        public string PrintedStcc
        {
            get { return printedStcc; }
            set { printedStcc = value; }
        }

        public Logic.ErgProtectiveZone PendingProtectiveZone
        {
            get { return pendingProtectiveZone; }
            set { pendingProtectiveZone = value; }
        }

        public SubstanceMap MapControl
        {
            get { return mapControl; }
            set { mapControl = value; }
        }
        #endregion

        #region Methods

        public void ShowPrintPreview()
        {
            // These checks guard CreateMapOverlayInfo, which reads Location without testing it for
            // null.
            if ((PendingProtectiveZone == null) ||
                (PendingProtectiveZone.Location == null))
            {
                MessageBox.Show( "Please enter a spill location.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand );
                return;
            }

            // The dialog is modal, so this call returns only after the preview is closed.
            this.ShowDialog();
        }

        private void cmdPrint_Click( object sender, RoutedEventArgs e )
        {
            PrintDialog dialog = new PrintDialog();
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, and GetValueOrDefault is true only for an
            // explicit true, so cancelling or closing the print dialog skips printing.
            if ( ( result.GetValueOrDefault() ) && (result.HasValue) )
            {
                // The browser is measured to the printer's printable area before PrintVisual
                // renders it.
                var size = new System.Windows.Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight);
                printBrowser.Measure( size );
                dialog.PrintVisual( printBrowser as Visual, "WISER maps" );
            }

        }

        public void OnMapLoaded()
        {
            // Polls every 0.3 seconds. Each tick does nothing until pendingProtectiveZone is set,
            // and the first tick that finds it stops the timer, so each call draws the overlay at
            // most once.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(0.3);
            timer.Tick += new EventHandler(CreateMapOverlayInfo);
            timer.Start();
        }

        public void CreateMapOverlayInfo(Object sender, EventArgs myEvents)
        {
            if (pendingProtectiveZone != null)
            {          
                // The sender must be a DispatcherTimer, as set up in OnMapLoaded; any other sender
                // makes the cast throw.
                DispatcherTimer timer = (DispatcherTimer)sender;
                // The timer is stopped before the design-mode check, so it stops firing in that
                // case too.
                timer.Stop();

                if ( GuiUtil.IsDesignMode(null))
                {
                    return;
                }

                // The setting is tried first as a colour name. If it is not a known name, it is
                // parsed as a hexadecimal ARGB integer: for example, "FF0000FF" gives A=255, R=0,
                // G=0, B=255. Int32.Parse throws if the text is neither. Only R, G and B are
                // passed to the page, since transparency comes from its own setting.
                System.Drawing.Color polyFillColor = System.Drawing.Color.FromName( GuiData.State.MapOverlayFillColor );
                if ( ! polyFillColor.IsKnownColor )
                {
                    polyFillColor = System.Drawing.Color.FromArgb( Int32.Parse( GuiData.State.MapOverlayFillColor, System.Globalization.NumberStyles.HexNumber ) );
                }
                System.Drawing.Color polyLineColor = System.Drawing.Color.FromName( GuiData.State.MapOverlayLineColor );
                if ( ! polyLineColor.IsKnownColor )
                {
                    polyLineColor = System.Drawing.Color.FromArgb( Int32.Parse( GuiData.State.MapOverlayLineColor, System.Globalization.NumberStyles.HexNumber ) );
                }
                // decimal.Parse uses the current culture, so how a value such as "0.5" is read
                // depends on the decimal separator.
                decimal fillTransparency = decimal.Parse( GuiData.State.MapOverlayFillTransparency );
                decimal lineTransparency = decimal.Parse( GuiData.State.MapOverlayLineTransparency );       

                StringBuilder substanceHdgHtml = new StringBuilder();
                substanceHdgHtml.Append( PrintFormatter.FormatHeader( printSubstance.Name,
                                                       printedAlias,
                                                       printedCas,
                                                       printedUnna,
                                                       printedStcc ) );

                String address;
                // UseAddress selects the entered address. Otherwise the coordinates are joined
                // with a comma: for example, latitude 40.1 and longitude -75.2 give "40.1,-75.2".
                if ( pendingProtectiveZone.Location.UseAddress )
                {
                    address = pendingProtectiveZone.Location.Address;
                }
                else
                {
                    address = pendingProtectiveZone.Location.Latitude + "," + pendingProtectiveZone.Location.Longitude;
                }

                // Layout of the header is the substance block, a break, one line of location, size
                // and time of day, a break, and then the distance sentence.
                substanceHdgHtml.Append( "<br />" );
                AppendLabelValuePair( substanceHdgHtml, "Spill Location:", address );
                AppendLabelValuePair( substanceHdgHtml, "Spill Size:", pendingProtectiveZone.IsLargeSpill ? "Large" : "Small" );
                AppendLabelValuePair( substanceHdgHtml, "Time of Day:", pendingProtectiveZone.IsDaytime ? "Day" : "Night" );
                substanceHdgHtml.Append( "<br />" );
                substanceHdgHtml.Append( pendingProtectiveZone.DistanceSentence );

                // Each call passes the HTML text and the id of a target defined in the page.
                printBrowser.InvokeScript( "AddMyText", 
                                        new Object[] { substanceHdgHtml.ToString(), "ID_PrintHeader" } );
                printBrowser.InvokeScript( "AddMyText",
                                        new Object[] { PrintDocumentHelper.PrintedByWiserText, "ID_MapFooter" } );

                // The argument order must match the parameters of PrintLatLonDrawShape in the
                // page. When HideLabels is set, both distance labels are sent as empty strings.
                printBrowser.InvokeScript( "PrintLatLonDrawShape",
                                        new Object[] { pendingProtectiveZone.Location.Latitude, 
                                                    pendingProtectiveZone.Location.Longitude, 
                                                    pendingProtectiveZone.IsolationZoneRadius.Value, 
                                                    pendingProtectiveZone.ProtectiveActionDistance.Value,
                                                    pendingProtectiveZone.WindDirection,
                                                    pendingProtectiveZone.HideLabels ? String.Empty : pendingProtectiveZone.IsolationZoneRadius.Label, 
                                                    pendingProtectiveZone.HideLabels ? String.Empty : pendingProtectiveZone.ProtectiveActionDistance.Label, 
                                                    pendingProtectiveZone.ProtectiveActionDistance.IsDownwind,
                                                    polyFillColor.R, 
                                                    polyFillColor.G, 
                                                    polyFillColor.B, 
                                                    polyLineColor.R, 
                                                    polyLineColor.G, 
                                                    polyLineColor.B, 
                                                    fillTransparency, 
                                                    lineTransparency, 
                                                    mapControl.MapStyle} );
            }
        }

        /// <summary>
        /// Writes the label as a span with class printIdLabel, followed by one non-breaking space,
        /// the value, and two more non-breaking spaces that separate it from the next pair.
        /// </summary>
        private void AppendLabelValuePair( StringBuilder substanceHdgHtml, String labelTxt, String valueTxt )
        {
            HtmlFormatter.AppendSpan( substanceHdgHtml, labelTxt, "printIdLabel" );
            substanceHdgHtml.Append( "&nbsp;" );
            substanceHdgHtml.Append( valueTxt );
            substanceHdgHtml.Append( "&nbsp;&nbsp;");
        }
        #endregion
    }
}
