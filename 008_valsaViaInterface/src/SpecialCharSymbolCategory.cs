/*
 * Groups a UnicodeCategory with a name and a low and a high integer boundary. All four are set at
 * construction and can be changed later through the properties.
 */
namespace valsaVia.Interface
{
  public class SpecialCharSymbolCategory
  {
    public SpecialCharSymbolCategory(System.Globalization.UnicodeCategory cateogry, string name, int boundaryLow, int boundaryHigh)
    {
      _cateogry = cateogry;
      _name = name;
      // Both boundaries are stored as given, and nothing checks that the low one does not exceed
      // the high one.
      _boundaryLow = boundaryLow;
      _boundaryHigh = boundaryHigh;
    }
    public System.Globalization.UnicodeCategory Category
    {
      get
      {
        return _cateogry;
      }
      set
      {
        _cateogry = value;
      }
    }
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }
    public int LowBoundary
    {
      get
      {
        return _boundaryLow;
      }
      set
      {
        _boundaryLow = value;
      }
    }


    public int HighBoundary
    {
      get
      {
        return _boundaryHigh;
      }
      set
      {
        _boundaryHigh = value;
      }
    }

    private System.Globalization.UnicodeCategory _cateogry;
    private int _boundaryLow;
    private int _boundaryHigh;
    private string _name;
  }
}
