/*
 * Declares a titled tool that callers set up with one string argument.
 */
using System;

namespace LORVIRA.Wiser.GuiElements.Controls.Tools
{
    public interface GenericTool
    {
        String ToolTitle
        {   get; }

        void Initialize(String arg);
    }
}
