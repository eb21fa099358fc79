/*
 * Pairs an integer type code with an IDataSettings instance and an optional
 * ShapeElementaryPropertyType. The property type defaults to None when the constructor argument is
 * left out.
 */
namespace valsaVia.Interface
{
  public class DataSettingsItem
  {
    public DataSettingsItem(int type, IDataSettings settings, ShapeElementaryPropertyType specifiedProperty = ShapeElementaryPropertyType.None
      )
    {
      _type = type;
      // Stores the reference as given, so changes made through it are seen by every holder of the
      // same settings object.
      _settings = settings;
      _specifiedProperty = specifiedProperty;
    }

    /// <summary>
    /// Gets or sets the data type.
    /// </summary>
    public int DataType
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
    /// <summary>
    /// Gets or sets the stored data, a <see cref="IDataSettings"/> instance.
    /// </summary>
    public IDataSettings Settings
    {
      get
      {
        return _settings;
      }
      set
      {
        _settings = value;
      }
    }

    public ShapeElementaryPropertyType SpecifedProperty
    {
      get
      {
        return _specifiedProperty;
      }
      set
      {
        _specifiedProperty = value;
      }
    }

    private int _type;
    private IDataSettings _settings;
    private ShapeElementaryPropertyType _specifiedProperty;
  }
}
