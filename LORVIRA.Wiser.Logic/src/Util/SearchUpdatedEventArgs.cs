/*
 * Event data carrying one flag, fixed in the constructor and read-only afterward.
 */
using System;

namespace LORVIRA.Wiser.Logic.Util
{
  public class SearchUpdatedEventArgs : EventArgs 
  {
    private bool newSearch;
    
    public SearchUpdatedEventArgs (bool newSearch)
    {
      this.newSearch = newSearch;
    }
    
    public bool NewSearch
    {
      get {return newSearch;}
    }
  }
}
