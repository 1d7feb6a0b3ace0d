/*
 * Holds a line of text, its notes and a line type; the static finder loads all lines for a primary
 * action through AspireLineItemDAO. The constructor HTML-decodes the text and every note, so
 * readers get plain characters. Equality and hashing use only the decoded Text, so two items with
 * the same text but different notes count as equal.
 */
using System.Collections.Generic;
using System.Net;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class AspireLineItem
	{


		#region Static members

		public static List<AspireLineItem> FindById(int primaryActionId)
		{
			return AspireLineItemDAO.FindByPrimaryActionId(primaryActionId);
		}

		#endregion

		#region Private members

		private string mText;
		private List<string> mNotes;
		private string mLineType;

		#endregion

		#region Constructors

		public AspireLineItem()
		{
		}

		/// <summary>
		/// Decodes the notes in place, so the list the caller passed in is changed too. For
		/// example, an entry "A &amp;amp; B" becomes "A &amp; B". A null list stays null.
		/// </summary>
		public AspireLineItem(string text, List<string> processNotes, string lineType)
		{
            this.mText = WebUtility.HtmlDecode(text);
			this.mNotes = processNotes;
            if (this.mNotes != null)
            {
                for (int i = 0; i < this.mNotes.Count; i++)
                {
                    this.mNotes[i] = WebUtility.HtmlDecode(this.mNotes[i]);
                }
            }
			this.mLineType = lineType;
		}

		#endregion

		#region Public getter methods

		public string Text
		{
			get { return mText; }
		}

		public List<string> Notes
		{
			get { return mNotes; }
		}

		public string LineType
		{
			get { return mLineType; }
		}

		#endregion

		#region Overridden methods

		public override string ToString()
		{
			return Text;
		}

		public override bool Equals(object obj)
		{
			bool result = false;

			if (obj != null && obj is AspireLineItem)
			{
				result = ((AspireLineItem)obj).Text == this.Text;
			}

			return result;
		}

		public override int GetHashCode()
		{
			return this.Text.GetHashCode();
		}

		#endregion
	}
}
