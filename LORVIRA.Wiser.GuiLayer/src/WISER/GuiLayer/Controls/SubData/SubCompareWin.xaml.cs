/*
 * Hosts the substance comparison control in its own window. The mediator and substance list pass
 * straight through to the inner control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    /// <summary>
    /// Interaction logic for SubCompareWin.xaml
    /// </summary>
    public partial class SubCompareWin : Window
    {
        public SubCompareWin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both properties read and write the inner control's values, so the window keeps no copy
        /// of its own.
        /// </summary>
        public WiserMediator Mediator
        {
            get { return mSubCompare.Mediator; }
            set { mSubCompare.Mediator = value; }
        }

        public List<Substance> SubstanceList
        {
            get { return mSubCompare.SubstanceList; }
            set { mSubCompare.SubstanceList = value; }
        }
    }
}
