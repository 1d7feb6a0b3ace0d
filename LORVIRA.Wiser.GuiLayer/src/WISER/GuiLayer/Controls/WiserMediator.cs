/*
 * Top-level navigation contract that extends ReferenceMediator. It exposes the help-identify,
 * substance and material mediators. It switches between known substances, help identify, the tool
 * list (optionally under a parent tool id) and a single tool.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.Chemmist;
using LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using LORVIRA.Wiser.GuiLayer.Controls.Tools;
using LORVIRA.Wiser.GuiLayer.Properties;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    public interface WiserMediator: ReferenceMediator
    {
        HelpIdMediator HelpId { get; }
        SubstanceMediator SubstanceMediator { get; }
        MaterialMediator MaterialMediator { get; }
        void ShowKnownSubstances();
        void ShowHelpId();
        void ShowTools();
        void ShowTools(int parentToolId);
        void ShowTool(ToolInfo toolInfo);
    }
}
