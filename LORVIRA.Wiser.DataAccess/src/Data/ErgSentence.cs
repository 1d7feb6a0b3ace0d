namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// This class represents the sentence that get's displayed
    /// based the integer value returned in the Table3 set of
    /// methods
    /// </summary>
    public class ErgSentence
    {
        private int ERG_Sentence_ID;
        private string stringValue;

        /// <summary>
        /// Backs Code; which UI block each value selects is decided by the caller.
        /// </summary>
        private int formatCode;

        public ErgSentence()
        {

        }
        //indicates which block in the UI to display this sentence in
        public int Code
        {
            get { return formatCode; }
            set { formatCode = value; }
        }
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
        public int ErgSentenceID
        {
            get { return ERG_Sentence_ID; }
            set { ERG_Sentence_ID = value; }
        }
    }
}
