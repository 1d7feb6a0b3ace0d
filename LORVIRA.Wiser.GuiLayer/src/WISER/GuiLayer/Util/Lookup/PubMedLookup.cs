using System;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Lookup
{
	/// <summary>
	/// Looks the substance up in PubMed by its name.
	/// </summary>
	class PubMedLookup : OnlineLookup
	{
		public PubMedLookup()
			: this( "LORVIRA PubMed" )
		{}

		public PubMedLookup( String name ) : base( name ) { }

		protected override String CreateQuery( Substance s )
		{
			return QUERY_URL + Uri.EscapeDataString(s.Name ?? String.Empty);
		}

		private const String QUERY_URL = "http://substances.example/cgi-bin/pubmed.cgi?term=";
	}
}
