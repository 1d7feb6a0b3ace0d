/*
 * Turns the bound string into a WPF Span, splitting it around each single digit and drawing every
 * digit as a small subscript run while other text stays normal; conversion only goes one way.
 */
using System;
using System.Windows.Data;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding {
    [ValueConversion(typeof(string), typeof(Span))]
    public class FormulaConverter : IValueConverter {
        private const string NUMBER_TOKENIZER = @"(\d)";
        private const string NUMBER_MATCHER = @"\d";
        private const int SUBSCRIPT_FONT_SIZE = 8;

        #region IValueConverter Interface
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            Span spanText = new Span();
            // A null or non-string value becomes an empty string, so the result is then a Span
            // holding one empty run.
            string strFormula = (value is string) ? (string)value : string.Empty;
            // The capturing group keeps each digit as its own piece: "H2O" gives "H", "2", "O",
            // while "C12" gives "C", "1", "", "2", "".
            string[] parsedFormulaSubStrings = Regex.Split(strFormula, NUMBER_TOKENIZER);

            foreach (string formulaSubString in parsedFormulaSubStrings) {
                Span tmpSpan = new Span();
                tmpSpan.Inlines.Add(formulaSubString);

                if (Regex.IsMatch(formulaSubString, NUMBER_MATCHER)) {
                    tmpSpan.BaselineAlignment = BaselineAlignment.Subscript;
                    tmpSpan.FontSize = SUBSCRIPT_FONT_SIZE;
                }
                spanText.Inlines.Add(tmpSpan);
            }

            return spanText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Spans cannot be turned back into text here, so bindings must be one-way.
            throw new NotSupportedException();
        }
        #endregion IValueConverter Interface
    }
}
