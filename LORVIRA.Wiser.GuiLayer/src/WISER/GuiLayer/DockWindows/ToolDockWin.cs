/*
 * A dockable window that turns clicks on tool hyperlinks into ToolRequested events.
 * InitializeHyperlink stores a ToolItem in a link's Tag and hooks its click, and Link_LinkClicked
 * reads that Tag back to raise the event with the item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TD.SandDock;
using Divelements.Navisight;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.Tools;

namespace LORVIRA.Wiser.GuiLayer.DockWindows
{
	public class ToolDockWin : UserDockableWindow
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set only by the constructor that takes a mode; the parameterless constructor leaves the
		/// default value.
		/// </summary>
		private AppMode mMode;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ToolDockWin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ToolDockWin";
			this.ResumeLayout(false);

		}
		#endregion

		public ToolDockWin()
		{
			InitializeComponent();
		}

		public ToolDockWin(AppMode mode) : this()
		{
			mMode = mode;
		}

		public AppMode Mode { get { return mMode; } }

		public event ToolEventHandler ToolRequested;

		protected virtual void OnToolRequested(ToolEventArgs e)
		{
			// With no subscribers the request is dropped.
			if(ToolRequested != null)
				ToolRequested(this, e);
		}

		protected virtual void Link_LinkClicked(object sender, EventArgs e)
		{
			Control control = sender as Control;
			// Clicks from controls whose Tag is not a ToolItem raise nothing.
			if(sender != null && control.Tag != null && control.Tag is ToolItem)
				OnToolRequested(new ToolEventArgs((ToolItem)control.Tag));
		}
		
		protected void InitializeHyperlink(ImageHyperlink link, ToolItem.Tool tool)
		{
			ToolItem item = ToolItem.RetrieveToolItem(tool);
			// Link_LinkClicked reads this Tag back to build the event arguments.
			link.Tag = item;
			link.Text = item.Name;
			// Each call adds another handler, so initializing one link twice raises the event
			// twice per click.
			link.LinkClicked += new EventHandler(Link_LinkClicked); 
		}
	}
}
