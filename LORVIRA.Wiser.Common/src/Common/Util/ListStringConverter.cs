using System;
using System.Collections;
using System.Text;

namespace LORVIRA.Wiser.Common.Util
{
	/// <summary>
	/// This class supports the convertion from a String into a
	/// ArrayList and vice-verso.
	/// </summary>
	public class ListStringConverter
	{
		public ListStringConverter()
		{
		}

		/// <summary>
		/// Convert a Pcm Codes ArrayList into a String.
		/// </summary>
		/// <returns>ArrayList converted into a String</returns>
		/// <param name="list">A Pcm Codes ArrayList.</param>
		public static StringBuilder ListToString(ArrayList list)
		{
			StringBuilder strBuilder = null;

			if (list != null)
			{
				strBuilder = new StringBuilder();
				// Every element must be a boxed Int32, or this cast throws.
				foreach (Int32 code in list)
				{
					// The first code gets no separator: {3, 17} becomes "3, 17".
					if (strBuilder.Length < 1)
					{
						strBuilder.Append(code);
					}
					else
					{
						strBuilder.Append(", ");
						strBuilder.Append(code);
					}
				}
			}

			return strBuilder;
		}

		/// <summary>
		/// Convert a Pcm Codes String into a ArrayList.
		/// </summary>
		/// <returns>String converted into an ArrayList</returns>
		/// <param name="stringBuilder">A Pcm Codes String.</param>
		public static ArrayList StringToList(StringBuilder stringBuilder)
		{
			ArrayList list = null;
			string[] listInStrings;

			if (stringBuilder != null)
			{
				list = new ArrayList();
				string text = stringBuilder.ToString();
				char[] delimitador = (",").ToCharArray();
				listInStrings = text.Split(delimitador);
				foreach (string code in listInStrings)
				{
					// Empty pieces from doubled or trailing commas are skipped; Int32.Parse
					// accepts the space after each comma, so ListToString output parses back.
					if (!code.Equals(""))
						list.Add(Int32.Parse(code));
				}
			}

			return list;
		}
	}
}
