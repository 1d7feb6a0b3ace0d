/*
 * Makes a set of tool strip buttons act as radio buttons: checking one unchecks the rest, and
 * unless AllowDisable is set, unchecking the checked button turns it back on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    class TSButtonRadioGroup
    {
        private List<ToolStripButton> mRadioList = new List<ToolStripButton>();
       
        /// <summary>
        /// When true, the checked button may be unchecked, leaving no button checked.
        /// </summary>
        private bool mAllowDisable = false;
        public bool AllowDisable {
            get { return mAllowDisable; }
            set { mAllowDisable = value; }
        }

        private bool mIgnoreEvents = false;

        public TSButtonRadioGroup() { }

        public void AddButton(ToolStripButton button)
        {
            mRadioList.Add(button);
            // CheckOnClick lets a click toggle the button, which raises the CheckedChanged event
            // handled below.
            button.CheckOnClick = true;
            button.CheckedChanged += new EventHandler(button_CheckedChanged);
        }

        public void RemoveButton(ToolStripButton button)
        {
            if (mRadioList.Contains(button))
            {
                mRadioList.Remove(button);
                button.CheckedChanged -= button_CheckedChanged;
            }
        }

        void button_CheckedChanged(object sender, EventArgs e)
        {
            if (mIgnoreEvents)
                return;

            // Stays set while buttons are changed here, so the CheckedChanged events those changes
            // raise return at once instead of recursing.
            mIgnoreEvents = true;
            
            foreach (ToolStripButton tsbutton in mRadioList)
            {
                ToolStripButton senderBtn = (ToolStripButton)sender;
                if (senderBtn.Checked)
                {
                    if (!tsbutton.Equals(senderBtn))
                    {
                        // The sender is checked here, so every other button is set to false.
                        tsbutton.Checked = !senderBtn.Checked;
                    }
                }
                else if (!mAllowDisable)
                    senderBtn.Checked = true;
            }

            mIgnoreEvents = false;
        }
    }
}
