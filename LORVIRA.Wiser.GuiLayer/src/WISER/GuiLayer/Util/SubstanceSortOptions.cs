/*
 * Maps SubstanceSortOrder values to display text and back, and to their position in declaration
 * order. PopulateControl fills a combo in that same order. Display text replaces underscores with
 * spaces, except UN_NA, which becomes "UN/NA".
 */
using System;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util
{
	class SubstanceSortOptions
	{
		public static void PopulateControl(ComboBox control)
		{
			control.Items.Clear();
			foreach (SubstanceSortOrder sortOrder in Enum.GetValues(typeof(SubstanceSortOrder)))
			{
				control.Items.Add(TranslateSelection(sortOrder));
			}
			control.SelectedIndex = 0;
		}

		public static string TranslateSelection(SubstanceSortOrder sortOrder)
		{
			if (sortOrder == SubstanceSortOrder.UN_NA)
			{
				// hack
				return sortOrder.ToString().Replace('_', '/');	
			}

			return sortOrder.ToString().Replace('_', ' ');
		}

		public static SubstanceSortOrder TranslateSelection(string sortSelection)
		{
			// Turns both '/' and ' ' back into '_', so each display text maps back to its value.
			// Unknown text makes Enum.Parse throw.
			sortSelection = sortSelection.Replace('/', '_').Replace(' ', '_');
			return (SubstanceSortOrder)Enum.Parse(typeof(SubstanceSortOrder), sortSelection);
		}

		public static int GetIndex(SubstanceSortOrder sortOrder)
		{
			// A value not found yields the number of enum values.
			int index = 0;
			foreach (SubstanceSortOrder so in Enum.GetValues(typeof(SubstanceSortOrder)))
			{
				if (so.Equals(sortOrder)) 
				{ 
					break;
				}
				index++;
			}
			return index;
		}
	}
}
