/*
 * Checks the HTML the formatters build from database rows: the print header and title, NFPA images
 * and the style sheet link, citations of each type with their author lists, collapsible
 * bibliography blocks, and the flow chart description, decisions and history. Each test reads rows
 * through the DAO classes and compares the formatter output with exact strings or regular
 * expressions. Because of that, any change to markup, spacing or entity encoding in a formatter
 * makes these tests fail. The file test calls WiserApp.Initialize first, then checks that every
 * path written into the markup exists on disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.Logic.Providers;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// The print header and title, citations and their collapsible blocks, and flow charts,
	/// on the sample rows.
	/// </summary>
	public class FormatterTests
	{
		/// <summary>
		/// Book citation text shared by two tests: one expects the page range appended after it,
		/// the other expects the collapsible block's content to begin with it.
		/// </summary>
		private const string CITATION_1 = "Sample, Jane Q., and John Example. Sample Handbook of Hazardous Substances. 3rd, ed. Bethesda, MD Sample Press, 2015. ";

		[Fact]
		public void PrintOfTheCurrentViewPutsTheSubstanceHeaderOverTheContent()
		{
			// As DataControl.PrintSubstance and PrintWizard.ShowPrintPreview call them.
			Substance chlorine = SubstanceDAO.FindByID(1);
			ElementCategory health = ElementCategoryDAO.FindElementCategoryByAbbreviation("HLTH");
			ProviderContent content = ProviderFactory.Instance.GetElementProvider(health).GetContent(chlorine, health.ElementCategoryID);
			// Only the name and CAS number are passed, so the header has no alias, STCC or UN
			// parts, and the health content follows it directly.
			string html = PrintFormatter.FormatHeader(chlorine.Name, null, chlorine.CASNumber, null, null) + content.Html;

			Assert.StartsWith("<div class=\"printTitle\"><span class=\"printSubstance\">Chlorine</span></div>" +
				"<span class=\"printIdLabel\">CAS No</span>&nbsp;7782-50-5&nbsp;&nbsp;<div class=\"elementContent\"><p>Irritates eyes", html);
			Assert.Equal("CAS No&nbsp;7782-50-5&nbsp;&nbsp;|&nbsp;&nbsp;Chlorine&nbsp;&nbsp;|&nbsp;&nbsp;Printed by WISER",
				PrintFormatter.FormatTitle(chlorine.Name, chlorine.CASNumber));
			// An empty CAS number leaves the title starting at the name, with no CAS part or
			// leading bar.
			Assert.StartsWith("Chlorine&nbsp;", PrintFormatter.FormatTitle(chlorine.Name, ""));
		}

		[Fact]
		public void FilesTheFormattedHtmlPointsAtStandBesideTheProgram()
		{
			// NFPA diamond images and the style sheet, as NfpaDataFormatter and HtmlFormatter name them in the program.
			WiserApp.Initialize();
			ElementCategory nfpa = ElementCategoryDAO.FindElementCategoryByAbbreviation("NFPA");
			foreach (int substanceId in new[] { 1, 3 })
			{
				string html = ProviderFactory.Instance.GetElementProvider(nfpa).GetContent(SubstanceDAO.FindByID(substanceId), nfpa.ElementCategoryID).Html;
				// Captures each quoted SRC value; each substance must yield nine images, and each
				// path must name an existing file.
				MatchCollection images = Regex.Matches(html, "SRC=\"([^\"]+)\"");
				Assert.Equal(9, images.Count);
				foreach (Match image in images)
					Assert.True(File.Exists(image.Groups[1].Value), image.Value);
			}
			string css = Regex.Match(HtmlFormatter.FormatSnippet("x"), "href=\"file:///([^\"]+)\"").Groups[1].Value;
			Assert.EndsWith("wiser.css", css);
			Assert.True(File.Exists(css), css);
		}

		[Fact]
		public void PrintHeaderShowsTheAliasAndIdentifiersInTheOrderCasStccUnna()
		{
			// Chlorine's alias, UN and STCC rows in sorted_substance.
			Assert.Equal("<div class=\"printTitle\"><span class=\"printSubstance\">Chlorine</span>&nbsp;&nbsp;Numbers for: Bertholite</div>" +
				"<span class=\"printIdLabel\">CAS No</span>&nbsp;7782-50-5&nbsp;&nbsp;<span class=\"printIdLabel\">STCC No</span>&nbsp;4904120&nbsp;&nbsp;" +
				"<span class=\"printIdLabel\">UN/NA No</span>&nbsp;1017",
				PrintFormatter.FormatHeader("Chlorine", "Bertholite", "7782-50-5", "1017", "4904120"));
			// Arguments come as name, alias, CAS, UN, STCC, but the header writes CAS, STCC, UN.
			// Here the empty alias, null CAS and empty STCC leave only the UN part, and the
			// ampersand in the name is escaped.
			Assert.Equal("<div class=\"printTitle\"><span class=\"printSubstance\">A &amp; B</span></div><span class=\"printIdLabel\">UN/NA No</span>&nbsp;1017",
				PrintFormatter.FormatHeader("A & B", "", null, "1017", ""));
		}

		[Fact]
		public void EachSampleCitationTypeIsFormattedByItsRules()
		{
			// Rows 1 to 3 give one citation of each sample type: a book, a web page, and a
			// compendium entry typed Preformatted.
			Biblio book = BiblioDAO.FindBiblio(1), html = BiblioDAO.FindBiblio(2), hsdb = BiblioDAO.FindBiblio(3);
			Assert.Equal(Biblio.BiblioType.Book, book.ResourceType);
			Assert.Equal(CITATION_1 + "112-114. ", BiblioFormatter.formatBiblio(book));
			Assert.Equal("Sample Chemical Safety Web Site. 2016. Sample Agency. 1 May. 2016, available at " +
				"<a href=\"https://example.org/chemicals/chlorine.html\" class=\"\" target=\"_blank\">https://example.org/chemicals/chlorine.html</a> ",
				BiblioFormatter.formatBiblio(html));
			// A compendium's notice runs straight into its preformatted text, with no separator line.
			Assert.Equal(Biblio.BiblioType.Preformatted, hsdb.ResourceType);
			Assert.Equal("Sample compendium notice.Sample Compendium of Toxic Substances. Sample Agency, 2014.", BiblioFormatter.formatBiblio(hsdb));
			// A null citation yields an empty string.
			Assert.Equal("", BiblioFormatter.formatBiblio(null));
		}

		[Fact]
		public void AuthorsAreSeparatedByCommasWithAndBeforeTheLast()
		{
			List<Biblio.BiblioAuthor> authors = BiblioDAO.FindBiblioAuthors(1);
			Assert.Equal("Sample, Jane Q.", BiblioFormatter.FormatAuthors(authors.GetRange(0, 1)));
			Assert.Equal("Sample, Jane Q., and John Example", BiblioFormatter.FormatAuthors(authors));
			// The third author exists only in memory; it shows that with three names a comma comes
			// before "and", while two names take "and" alone.
			authors.Add(new Biblio.BiblioAuthor("Ann", null, "Third"));
			Assert.Equal("Sample, Jane Q., John Example, and Ann Third", BiblioFormatter.FormatAuthors(authors));
		}

		[Fact]
		public void BibliographyBlockButtonTogglesTheContentOfItsOwnGroup()
		{
			StringBuilder one = new StringBuilder(), three = new StringBuilder();
			// The third argument is the group number that the button class, the content class and
			// the script must share; the fourth is false for the single item and true for the
			// three.
			BiblioFormatter.appendBiblios(one, new List<Biblio> { BiblioDAO.FindBiblio(1) }, 1, false);
			BiblioFormatter.appendBiblios(three, new List<Biblio> { BiblioDAO.FindBiblio(1), BiblioDAO.FindBiblio(2), BiblioDAO.FindBiblio(3) }, 2, true);

			// The button comes right before the content div (the script toggles its next element),
			// and the button, content and script carry the same group number.
			Match m = Regex.Match(one.ToString(), "^<div class=\"ElementSection\"><style>.*</style>\\s*<button type=\"button\" class=\"collapsible1\">  Sample Handbook</button>" +
				"<div class=\"ElementBiblio1\">  (.*?)</div><script>.*\"collapsible1\".*\"active1\".*</script></div>$");
			// The whole HTML is the failure message, so a mismatch shows what was produced.
			Assert.True(m.Success, one.ToString());
			Assert.StartsWith(CITATION_1, m.Groups[1].Value);
			// Three or more show a count on the button and a numbered list, unwrapped.
			Assert.Matches("^<style>.*</style>\\s*<button type=\"button\" class=\"collapsible2\">  Scientific Literature \\(total of 3 bibliographic items are listed\\)</button>" +
				"<div class=\"ElementBiblio2\"><ol>(<li>[^<]*(<a [^>]*>[^<]*</a>)?[^<]*</li>){3}</ol></div><script>.*\"collapsible2\".*</script>$", three.ToString());
		}

		[Fact]
		public void FlowChartShowsDescriptionDecisionsAndHistory()
		{
			FlowChart chart = FlowChartDAO.FindFlowChart("radTriage");
			Assert.Equal("<div class=\"flowChartDecisionSection\">Sample triage steps for a radiation incident.</div>" +
				"<div class=\"flowChartAnswerSection\"><a href=\"StartFlowChart\" class=\"flowChartAnswer\" target=\"refEngine\">Navigate the Chart</a></div>",
				FlowChartFormatter.FormatChartDescription(chart, false, false));
			FlowDecision start = chart.StartingPoint;
			Assert.Equal("<div class=\"flowChartDecisionSection\">Is the patient contaminated?</div><div class=\"flowChartAnswerSection\">" +
				"<a href=\"0\" class=\"flowChartAnswer\" target=\"refEngine\">Yes</a><a href=\"1\" class=\"flowChartAnswer\" target=\"refEngine\">No</a></div>",
				FlowChartFormatter.FormatDecision(start));
			// The "No" answer at index 1 leads to a decision whose markup includes the Start Over
			// link.
			FlowDecision care = start.AnswerList[1].DecisionPoint;
			Assert.Contains("<div class=\"flowChartRestartSection\"><a href=\"RestartFlowChart\" class=\"flowChartAnswer\" target=\"refEngine\">Start Over</a></div>",
				FlowChartFormatter.FormatDecision(care));

			Historian historian = new Historian();
			historian.AddSlice(null, start, start.HistoryDesc);
			historian.AddSlice(null, start.AnswerList[1], start.AnswerList[1].Description);
			historian.AddSlice(null, care, care.HistoryDesc);
			// Each slice is added with its own text, so the history shows the short description
			// Contaminated? and not the question text from FormatDecision. The three slices give
			// four entries in all, and the last decision is marked active.
			string history = FlowChartFormatter.FormatHistory(historian);
			Assert.Equal(4, Regex.Matches(history, "<div class=\"flowHistoryEntry\">").Count);
			Assert.Contains("<a href=\"0\" class=\"flowHistoryDecision\" target=\"refEngine\">Contaminated?</a><img ", history);
			Assert.Contains("<div class=\"flowHistoryAnswer\">No</div>", history);
			Assert.EndsWith("<a href=\"2\" class=\"activeFlowHistoryDecision \" target=\"refEngine\">Medical care</a></div>", history);
		}
	}
}
