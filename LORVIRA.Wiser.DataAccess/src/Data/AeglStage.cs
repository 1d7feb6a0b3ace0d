/*
 * An immutable pair of a stage name and a content tag, set once by the constructor and exposed
 * read-only; Aegl holds one as its Stage.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class AeglStage
    {
        private string name;
        private string contentTag;

        public AeglStage(string name, string contentTag)
        {
            this.name = name;
            this.contentTag = contentTag;
        }
        
        public string Name
        {
            get
            {
                return name;
            }
        }     
        
        public string ContentTag
        {
            get
            {
                return contentTag;
            }
        }
    }
}
