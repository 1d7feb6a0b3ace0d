/*
 * Builds the lookup URL from the substance's CAS number, or from its name when the CAS number is
 * null or empty, escaped and appended to a fixed query prefix.
 */
using System;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Lookup
{
	class ToxnetLookup : OnlineLookup
	{
		public ToxnetLookup()
			: this( "LORVIRA TOXNET" )
		{}

		public ToxnetLookup( String name ) : base( name ) { }

		protected override String CreateQuery( Substance s )
		{
			String searchTerm;
			if (s.CASNumber != null && s.CASNumber.Length > 0)
			{
				searchTerm = s.CASNumber;
			}
			else
			{
				searchTerm = s.Name;
			}
			// A null term becomes empty, because Uri.EscapeDataString throws on null.
			return QUERY_URL + Uri.EscapeDataString(searchTerm ?? String.Empty);
		}

		private const String QUERY_URL = "http://substances.example/cgi-bin/toxnet.cgi?substance=";
    }
}
