/*
 * Describes a named page by width and height, with copy support; ToString returns only the name.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Interface {
public class PageSize
{
  /// <summary>
  /// Starts as an unnamed 1 by 1 page.
  /// </summary>
  public PageSize()
  {
      Name = string.Empty;
      Width = 1.0;
      Height = 1.0;
  }
  public PageSize(string name, double width, double height)
  {
      Name = name;
      Width = width;
      Height = height;
  }
  /// <summary>
  /// A null source leaves the name null and both sizes at 0.0, because no setter runs.
  /// </summary>
  public PageSize(PageSize data)
  {
      if (data != null) {
          Name = data.Name;
          Width = data.Width;
          Height = data.Height;
      }
  }

  public virtual void CopyFrom(PageSize data)
  {
      if (data != null) {
          Name = data.Name;
          Width = data.Width;
          Height = data.Height;
      }
  }

  public virtual string Name {
    get { return _name; }
    set { _name = value; }
  }

  /// <summary>
  /// Zero or negative widths are replaced by 1.0, so -3 stores 1.0.
  /// </summary>
  public virtual double Width {
    get { return _width; }
    set { 
        _width = value;
        if (_width <= 0.0)
            _width = 1.0;
    }
  }

  public virtual double Height {
    get { return _height; }
    set { 
        _height = value;
        if (_height < 0.0)
            _height = 1.0;
  }
  }

  public override string ToString()
  {
      return _name;
  }

  private string _name;
  private double _width;
  private double _height;
}
}
