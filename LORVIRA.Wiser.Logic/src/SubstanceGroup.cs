/*
 * Holds a named group of substances, a search value ID and a flag for whether the group appears in
 * search results; Count reads the size of whatever list Substances holds at that moment.
 */
using System.Collections;

namespace LORVIRA.Wiser.Logic
{
  public class SubstanceGroup
  {
    private string   name;
    private int      searchValueID;
    /// <summary>
    /// A new group is shown in results until this is turned off.
    /// </summary>
    private bool     showInResults = true; 
    private ArrayList substances   = new ArrayList();
    
    public SubstanceGroup()
    {
    }

    public string Name
    {
      get { return name;  }
      set { name = value; }
    }

    public int Count
    {
      get { return substances.Count; }
    }

    public int SearchValueID
    {
      get { return searchValueID; }
      set { searchValueID = value; }
    }

    public ArrayList Substances
    {
      get { return substances;  }
      set {substances=value;}
    }
    /// <summary>
    /// ShowInResults property: This property describes if substance can be shown in search results list. 
    /// </summary>
   public bool ShowInResults
    {
        get { return showInResults; }
        set { showInResults = value; }
    }
  }
}
