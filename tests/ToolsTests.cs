using System;
using System.Linq;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.ReferenceEngine.ERG;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// The tools (job 9) on the sample database: ASPIRE, the radiation unit converter, the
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
			ReferenceTopicType type = ReferenceToolFactory.CreateToolTopicType(ToolDAO.FindToolInfo(2));
			Assert.Equal("Reference", type.Title);
			ReferenceArgs args = ReferenceFactory.Instance.CreateArgs(ToolDAO.FindToolInfo(2).Arg);
			Assert.Equal("radiation_basics.htm", ReferenceFactory.Instance.CreateTopic(type, args.TopicTitle).Doc.FileName);
			Assert.Equal("Decontamination", ReferenceFactory.Instance.CreateDocument(ReferenceFactory.Instance.CreateArgs(ToolDAO.FindToolInfo(7).Arg).FileName).Title);

			// only the reference viewer's tools carry reference args
			Assert.Null(ReferenceFactory.Instance.CreateToolTopicType(ToolDAO.FindToolInfo(3)));
			Assert.Throws<InvalidOperationException>(() => ReferenceToolFactory.CreateArgs("<ReferenceArgs"));
		}
	}
}
