/*
 * Pairs a single character with a display name as a gallery item.
 */
namespace valsaVia.Interface
{
  public class SpecialCharSymbol:IGalleryItem
  {
    public SpecialCharSymbol()
    {
      _symbol = '\0';
      _name = "";
    }
    /// <summary>
    /// The one-argument form sets the name to an empty string, not null.
    /// </summary>
    public SpecialCharSymbol(char symbol)
    {
      _symbol = symbol;
      _name = "";
    }
    public SpecialCharSymbol(char symbol, string name)
    {
      _symbol = symbol;
      _name = name;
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
    public char Symbol
    {
      get
      {
        return _symbol;
      }
      set
      {
        _symbol = value;
      }
    }
    /// <summary>
    /// Copies both fields; a null source leaves this item unchanged.
    /// </summary>
    public void CopyFrom(SpecialCharSymbol data)
    {
      if (data != null)
      {
        this.Symbol = data.Symbol;
        this.Name = data.Name;
      }
    }

    private char _symbol;
    private string _name;
  }
}
