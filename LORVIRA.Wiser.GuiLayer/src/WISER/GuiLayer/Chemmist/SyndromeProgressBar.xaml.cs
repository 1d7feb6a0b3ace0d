using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Chemmist
{
    /// <summary>
    /// One syndrome bar of the Chemmist. Its title and reference document come from the
    /// syndrome's row; the title opens the document through the mediator.
    /// </summary>
    public partial class SyndromeProgressBar : UserControl
    {
        private Chemmist.SyndromeId mSyndrome;
        private string mRefDocName;

        public WiserMediator Mediator { get; set; }

        public Chemmist.SyndromeId Syndrome
        {
            get { return mSyndrome; }
            set
            {
                mSyndrome = value;
                ChemmistSyndrome syndrome = ChemmistSyndrome.AllSyndromes.Find(s => s.DbId == (int)value);
                mTitleRun.Text = syndrome.Title;
                mRefDocName = syndrome.RefDocName;
            }
        }

        public SyndromeProgressBar()
        {
            InitializeComponent();
        }

        private void Title_Click(object sender, RoutedEventArgs e)
        {
            Mediator.ShowReferenceDoc(ReferenceFactory.Instance.CreateDocument(mRefDocName));
        }
    }
}
