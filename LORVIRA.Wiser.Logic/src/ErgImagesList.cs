using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic
{
  /// <summary>
  /// The guide images of one kind (placards, rail cars or road trailers), in display order.
  /// </summary>
  public class ErgImagesList
  {
    private ErgImageEnums mErgImageType = ErgImageEnums.PlacardMarking;
    private bool mRestrictToSearchValues;

    public ErgImageEnums ErgImageType
    {
      get { return mErgImageType; }
      set { mErgImageType = value; }
    }

    /// <summary>
    /// When true, only images tied to a search value are listed, so each one can be searched on.
    /// </summary>
    public bool RestrictToSearchValues
    {
      get { return mRestrictToSearchValues; }
      set { mRestrictToSearchValues = value; }
    }

    /// <summary>
    /// Read from the database on each get, for the current kind.
    /// </summary>
    public List<ErgImage> Images
    {
      get { return ErgImage.RetrieveImages(ErgImage.RetrieveImageType(mErgImageType.ToString()), mRestrictToSearchValues); }
    }
  }
}
