using System;
using System.Windows.Forms;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
	/// <summary>
	/// Control to help link to a summary reference.
	/// </summary>
	public partial class RefHelper : UserControl
	{
		private ErgMediator mErgMediator;
		private string mFileName;
		
		/// <summary>
		/// Creates the user control.
		/// </summary>
		public RefHelper()
		{
			InitializeComponent();

			// The tooltip is attached to the button, which fills the whole control, so it shows
			// anywhere over the icon.
			ToolTip toolTip = new System.Windows.Forms.ToolTip();
			toolTip.SetToolTip(this.mRefButton, Properties.Resources.RefHelperToolTip);
		}

        /// <summary>
        /// Gets or sets reference of Erg mediator contained with this control
        /// </summary>
		public ErgMediator Mediator
		{
			get	
			{	
				return mErgMediator;		
			}

			set	
			{	
				mErgMediator = value;		
			}
		}

        /// <summary>
        /// Gets or sets the file name of the document referenced by user control as link.
        /// </summary>
		public string FileName
		{
			get
			{
				return mFileName;
			}
			set
			{
				mFileName = value;
			}
		}

        /// <summary>
        /// Event-handler for clicking the button and opens the reference document.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void mRefButton_Click(object sender, EventArgs e)
		{
			// The click does nothing until both Mediator and FileName are set, so the control can
			// sit on a form before it is wired up.
			if (mErgMediator != null && mFileName != null)
			{
				mErgMediator.ShowReference(mFileName);
			}
		}
	}
}
