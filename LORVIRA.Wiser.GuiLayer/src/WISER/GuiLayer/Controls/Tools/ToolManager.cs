/*
 * Opens tool controls in their own floating windows and keeps at most one live window per reuse
 * key. ShowTool looks the key up in toolMap_. If the window is still alive, it is reinitialized
 * with the new argument, restored if minimized and brought to front. Otherwise the factory builds
 * a new tool, its control is wrapped in a sizable form centred on the host's form, and the pair is
 * recorded. When a tool form is disposed, its handler removes the entry by the key kept in the
 * form's Tag, so the next call with that key builds a fresh window.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiLayer.Controls.Tools;
using LORVIRA.Wiser.GuiElements.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    public class ToolManager
    {
        #region Fields
        /// <summary>
        /// Keyed by ReuseHashCode. Entries leave only through toolForm_Disposed, or by being
        /// overwritten in ShowTool when their form was already disposed.
        /// </summary>
        private Dictionary<int, ToolTracker> toolMap_ = new Dictionary<int, ToolTracker>();
        private Control host_;
        /// <summary>
        /// Looked up from host_ on the first new window and then cached, so a later move of host_
        /// to another form is not picked up.
        /// </summary>
        private Form hostForm_;

        #endregion

        /// <summary>
        /// Tool windows are centred on the form that holds host.
        /// </summary>
        public ToolManager(Control host)
        {
            host_ = host;
        }

        public void ShowTool(ToolInfo toolInfo)
        {
            // A key whose form is already disposed falls through to the creation path, and its
            // stale entry is overwritten below.
            if (toolMap_.ContainsKey(toolInfo.ReuseHashCode) &&
                !toolMap_[toolInfo.ReuseHashCode].ToolForm.IsDisposed)
            {
                toolMap_[toolInfo.ReuseHashCode].Tool.Initialize(toolInfo.Arg);
                if (toolMap_[toolInfo.ReuseHashCode].ToolForm.WindowState == FormWindowState.Minimized)
                {
                    toolMap_[toolInfo.ReuseHashCode].ToolForm.WindowState = FormWindowState.Normal;
                }
                toolMap_[toolInfo.ReuseHashCode].ToolForm.BringToFront();
                return;
            }
            Tool tool = ToolControlFactory.Instance.CreateToolControl(toolInfo);
            // The cast throws if the factory returns a control that is not a UserControl.
            UserControl ctrl = (UserControl)tool.Control;
            Form toolForm = new Form();
            toolForm.SuspendLayout();
            // The client area matches the control's size, and anchoring to all four sides
            // stretches the control when the user resizes the window.
            toolForm.ClientSize = ctrl.Size;
            ctrl.Location = new System.Drawing.Point( 0, 0 );
            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            toolForm.Controls.Add( ctrl );
            toolForm.FormBorderStyle = FormBorderStyle.Sizable;
            // Manual placement lets the location set by FormUtil.CenterForm take effect instead of
            // a system default.
            toolForm.StartPosition = FormStartPosition.Manual;

            if (hostForm_ == null)
            {
                hostForm_ = host_.FindForm();
            }
            FormUtil.CenterForm( toolForm, hostForm_ );

            toolForm.Text = tool.ToolTitle;
            toolForm.ShowIcon = false;
            toolMap_[toolInfo.ReuseHashCode] = new ToolTracker( tool, toolForm );
            // The key is stored in Tag so the Disposed handler knows which entry to remove.
            toolForm.Tag = toolInfo.ReuseHashCode;
            toolForm.Disposed += new EventHandler( toolForm_Disposed );
            toolForm.ResumeLayout( true );
            ctrl.ResumeLayout( true );
            toolForm.Show();
        }

        private void toolForm_Disposed(object sender, EventArgs e)
        {
            Form toolForm = sender as Form;
            if (toolForm != null)
            {
                // Unboxes the int key that ShowTool stored in Tag.
                toolMap_.Remove((int)toolForm.Tag);
            }
        }

        #region Nested Types

        /// <summary>
        /// Pairs a tool with the form hosting it, so ShowTool can reinitialize the tool and restore
        /// its window.
        /// </summary>
        private class ToolTracker
        {
            Tool mTool;
            Form mToolForm;

            public ToolTracker(Tool tool, Form toolForm)
            {
                mTool = tool;
                mToolForm = toolForm;
            }

            public Tool Tool
            {
                get { return mTool; }
            }

            public Form ToolForm
            {
                get { return mToolForm; }
            }
        }
        #endregion
    }
}
