/*
 * Holds question and answer text pairs in an ObservableCollection, so any list bound to the
 * collection is told when pairs are added, removed or replaced.
 */
using System.Collections.ObjectModel;

namespace LORVIRA.Wiser.GuiLayer.Chemmist
{
    public class HistoryQuestionAnswer 
    {
        #region Properties

        /// <summary>
        /// These are plain auto-properties with no change notification, so editing a pair already
        /// in the collection raises no event.
        /// </summary>
        public string Question { get; set; }
        public string Answer { get; set; }

        #endregion

        #region Constructor
        public HistoryQuestionAnswer(string Question, string Answer)
        {
            this.Question = Question;
            this.Answer = Answer;
        }
        #endregion

    }

    public class HistoryQuestionsAnswers : ObservableCollection<HistoryQuestionAnswer>
    {
        #region Contructor (1)

        public HistoryQuestionsAnswers()
            : base()
        {

        }
        #endregion
    }


}
