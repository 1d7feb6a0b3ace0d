/*
 * Immutable arguments that carry the docking WindowGroup a tab request refers to, set once in the
 * constructor.
 */
using System.Windows.Controls;
namespace LORVIRA.Wiser.GuiLayer.Controls.Tabs
{
    public  class TabRequestArgs
    {
        private Divelements.SandDock.WindowGroup mWinGroup;

        public TabRequestArgs(Divelements.SandDock.WindowGroup winGroup)
        {
            mWinGroup = winGroup;
        }

        public Divelements.SandDock.WindowGroup WinGroup
        {
            get { return mWinGroup; }
        }

    }
}
