using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    /// <summary>
    /// Opens reference documents and topics in the reference viewer.
    /// </summary>
    public interface ReferenceMediator
    {
        void ShowReferenceDocument(ReferenceDocument document);
        void ShowReferenceTopic(ReferenceTopic topic);
        void ShowReferenceDoc(ReferenceDocument doc);
    }
}
