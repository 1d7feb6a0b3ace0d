using LORVIRA.Wiser.GuiLayer.Mapping;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System;
using LORVIRA.Wiser.GuiLayer.Util;
using Properties = LORVIRA.Wiser.GuiLayer.Properties;

namespace LORVIRA.WISER.GuiLayer.Mapping
{
	/// <summary>
	/// Displays the map print preview
	/// </summary>
	public partial class MapPrintPreview : System.Windows.Window, ISubstancePrintPreview
	{
		#region Private Members
		ErgProtectiveZone protectiveZone = null;
		Substance printSubstance = null;
		String printedAlias = null, printedCas = null, printedUnna = null, printedStcc = null;
		RenderTargetBitmap imageSource = null;
		#endregion

		#region Constructors

		public MapPrintPreview()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties

		public RenderTargetBitmap ImageSource
		{
			get
			{
				return imageSource;
			}
			set
			{
				imageSource = value;
				// A null value clears the preview image.
				screenshot.Source = imageSource as ImageSource;
			}
		}

		/// <summary>
		/// Gets or sets the chemical to be printed
		/// </summary>
		public Substance PrintSubstance
		{
			get { return printSubstance; }
			set
			{
				printSubstance = value;
				// The value must not be null, because its Name is read straight away.
				substanceName.Text = printSubstance.Name;
			}
		}

		/// <summary>
		/// Gets or sets the alias for the printout.
		/// </summary>
		public string PrintedAlias
		{
			get
			{
				return printedAlias;
			}
			set
			{
				printedAlias = value;
			}
		}

		/// <summary>
		/// Gets or sets the CAS number to be printed.
		/// </summary>
		public string PrintedCas
		{
			get
			{
				return printedCas;
			}
			set
			{
				printedCas = value;
				casRn.printNamedInfo(Properties.Resources.PrintedCasRnLabel, printedCas);
			}
		}

		/// <summary>
		/// Gets or sets the UNNA for the printout.
		/// </summary>
		public string PrintedUnna
		{
			get
			{
				return printedUnna;
			}
			set
			{
				printedUnna = value;
			}
		}

		/// <summary>
		/// Gets or sets the STCC for the printout.
		/// </summary>
		public string PrintedStcc
		{
			get
			{
				return printedStcc;
			}
			set
			{
				printedStcc = value;
			}
		}

		/// <summary>
		/// The object that holds the Protective Zone information.
		/// </summary>
		public ErgProtectiveZone ProtectiveZone
		{
			get
			{
				return protectiveZone;
			}
			set
			{
				// The value must not be null. When Location is null, none of the spill labels are
				// updated, so they keep whatever an earlier zone put there.
				protectiveZone = value;

				// Print Spill location is the formatted location
				if (protectiveZone.Location != null)
				{
					spillLocation.printNamedInfo(ProtectiveDistanceResource.SpillLocationLabel, protectiveZone.Location.printLocation());

					// Print Spill size is the user selected spill
					spillSize.printNamedInfo(ProtectiveDistanceResource.SpillSizeLabel, protectiveZone.SpillSize.ToLocalizedString());

					// Times of Day is the user selected time of day
					timeOfDay.printNamedInfo(ProtectiveDistanceResource.TimeOfDayLabel, protectiveZone.TimeOfDay.ToLocalizedString());

					// The complete Protective Distance statement is printed
					distanceSentence.Text = protectiveZone.DistanceSentence;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Validates and loads the map print preview using the input protective zone data. 
		/// </summary>
		public void ShowPrintPreview()
		{
			// The spill labels are only filled when a location exists, so the dialog is refused
			// rather than shown half empty.
			if (protectiveZone == null || protectiveZone.Location == null)
			{
				MessageBox.Show("Please enter a spill location.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			this.ShowDialog();
		}
		#endregion

		#region Event Handlers

		private void cmdPrint_Click(object sender, RoutedEventArgs e)
		{
			PrintDialog printDialog = new PrintDialog();
			if (printDialog.ShowDialog() == true)
			{
				Size pageSize = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);

				// Sizes the layout against the printable area of the chosen printer before it is
				// printed.
				this.mapPrintGrid.Measure(pageSize);

				// PrintVisual renders the content at its current scroll position, so the view is
				// moved to the top for printing and the user's position is restored afterwards.
				double offset = mapPrintScrollViewer.VerticalOffset;
				mapPrintScrollViewer.ScrollToTop();
				printDialog.PrintVisual(mapPrintScrollViewer.Content as Visual, "WISER maps");
				mapPrintScrollViewer.ScrollToVerticalOffset(offset);
			}
		}
		#endregion
	}
}
