using System;
using System.Linq;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls;
using LORVIRA.Wiser.GuiLayer.Controls.Tools;
using LORVIRA.Wiser.GuiLayer.Erg.Controls;
using LORVIRA.Wiser.GuiLayer.Mapping;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.ReferenceEngine.ERG;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// The tools on the sample database: ASPIRE, the radiation unit converter, the
	/// reference viewer and the ERG tool.
	/// </summary>
	public class ToolsTests
	{
		/// <summary>
		/// As the ASPIRE form computes it: the HTV of the chosen chemical (or of the slider), the
		/// minutes since exposure, then AspireAlgorithm for skin and AspireChart for the bar.
		/// </summary>
		[Fact]
		public void AspireRecommendsDeconForAPersistentChemicalAndNotForAVolatileOne()
		{
			double vxHtv = SubstanceDAO.FindAspireSubstances("VX").Single().HtvValue;
			Assert.True(new AspireAlgorithm(vxHtv, 120).ShouldDeconSkin);
			Assert.Equal(6355, new AspireChart(vxHtv, AspireLogisticRegression.Material.SKIN).EndDecon);

			double sarinHtv = AspireSliderMarker.GetSliderData().Single(m => m.SubstanceName == "Sarin (GB)").HtvValue;
			Assert.False(new AspireAlgorithm(sarinHtv, 120).ShouldDeconSkin);
			AspireChart chart = new AspireChart(sarinHtv, AspireLogisticRegression.Material.SKIN);
			Assert.Equal(new[] { 17.0, 54.0, 91.0 }, new[] { chart.Evap50, chart.Evap90, chart.EndDecon });
			Assert.True(new AspireAlgorithm(sarinHtv, 90).ShouldDeconSkin);
		}

		[Fact]
		public void ReferenceToolArgsGiveTheTopicTypeTopicAndDocument()
		{
			ToolInfo reference = ToolDAO.FindToolInfo(2);
			ReferenceTopicType type = ReferenceToolFactory.CreateToolTopicType(reference);
			Assert.Equal("Reference", type.Title);
			ReferenceArgs args = ReferenceFactory.Instance.CreateArgs(reference.Arg);
			Assert.Equal("radiation_basics.htm", ReferenceFactory.Instance.CreateTopic(type, args.TopicTitle).Doc.FileName);
			Assert.Equal("Decontamination", ReferenceFactory.Instance.CreateDocument(ReferenceFactory.Instance.CreateArgs(ToolDAO.FindToolInfo(7).Arg).FileName).Title);

			// only the reference viewer's tools carry reference args
			Assert.Null(ReferenceFactory.Instance.CreateToolTopicType(ToolDAO.FindToolInfo(3)));
			Assert.Throws<InvalidOperationException>(() => ReferenceToolFactory.CreateArgs("<ReferenceArgs"));
		}
	
		/// <summary>
		/// Each tool is made from its tool row by ToolControlFactory, as the tool box does.
		/// </summary>
		[Fact]
		public void RadiationUnitConverterConvertsATypedValueIntoTheOtherUnits()
		{
			Tool tool = ToolControlFactory.Instance.CreateToolControl(3);
			RadiationUnitConverter converter = Assert.IsType<RadiationUnitConverter>(tool.Control);
			// Copy with nothing converted yet, and a digit from the numeric keypad
			((TextBox)converter.Controls.Find("txtResults", true)[0]).ContextMenu.MenuItems[0].PerformClick();
			KeyEventArgs keypadDigit = new KeyEventArgs(Keys.NumPad2);
			Raise(converter.Controls.Find("txtSourceValue", true)[0], "OnKeyDown", keypadDigit);
			Assert.False(keypadDigit.SuppressKeyPress);
			converter.Controls.Find("txtSourceValue", true)[0].Text = "2";

			DataGridView results = (DataGridView)converter.Controls.Find("dgResults", true)[0];
			string[] rows = results.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[2].Value).ToArray();
			// each unit once, in the From list and in the results
			ComboBox from = (ComboBox)converter.Controls.Find("cbSourceUnits", true)[0];
			Assert.Equal(from.Items.Count, from.Items.Cast<object>().Select(from.GetItemText).Distinct().Count());
			Assert.Equal(rows.Length, rows.Distinct().Count());
			Assert.Contains("rad=200", rows);
			Assert.Contains("sievert - Neutrons=20", rows);
			Assert.Equal(results.Rows[0].Cells[2].Value + " " + results.Rows[0].Cells[1].Value, converter.Controls.Find("txtResults", true)[0].Text);

			converter.Controls.Find("txtSourceValue", true)[0].Text = "-";
			Assert.Empty(results.Rows);
		}

		/// <summary>
		/// ToolManager opens a tool in one window over the form that hosts it, and reuses that window.
		/// </summary>
		[Fact]
		public void ToolManagerOpensAToolWindowOnceOverItsHost()
		{
			using (Form host = new Form { Width = 900, Height = 700 })
			{
				host.Show();
				ToolManager manager = new ToolManager(host);
				manager.ShowTool(ToolDAO.FindToolInfo(3));
				manager.ShowTool(ToolDAO.FindToolInfo(3));
				Form[] windows = Application.OpenForms.Cast<Form>().Where(f => f.Controls.OfType<RadiationUnitConverter>().Any()).ToArray();
				try
				{
					Assert.Single(windows);
				}
				finally
				{
					foreach (Form window in windows)
						window.Dispose();
				}
			}
		}

		private static void Raise(Control control, string handler, EventArgs args)
		{
			typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
		}

		[Fact]
		public void ReferenceViewerToolShowsTheDocumentOrTopicOfItsToolRow()
		{
			Tool tool = ToolControlFactory.Instance.CreateToolControl(7);
			Assert.Equal("Reference", tool.ToolTitle);
			ReferenceViewer viewer = (ReferenceViewer)((Control)tool.Control).Controls[0];
			Assert.Equal("Decontamination", ((ReferenceDocument)viewer.HistoricalState).Title);

			tool.Initialize(ToolDAO.FindToolInfo(2).Arg);
			Assert.Equal("radiation_basics.htm", ((ReferenceDocument)viewer.HistoricalState).FileName);
			Assert.Throws<ArgumentException>(() => tool.Initialize("Reference"));
		}

		[Fact]
		public void DocumentLinkOpensAReferenceViewerWindowWithTheTreeAtItsWidth()
		{
			// MainControl.ShowReferenceDoc with no viewer of the type open (a CHEMM-IST syndrome link)
			ReferenceViewerTool tool = new ReferenceViewerTool();
			tool.ShowDocument(ReferenceFactory.Instance.CreateDocument("chemmist_solvent.htm"));
			Assert.Equal("CHEMM-IST Reference", tool.ToolTitle);
			using (Form window = new Form { Width = 1000 })
			{
				tool.Dock = DockStyle.Fill;
				window.Controls.Add(tool);
				window.Show();
				SplitContainer split = tool.Controls[0].Controls.OfType<SplitContainer>().Single();
				Assert.Equal(200, split.Panel1.Width);
				Assert.True(split.Panel2.Width > 700, "document pane " + split.Panel2.Width);
			}
		}

		[Fact]
		public void ErgToolFindsAMaterialByItsUnNumberAndShowsIt()
		{
			// The ERG tool itself is WPF (not made here): its row must name its class.
			ToolInfo erg = ToolControlFactory.Instance.CreateToolInfo(5);
			Assert.NotNull(typeof(ToolControlFactory).Assembly.GetType(erg.WinClass));

			// as the identifier search does: the typed ID, then the chosen row with its flags
			ErgMaterial chlorine = ErgMaterialDAO.FindMaterialBySearchID("1017").Single();
			chlorine.SetAdditionalFields();
			Assert.Equal("Chlorine", chlorine.Name);
			Assert.Equal("124", chlorine.FormattedGuidePage);
			Assert.True(chlorine.HasTiipadData);
			Assert.Equal("Hydrogen chloride, anhydrous", ErgMaterialDAO.FindMaterialBySearchID("UN 1050").Single().Name);

			MaterialViewer viewer = new MaterialViewer();
			viewer.Material = chlorine;
			// the home page's button images come from its own resources
			new HomePage().Dispose();
		}

		[Fact]
		public void MapHelpFormShowsTheMappingHelpDocumentWhenShown()
		{
			using (HelpForm help = new HelpForm())
			{
				help.Show();
				ReferenceViewer viewer = (ReferenceViewer)help.Controls[0];
				Assert.Equal("Mapping Help", viewer.TopicType.Title);
				Assert.Equal("Protective Zone Help", ((ReferenceDocument)viewer.HistoricalState).Title);
			}
		}
	}
}
