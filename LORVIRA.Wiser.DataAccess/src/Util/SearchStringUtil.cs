using System.Text.RegularExpressions;



namespace LORVIRA.Wiser.DataAccess.Util {



    /// <summary>
    /// Turns user search text into SQL LIKE patterns, where the application's '*' wildcard becomes
    /// the SQL '%' wildcard.
    /// </summary>
    class SearchStringUtil {
        public const string WILDCARD_APP = "*";
        public const string WILDCARD_SQL = "%";



        /// <summary>
        /// Cleans the text and wraps it in '%' at both ends. For example "ben zene*" gives
        /// "%benzene%", with no doubled '%' at the end.
        /// </summary>
        public static string PrepareWithWrappedWildcard(string searchString){
	     searchString = PrepareWithEndingWildcard(searchString);
             if (searchString.StartsWith(WILDCARD_SQL) == false){
                searchString = WILDCARD_SQL + searchString ;
             }
            return searchString;
        }

        /// <summary>
        /// Cleans the text and adds one trailing '%' unless it already ends with one. For example
        /// "acet*" gives "acet%" and "acet" gives "acet%".
        /// </summary>
        public static string PrepareWithEndingWildcard(string searchString){
           searchString = Prepare(searchString);
	     if (searchString.EndsWith(WILDCARD_SQL) == false){
            searchString = searchString + WILDCARD_SQL;
	     }
            return searchString;
        }

	
	/**
         * Replace anywhere within the string. Regex expression removes all but 0-9 a-zA-Z and '*'
         * 	 Then converts this application's wildcard '*' (if it exist) to the SQL wildcard '%'
         */
	public static string Prepare(string searchString){
	    // Spaces and punctuation are dropped rather than kept, so "1,3-butadiene" becomes
	    // "13butadiene".
	    System.Text.RegularExpressions.Regex regex = new Regex("[^0-9A-Za-z*]+");
            searchString = regex.Replace(searchString, ""); // A [^abc] expression is a 'negated' character class expression. It matches any character that is not 'a', 'b' or 'c'. The + operator means match the preceding expression one or more times.
            searchString = searchString.Replace(WILDCARD_APP, WILDCARD_SQL) ;
            return searchString;
        }
    }
}
