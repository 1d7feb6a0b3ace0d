// Stand-in for the ImageHyperlink of the commercial WinForms navigation library Divelements.Navisight
// (not this project's code; no registry serves it). Wiser.GuiLayer's ToolDockWin sets its Text and Tag and listens
// to LinkClicked; here it is a label drawn as a link that raises LinkClicked when clicked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.Navisight
{
	public class ImageHyperlink : Label
	{
		public ImageHyperlink()
		{
			AutoSize = true;
			ForeColor = SystemColors.HotTrack;
			Font = new Font(Font, FontStyle.Underline);
			Cursor = Cursors.Hand;
		}

		public event EventHandler LinkClicked;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (LinkClicked != null)
				LinkClicked(this, e);
		}
	}
}
