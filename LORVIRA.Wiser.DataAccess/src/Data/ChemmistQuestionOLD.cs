using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// A plain, mutable question record with an id, text, a type name and a type id, a
    /// sign-or-symptom label, details and a list of answer strings. It has no lookup, loading or
    /// equality logic. Every property is a direct get/set over its own field, so whoever builds it
    /// must fill each value; unset strings and the answer list stay null.
    /// </summary>
    public class ChemmistQuestionOLD
    {
        /// <summary>
        /// The class declares no constructor, so every field keeps its default (0 or null) until a
        /// setter runs.
        /// </summary>
        private int questionId;
        private string question;
        private string questionType;
        /// <summary>
        /// Stored separately from the text in questionType; nothing keeps the two in step, so a
        /// caller setting one must set the other too.
        /// </summary>
        private int questionTypeId;
        private string signOrSymptom;
        private string details;
        /// <summary>
        /// Answers are bare strings here, with no ids and no order other than their position in the
        /// list.
        /// </summary>
        private List<string> answerList;

        //Question Identifier
        public int QuestionId
        {
            get
            {
                return questionId;
            }
            set
            {
                questionId = value;
            }
        }

        //Question Text
        public string Question
        {
            get
            {
                return question;
            }
            set
            {
                question = value;
            }
        }

        //Type of Question
        public string QuestionType
        {
            get
            {
                return questionType;
            }
            set
            {
                questionType = value;
            }
        }

        //Question Type Identifier(Separate from Question Id)
        public int QuestionTypeId
        {
            get
            {
                return questionTypeId;
            }
            set
            {
                questionTypeId = value;
            }
        }

        //Used for specific type of question, either Signs or Symptoms
        public string SignOrSymptom
        {
            get
            {
                return signOrSymptom;
            }
            set
            {
                signOrSymptom = value;
            }
        }

        //Extra question detail
        public string Details
        {
            get
            {
                return details;
            }
            set
            {
                details = value;
            }
        }

        //List of available answers for question
        public List<string> AnswerList
        {
            get
            {
                return answerList;
            }
            set
            {
                answerList = value;
            }
        }
    }
}
