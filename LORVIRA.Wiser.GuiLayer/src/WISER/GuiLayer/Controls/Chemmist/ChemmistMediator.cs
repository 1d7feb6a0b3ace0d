/*
 * Contract for a Chemmist host to record an answer, select a question, or restart.
 */
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Chemmist
{
    public interface ChemmistMediator
    {
        void SetAnswer(ChemmistAnswer answer);
        void SelectQuestion(ChemmistQuestion question);
        void Restart();
    }
}
