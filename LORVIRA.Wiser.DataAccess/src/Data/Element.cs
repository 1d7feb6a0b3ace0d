/*
 * Pairs an element id with its data string and an optional list of bibliographies; equality and
 * hashing use only the id.
 */
using System;
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Element
	{
		/// <summary>
		/// This overload leaves Bibliographies null, so callers must not assume a list exists.
		/// </summary>
		public Element(int elementId, string wiserData) : this(elementId, wiserData, null) {}
   
		public Element(int elementId, string wiserData, List<Biblio> bibliographies)
		{
			mElementId = elementId;
			mWiserData = wiserData;
			mBibliographies = bibliographies;
		}
	
		private int mElementId;
		public int ElementId
		{
			get { return mElementId; }
		}
	
		private string mWiserData;
		public string WiserData
		{
			get {return mWiserData;}
		}
	
		private List<Biblio> mBibliographies = null;
		public List<Biblio> Bibliographies
		{
			get {return mBibliographies;}
		}
	
		public override bool Equals(System.Object obj)
		{
			// The exact-type test means a subclass instance never equals an Element, even with the
			// same id.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			return this.mElementId == ((Element)obj).mElementId;
		}

		public override int GetHashCode()
		{
			return mElementId.GetHashCode();
		}
	}
}
