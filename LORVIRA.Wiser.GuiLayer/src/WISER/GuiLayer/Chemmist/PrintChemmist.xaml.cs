/*
 * Builds a print preview of one Chemmist session. The caller first fills the window with
 * SetPrintContent and then opens it modally with ShowPrintPreview. Print sends the document to the
 * Print command; both buttons close the window.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Chemmist
{
    /// <summary>
    /// Print preview of a Chemmist assessment: the questions with their answers, in the order
    /// given, and the four syndrome scores.
    /// </summary>
    public partial class PrintChemmist : Window
    {
        public PrintChemmist()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The history maps each question to its ChemmistAnswerIDText.
        /// </summary>
        public void SetPrintContent(OrderedDictionary history, double knockdown, double pesticide, double solvent, double irritantGas)
        {
            // Because history is an OrderedDictionary, the lines come out in the order the entries
            // were added. Each entry becomes "question: answer text". A value that is not a
            // ChemmistAnswerIDText throws InvalidCastException.
            IDictionaryEnumerator questionEnum = history.GetEnumerator();
            while (questionEnum.MoveNext())
            {
                string line = questionEnum.Key + ": " + ((ChemmistAnswerIDText)questionEnum.Value).AnswerText;
                mHistoryList.ListItems.Add(new ListItem(new Paragraph(new Run(line))));
            }
            // Each score is rounded to one decimal in the current culture, so 3.456 gives "3.5".
            mKnockdownRun.Text = string.Format("{0:0.0}", knockdown);
            mPesticideRun.Text = string.Format("{0:0.0}", pesticide);
            mSolventRun.Text = string.Format("{0:0.0}", solvent);
            mIrritantGasRun.Text = string.Format("{0:0.0}", irritantGas);
        }

        public void ShowPrintPreview()
        {
            // Blocks until one of the buttons closes the window.
            ShowDialog();
        }

        private void PrintButton_Click(object sender, RoutedEventArgs e)
        {
            // Runs the Print command against mDocReader, then closes the preview.
            ApplicationCommands.Print.Execute(null, mDocReader);
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
