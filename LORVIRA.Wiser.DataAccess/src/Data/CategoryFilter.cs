/*
 * Holds a selection of substance categories and renders it as text: a parenthesized id set,
 * comma-separated name lists, or one name per line. GetStrIdSet, ToString and ToStringList include
 * only leaf categories. ToShortString instead keeps categories whose parent is not itself
 * selected. Active becomes true when built from a non-empty list, but it can be set independently
 * of the contents.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class CategoryFilter
	{
		
		private static string SET_PREFIX = "(";
		private static string SET_SEPARATOR = ",";
		private static string SET_SUFFIX = ")";
	
		private static string STR_SEPARATOR = ", ";
	
		private static string LIST_SEPARATOR = "\r\n";
	
		private bool mActive;
		private List<SubstanceCategory> mCategories = new List<SubstanceCategory>();
	
		public CategoryFilter()
		{
		}
	
		/// <summary>
		/// A null list throws here because Count is read; an empty list leaves the filter inactive.
		/// </summary>
		public CategoryFilter(List<SubstanceCategory> categories)
		{
			mCategories = categories;
			if(mCategories.Count > 0)
			{
				mActive = true;
			}
		}
	
		public bool Active
		{
			get
			{
				return mActive;
			}
			set
			{
				mActive = value;
			}
		}
	
		public List<SubstanceCategory> Categories
		{
			get
			{
				return mCategories;
			}
			set
			{
				mCategories = value;
			}
		}
	
		/// <summary>
		/// Joins leaf ids with commas inside parentheses, e.g. leaves 4 and 9 plus a non-leaf 2
		/// give "(4,9)"; with no leaves the result is "()".
		/// </summary>
		public string GetStrIdSet()
		{
			StringBuilder sb = new StringBuilder(SET_PREFIX);
		
			bool isFirstIteration = true;
			foreach (SubstanceCategory cat in mCategories)
			{
				if(cat.IsLeaf)
				{
					if(isFirstIteration)
					{
						isFirstIteration = false;
					}
					else
					{
						sb.Append(SET_SEPARATOR);
					}
					sb.Append(cat.SubstanceCategoryId);
				}
			}	
		
			sb.Append(SET_SUFFIX);
			return sb.ToString();
		}
	
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			
			bool isFirstIteration = true;
			foreach (SubstanceCategory cat in mCategories)
			{
				if(cat.IsLeaf)
				{
					if(isFirstIteration)
					{
						isFirstIteration = false;
					}
					else
					{
						sb.Append(STR_SEPARATOR);
					}
					sb.Append(cat.Name);
				}
			}
			return sb.ToString();
		}
	
		/// <summary>
		/// Shows only top-most selected categories: one is printed when its parent is not in the
		/// list, so selecting "Gases" with its children "Toxic" and "Flammable" prints just
		/// "Gases". A category with a null parent is always printed, since IndexOf(null) finds
		/// nothing.
		/// </summary>
		public string ToShortString()
		{
			StringBuilder sb = new StringBuilder();
		
			bool isFirstIteration = true;
			foreach (SubstanceCategory cat in mCategories)
			{
				if(mCategories.IndexOf(cat.Parent) == -1)
				{
					if(isFirstIteration)
					{
						isFirstIteration = false;
					}
					else
					{
						sb.Append(STR_SEPARATOR);
					}
					sb.Append(cat.Name);
				}
			}
			return sb.ToString();
		}
	
		/// <summary>
		/// Each leaf name is prefixed with indent, and names are joined with CRLF with no trailing
		/// line break.
		/// </summary>
		public string ToStringList(string indent)
		{
			StringBuilder sb = new StringBuilder();
			
			bool isFirstIteration = true;
			foreach (SubstanceCategory cat in mCategories)
			{
				if(cat.IsLeaf)
				{
					if(isFirstIteration)
					{
						isFirstIteration = false;
					}
					else
					{
						sb.Append(LIST_SEPARATOR);
					}
					sb.Append(indent);
					sb.Append(cat.Name);
				}
			}
			return sb.ToString();
		}
	}
}
