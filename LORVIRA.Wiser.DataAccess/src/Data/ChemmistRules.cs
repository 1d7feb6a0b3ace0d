/*
 * Holds one decision rule: question texts with expected answers, plus confidence values for four
 * substance categories and an "others" value. testFromAllQuestion reports whether a set of given
 * answers satisfies every question. multiplier combines the spread of the four category
 * confidences with the gap between the highest and second-highest. ConfidenceOthers and
 * ConfidenceLevel are stored but not used in any calculation here.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORVIRA.Wiser.DataAccess.Data {

	/// <summary>
	/// Represents the ChemMist Decision rules
	/// </summary>
	public class ChemmistRules {

		private int ruleId;
		private string syndrome;
		private double confidenceLevel;
		private List<String> questionList;
		private List<String> answerList;
		private double confidenceIrritantgas;
		private double confidenceSolvent;
		private double confidencePesticide;
		private double confidenceKnockdown;
		private double confidenceOthers;

		public int RuleId {
			get { return ruleId; }
			set { ruleId = value; }
		}
		public string Syndrome {
			get { return syndrome; }
			set { syndrome = value; }
		}
		public double ConfidenceLevel {
			get { return confidenceLevel; }
			set { confidenceLevel = value; }
		}
		public List<String> QuestionList {
			get { return questionList; }
			set { questionList = value; }
		}
		public List<String> AnswerList {
			get { return answerList; }
			set { answerList = value; }
		}
		public double ConfidenceIrritantgas {
			get { return confidenceIrritantgas; }
			set { confidenceIrritantgas = value; }
		}
		public double ConfidenceSolvent {
			get { return confidenceSolvent; }
			set { confidenceSolvent = value; }
		}
		public double ConfidencePesticide {
			get { return confidencePesticide; }
			set { confidencePesticide = value; }
		}
		public double ConfidenceKnockdown {
			get { return confidenceKnockdown; }
			set { confidenceKnockdown = value; }
		}
		public double ConfidenceOthers {
			get { return confidenceOthers; }
			set { confidenceOthers = value; }
		}

		/// <summary>
		/// Returns the mean of the confidence levels
		/// </summary>
		public double meanOfConfidenceLevels() {
			// Averages only the four named categories. For example, 0.8, 0.6, 0.4 and 0.2 give
			// 0.5.
			return (confidenceIrritantgas + confidenceKnockdown + confidencePesticide + confidenceSolvent) / 4;
		}

		/// <summary>
		/// Returns the stand deviation of the confidence levels
		/// </summary>
		private double standDeviationOfConfidenceLevels() {
			double mean = 0.0;
			mean = meanOfConfidenceLevels();
			// Population standard deviation, dividing by 4. For 0.8, 0.6, 0.4 and 0.2 with mean
			// 0.5, the squared deviations sum to 0.2, so the result is sqrt(0.05), about 0.2236.
			return Math.Sqrt(((confidenceIrritantgas - mean) * (confidenceIrritantgas - mean) + (confidenceKnockdown - mean) * (confidenceKnockdown - mean) + (confidencePesticide - mean) * (confidencePesticide - mean) + (confidenceSolvent - mean) * (confidenceSolvent - mean)) / 4);
		}

		/// <summary>
		/// Returns a computed multiplier
		/// </summary>
		public double multiplier() {
			// With the example values, 0.2236/10 + 0.2/10 gives about 0.0424.
			return standDeviationOfConfidenceLevels() / 10 + max2ndMaxDiff() / 10;
		}

		private string getRuleAllQuest() {
			StringBuilder sb = new StringBuilder();
			foreach (string str in questionList) {
				sb.Append(str);
			}
			return sb.ToString();
		}

		/// <summary>
		/// finds the maximum and the second maximum among the confidence levels and 
		/// computes the maximum second maximum difference
		/// </summary>
		public double max2ndMaxDiff() {
			List<double> cLevelList = new List<double>();
			cLevelList.Add(confidenceIrritantgas);
			cLevelList.Add(confidencePesticide);
			cLevelList.Add(confidenceSolvent);
			cLevelList.Add(confidenceKnockdown);
			double max = cLevelList.Max();
			double secMax = 0.0;
			cLevelList.Sort();
			cLevelList.Reverse();
			// Walks the values from largest down and takes the first one strictly below max, so
			// ties for the top are skipped.
			foreach (double d in cLevelList) {
				if (d < max) {
					secMax = d;
					break;
				}
			}

			// If all four values are equal, secMax stays 0.0 and the result equals max.
			return (max - secMax);
		}

		/// <summary>
		/// matches the given questions to the questions in the current rule in a naive manner.
		/// </summary>
		public bool testFromAllQuestion(OrderedDictionary questionsAnswersDict) {
			// Counts matched questions; only a full match returns true, so an empty question list
			// returns false.
			int compMatch = 0;
			for (int i = 0, n = questionList.Count; i < n; i++) {
				string q = questionList[i];
				// OrderedDictionary gives null for a question that was not answered, and that
				// question then counts as unmatched.
				ChemmistAnswerIDText an = (ChemmistAnswerIDText) questionsAnswersDict[q];
                // answerList is indexed in step with questionList, so it must be at least as long;
                // the answer comparison ignores case.
                if ((an != null) && (answerList[i].Equals(an.AnswerText, StringComparison.InvariantCultureIgnoreCase))) {
					++compMatch;
					if (compMatch == n) {
						return true;
					}
				}
			}
			return false;
		}
	}
}
