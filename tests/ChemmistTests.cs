using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// CHEMM-IST on the sample data. The screen (Chemmist, a WPF UserControl that cannot be created
	/// under Mono) keeps its question flow and scoring in its code-behind, so these tests make the
	/// same DAO and rule calls in the same order: loadData, then for each answer
	/// checkInputCurrentQuestion, calResults and diagnose_new.
	/// </summary>
	public class ChemmistTests
	{
		private const double SECTOR_X_THRESHOLD = 50.0;
		private const int PESTICIDE = 1, IRRITANT_GAS = 3;

		private readonly List<ChemmistQuestionOLD> mFlow = new ChemmistQuestionDAO_OLD().findChemmistQuestionOLDFlow();
		private readonly List<ChemmistRules> mRules = new ChemmistRulesDAO().findAllChemmistRules();
		private readonly OrderedDictionary mHistory = new OrderedDictionary();
		private readonly Dictionary<int, string> mFired = new Dictionary<int, string>();
		private int mCurrent;
		private double[] mScores;

		private string Current { get { return mFlow[mCurrent].Question; } }

		/// <summary>
		/// One answer button: the answer goes into the history, the rules are scored and the next
		/// question chosen. Returns false when the flow has ended.
		/// </summary>
		private bool Answer(string answerText)
		{
			Assert.Contains(answerText, mFlow[mCurrent].AnswerList, StringComparer.InvariantCultureIgnoreCase);
			mHistory.Add(Current, new ChemmistAnswerIDText { AnswerText = answerText });
			mScores = Scores();
			return Next();
		}

		/// <summary>
		/// calResults: knockdown, pesticide, solvent and irritant gas. (The sample's only rule on two
		/// questions cannot fire in the flow, so its suppression of one-question rules is left out.)
		/// </summary>
		private double[] Scores()
		{
			foreach (ChemmistRules rule in mRules.Where(r => r.testFromAllQuestion(mHistory)))
			{
				if (!mFired.ContainsKey(rule.RuleId))
					mFired[rule.RuleId] = "Y";
				if (mFired.Keys.Any(id => Rule(id).ConfidenceOthers < SECTOR_X_THRESHOLD) && rule.ConfidenceOthers >= SECTOR_X_THRESHOLD)
					mFired[rule.RuleId] = "N";
			}
			double[] sums = { 0.1, 0.1, 0.1, 0.1 };
			double totalMultipliers = 0;
			foreach (ChemmistRules rule in mFired.Where(f => f.Value == "Y").Select(f => Rule(f.Key)))
			{
				sums[0] += rule.ConfidenceKnockdown / 10D * rule.multiplier();
				sums[1] += rule.ConfidencePesticide / 10D * rule.multiplier();
				sums[2] += rule.ConfidenceSolvent / 10D * rule.multiplier();
				sums[3] += rule.ConfidenceIrritantgas / 10D * rule.multiplier();
				totalMultipliers += rule.multiplier();
			}
			return sums.All(s => s == 0.1) ? new double[4] : sums.Select(s => Math.Round(s / totalMultipliers, 4)).ToArray();
		}

		/// <summary>
		/// Answers in turn (space separated); true when the flow ends on the last answer and not before.
		/// </summary>
		private bool AnswerAll(string answers)
		{
			string[] list = answers.Split(' ');
			return list.Take(list.Length - 1).All(Answer) && !Answer(list.Last());
		}

		/// <summary>
		/// The highest score is the predicted syndrome; its bar (updateView: score times 10, in
		/// percent) is past the sector X threshold.
		/// </summary>
		private void AssertPredicted(int syndrome)
		{
			Assert.Equal(syndrome, Array.IndexOf(mScores, mScores.Max()));
			Assert.True(mScores[syndrome] * 10 > SECTOR_X_THRESHOLD, "bar " + mScores[syndrome] * 10);
		}

		private ChemmistRules Rule(int id)
		{
			return mRules.First(r => r.RuleId == id);
		}

		/// <summary>
		/// diagnose_new: an unconscious patient is asked signs only; a conscious one skips the
		/// unconscious signs, and shortness of breath after wheezing.
		/// </summary>
		private bool Next()
		{
			ChemmistAnswerIDText alertness = (ChemmistAnswerIDText)mHistory["State of Alertness"];
			ChemmistAnswerIDText wheezing = (ChemmistAnswerIDText)mHistory["Wheezing"];
			if (alertness == null)
				return false;
			bool unconscious = alertness.AnswerText.Equals("Unconscious", StringComparison.InvariantCultureIgnoreCase);
			for (int j = mCurrent + 1; j < mFlow.Count; j++)
			{
				string kind = mFlow[j].SignOrSymptom;
				bool skipBreath = wheezing != null && wheezing.AnswerText == "Yes" && mFlow[j].Question == "Shortness of Breath";
				if (unconscious ? kind == "SIGN" || kind == "SIGN_UNCONSCIOUS" : kind != "SIGN_UNCONSCIOUS" && !skipBreath)
				{
					mCurrent = j;
					return true;
				}
			}
			return false;
		}

		[Fact]
		public void UnconsciousPatientIsAskedSignsUntilTheFlowEnds()
		{
			Assert.Equal("State of Alertness", Current);
			Assert.Equal(new[] { "Unconscious", "Alert", "Confused/Lethargic" }, mFlow[0].AnswerList);

			Assert.True(Answer("Unconscious"));
			Assert.Equal(new[] { 8.0156, 0.0156, 5.0156, 0.0156 }, mScores);
			Assert.Equal("Pupil Size", Current);

			// A fired rule below the sector X threshold switches off the knockdown rule (60).
			Assert.True(Answer("Pinpoint"));
			Assert.Equal(new[] { 0.0087, 8.0087, 0.0087, 0.0087 }, mScores);
			Assert.Equal("N", mFired[3]);
			Assert.Equal("Wheezing", Current);

			Assert.True(Answer("No"));
			Assert.Equal("Seizures", Current);
			Assert.True(AnswerAll("Yes Slow Slow Yes Yes Normal Yes No"));
			Assert.Equal(11, mHistory.Count);
			AssertPredicted(PESTICIDE);
		}

		[Fact]
		public void ConsciousPatientSkipsUnconsciousSignsAndShortnessOfBreathAfterWheezing()
		{
			Assert.True(Answer("Alert"));
			Assert.Equal(new double[4], mScores);
			Assert.Equal("Wheezing", Current);
			Assert.True(Answer("Yes"));
			Assert.Equal("Eye Irritation", Current);
			Assert.True(Answer("yes"));
			Assert.Equal(new[] { 0.0108, 0.0108, 2.0108, 8.0108 }, mScores);
			Assert.Equal("Seizures", Current);
			Assert.True(AnswerAll("No Fast Normal Yes No Normal No Yes No No Yes"));
			Assert.Equal(14, mHistory.Count);
			AssertPredicted(IRRITANT_GAS);
		}

		/// <summary>
		/// saveDatatoXML writes the history and index into the user data file; on reopening,
		/// refreshFromSavedXMLData reads them back and UpdateChemmistFromPreviousSearch (as the
		/// constructor) ends the assessment when the saved index is at a question already answered:
		/// the flow leaves it there only when no question follows.
		/// </summary>
		[Theory]
		[InlineData("Unconscious Normal No No Normal Normal No No Blue/Gray No No")]
		[InlineData("Confused/Lethargic Yes No No Fast Fast No No Normal Yes Yes Yes No No")]
		[InlineData("Alert No Yes No No Normal Normal No No Red/Flushed Yes No Yes Yes No")]
		public void FinishedAssessmentReopensFinished(string answers)
		{
			Assert.True(AnswerAll(answers));
			UserData userData = new UserData { UserDataFilePath = Path.Combine(Path.GetTempPath(), "chemmist-" + Path.GetRandomFileName()) };
			try
			{
				userData.GetUserType(); // the program's start, which writes the user data file
				XDocument doc = XDocument.Load(userData.UserDataFilePath);
				doc.Root.Add(new XElement("CHEMMIST",
					new XElement("History", mHistory.Cast<DictionaryEntry>().Select(e => new XElement("QuestionItem",
						new XAttribute("question", e.Key), new XAttribute("answer", ((ChemmistAnswerIDText)e.Value).AnswerText)))),
					new XElement("CurrentQuestionIndex", new XAttribute("value", mCurrent))));
				doc.Save(userData.UserDataFilePath);

				XElement saved = XDocument.Load(userData.UserDataFilePath).Root.Element("CHEMMIST");
				int index = Convert.ToInt32(saved.Element("CurrentQuestionIndex").Attribute("value").Value);
				OrderedDictionary restored = new OrderedDictionary();
				foreach (XElement item in saved.Element("History").Elements())
					restored.Add(item.FirstAttribute.Value, new ChemmistAnswerIDText { AnswerText = item.LastAttribute.Value });
				Assert.Equal(mHistory.Keys.Cast<string>(), restored.Keys.Cast<string>());

				Assert.True(index > 0 && restored.Contains(mFlow[index].Question));
			}
			finally
			{
				File.Delete(userData.UserDataFilePath);
			}
		}

		[Fact]
		public void RuleFiresOnlyWhenEveryQuestionHasItsAnswer()
		{
			ChemmistRules wheezingAndBreath = Rule(2);
			mHistory.Add("Wheezing", new ChemmistAnswerIDText { AnswerText = "YES" });
			Assert.False(wheezingAndBreath.testFromAllQuestion(mHistory));
			mHistory.Add("Shortness of Breath", new ChemmistAnswerIDText { AnswerText = "No" });
			Assert.False(wheezingAndBreath.testFromAllQuestion(mHistory));
			mHistory["Shortness of Breath"] = new ChemmistAnswerIDText { AnswerText = "Yes" };
			Assert.True(wheezingAndBreath.testFromAllQuestion(mHistory));
			Assert.Equal(10.699662, wheezingAndBreath.multiplier(), 6);
		}

		[Fact]
		public void SectorXBreakpointsSetTheRuleMultiplier()
		{
			Assert.Equal(new[] { 1.0, 1.0, 0.75, 1.0, 0.5, 0.75, 0.75 }, ChemmistRule.AllRules.Select(r => r.SectorXMultiplier));
			Assert.Equal(2, ChemmistRule.AllRules.First(r => r.DbId == 5).Multiplier);
			// A breakpoint's high value belongs to the next interval; past the last one there is none.
			Assert.Equal(0.75, new ChemmistRule(8, "at a break", 1, 5, 0, 0, 0, 0, 0, 0, 25).SectorXMultiplier);
			Assert.Equal(0, new ChemmistRule(9, "past the last break", 1, 5, 0, 0, 0, 0, 0, 0, 101).SectorXMultiplier);
		}
	}
}
