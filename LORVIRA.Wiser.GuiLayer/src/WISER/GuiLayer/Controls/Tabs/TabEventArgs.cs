/*
 * Carries one SandDock DocumentWindow as event data; it is fixed at construction and exposed
 * read-only through TabDocWin.
 */
using Divelements.SandDock;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tabs
{
    public class TabEventArgs
    {
        public TabEventArgs(DocumentWindow tabDocWin)
        {
            mTabDocWin = tabDocWin;
        }

        private DocumentWindow mTabDocWin;
        public DocumentWindow TabDocWin
        {
            get { return mTabDocWin; }
        }
    }
}
