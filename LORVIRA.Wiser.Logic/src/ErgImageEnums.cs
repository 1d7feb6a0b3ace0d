namespace LORVIRA.Wiser.Logic
{
  /// <summary>
  /// The kinds of guide images. Each name is the erg_image_type name it stands for.
  /// </summary>
  public enum ErgImageEnums
  {
    PlacardMarking,
    RailCarPlacard,
    RoadTransportLabel
  }
}
