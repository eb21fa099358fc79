/*
 * Describes a toolbox item that is either image bytes or a shape string, with a rotation, an alpha
 * and a Guid identity. Each constructor assigns a fresh Guid. CopyFrom takes over the source ID,
 * so a copy carries the same identity as its source.
 */
using System;
using System.Drawing;

namespace valsaVia.Interface {
  public class CustomToolItem
  {
    public CustomToolItem()
    {
      _dataImage = null;
      _dataShape = "";
      _rotation = 0;
      _alpha = 255;
      _id = Guid.NewGuid();
      _type = ExtendedToolboxItemType.Image;
    }
    /// <summary>
    /// Opacity goes straight into the field and skips the Alpha clamp, and ShapeData is left null.
    /// </summary>
    public CustomToolItem(string name, double rotation, int opacity, byte[] dataImage)
    {
      _id = Guid.NewGuid();
      _name = name;
      _rotation = rotation;
      _alpha = opacity;
      _dataImage = dataImage;
      _type = ExtendedToolboxItemType.Image;
    }
    /// <summary>
    /// Rotation and alpha keep their field defaults of 0 here, and ImageData stays null.
    /// </summary>
    public CustomToolItem(string name, string strShape)
    {
      _id = Guid.NewGuid();
      _name = name;
      _dataShape = strShape;
      _type = ExtendedToolboxItemType.Shape;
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
    public byte[] ImageData
    {
      get
      {
        return _dataImage;
      }
      set
      {
        _dataImage = value;
      }
    }
    /// <summary>
    /// Get or set the shape string.
    /// </summary>
    public string ShapeData
    {
      get
      {
        return _dataShape;
      }
      set
      {
        _dataShape = value;
      }
    }
    public double Rotation
    {
      get
      {
        return _rotation;
      }
      set
      {
        _rotation = value;
        // Negative angles become 0, and any angle of 360 or more becomes 360, so 400 reads back as
        // 360.
        if (_rotation < 0.0)
        {
          _rotation = 0.0;
        }
        if (_rotation >= 360.0)
        {
          _rotation = 360.0;
        }
      }
    }
    public int Alpha
    {
      get
      {
        return _alpha;
      }
      set
      {
        _alpha = value;
        // Keeps alpha in 0 to 255, so 300 becomes 255 and -5 becomes 0.
        if (_alpha < 0)
        {
          _alpha = 0;
        }
        if (_alpha > 255)
        {
          _alpha = 255;
        }
      }
    }

    public Guid ID
    {
      get
      {
        return _id;
      }
      set
      {
        _id = value;
      }
    }
    /// <summary>
    /// Gets or sets the type of ther item.
    /// </summary>
    public ExtendedToolboxItemType ItemType
    {
      get
      {
        return _type;
      }
      set
      {
        _type = value;
      }
    }

    public void CopyFrom(CustomToolItem data)
    {
      if (data == null)
      {
        return;
      }
      _name = data.Name;
      _rotation = data.Rotation;
      _alpha = data.Alpha;
      _id = data.ID;
      _type = data.ItemType;
      _dataShape = data.ShapeData;
      // The bytes go into a new array, so later edits to the source array don't reach this item; a
      // null source image becomes an empty array, not null.
      int len = data.ImageData == null ? 0 : data.ImageData.Length;
      _dataImage = new byte[len];
      if (len > 0)
      {
        Array.Copy(data.ImageData, _dataImage, len);
      }
    }

    /// <summary>
    /// Clears the content and the look but keeps the name, the ID and the item type.
    /// </summary>
    public void Reset()
    {
      _dataImage = null;
      _dataShape = "";
      _rotation = 0;
      _alpha = 255;
    }

    private string _name;
    private byte[] _dataImage;
    private double _rotation;
    private int _alpha;
    private Guid _id;
    private ExtendedToolboxItemType _type;
    private string _dataShape;
  }
}
