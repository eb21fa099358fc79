namespace valsaVia.Interface {
  /// <summary>
  /// Each value starts at double.MaxValue, which marks it as missing.
  /// </summary>
  public class ImageGPSData
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ImageGPSData"/> class.
    /// </summary>
    public ImageGPSData()
    {
      Init();
    }
    /// <summary>
    /// Initializes the GPS data with sentinel values that represent lack of data.
    /// </summary>
    public void Init()
    {
      // MaxValue lies outside every range tested below, so each HasValid property is false until a
      // real value is set.
      _latitude = double.MaxValue;
      _longitude = double.MaxValue;
      // Altitude has no validity property, so callers have to compare it against MaxValue
      // themselves.
      _altitude = double.MaxValue;
      _imageDirection = double.MaxValue;
    }

    /// <summary>
    /// Gets or sets the longitude of the image.
    /// </summary>
    public double Longitude
    {
      get
      {
        return _longitude;
      }
      set
      {
        _longitude = value;
      }
    }

    /// <summary>
    /// Gets or sets the latitude of the image.
    /// </summary>
    public double Latitude
    {
      get
      {
        return _latitude;
      }
      set
      {
        _latitude = value;
      }
    }
    /// <summary>
    /// Gets or sets the altitude of the GPS position, measured in meters.
    /// </summary>
    public double Altitude
    {
      get
      {
        return _altitude;
      }
      set
      {
        _altitude = value;
      }
    }
    /// <summary>
    /// Direction the camera was pointing when the photograph was taken. measured in degrees.
    /// </summary>
    public double ImageDirection
    {
      get
      {
        return _imageDirection;
      }
      set
      {
        _imageDirection = value;
      }
    }

    /// <summary>
    /// Indicates whether the image direction is valid.
    /// </summary>
    public bool HasValidImageDirection
    {
      get
      {
        // Bounds are inclusive and negative directions pass, e.g. -90 is valid.
        return _imageDirection >= -360 && _imageDirection <= 360;
      }
    }

    /// <summary>
    /// Indicates whether the latitude value is valid.
    /// </summary>
    public bool HasValidLatitude
    {
      get
      {
        return _latitude >= -90 && _latitude <= 90;
      }
    }
    /// <summary>
    /// Indicates whether the longitude value is valid.
    /// </summary>
    public bool HasValidLongitude
    {
      get
      {
        return _longitude >= -180 && _longitude <= 180;
      }
    }

    /// <summary>
    /// Copies the data from another ImageGPSData instance.
    /// </summary>
    public void CopyFrom(ImageGPSData data)
    {
      if (data != null)
      {
        // The setters do no checking, so sentinels and out-of-range values are copied unchanged.
        _longitude = data.Longitude;
        _latitude = data.Latitude;
        _altitude = data.Altitude;
        _imageDirection = data.ImageDirection;
      }
    }
    private double _longitude;
    private double _latitude;
    private double _altitude;
    private double _imageDirection;

  }
}
