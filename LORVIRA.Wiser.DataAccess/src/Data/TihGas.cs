/*
 * Holds the data for one gas: its guide page number, formula and name, set through the constructor
 * or the properties.
 */
using System;

namespace LORVIRA.Wiser.DataAccess.Data
{
  public class TihGas
  {
    private int guidePage;
    private string formula;
    private string gasName;

    public TihGas()
    {
    }
    
    public TihGas(int guidePage, string gasFormula, string gasName)
    {
      this.guidePage = guidePage;
      // The gasFormula argument is stored as Formula.
      formula = gasFormula;
      this.gasName = gasName;
    }


    public int GuidePage
    {
      get { return guidePage; }
      set { this.guidePage = value; }
    }

    public String Formula
    {
      get { return formula; }
      set { this.formula = value; }
    }

    public String GasName
    {
      get { return gasName; }
      set { this.gasName = value; }
    }
  }
}
