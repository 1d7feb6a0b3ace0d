/*
 * Base for opening a substance lookup: a subclass builds the query URL, Lookup opens it with
 * Process.Start and returns it, and ToString gives the display name.
 */
using System;
using System.Diagnostics;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Lookup
{
	abstract class OnlineLookup
	{
		private String name;
		public OnlineLookup( String name )
		{
			this.name = name;
		}

		override public String ToString()
		{
			return name;
		}

		public String Name
		{
			get { return name; }
		}

		public String Lookup( Substance substance )
		{
			String url = CreateQuery( substance );
			Process.Start( url );
			return url;
		}

		protected abstract String CreateQuery( Substance s );
	}
}
