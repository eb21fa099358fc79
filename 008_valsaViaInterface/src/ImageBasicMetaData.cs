/*
 * Keeps an image's EXIF orientation together with its GPS data. GPS counts as present only when
 * both latitude and longitude lie within their valid ranges.
 */
namespace valsaVia.Interface {
  public class ImageBasicMetaData
  {
    public ImageBasicMetaData()
    {
      _gpsData = new ImageGPSData();
      _orientation = ExifImageOrientation.Unknown;
    }

    public void Clear()
    {
      // Init puts MaxValue sentinels into every GPS field, so HasGPSData is false after Clear.
      _gpsData.Init();
      _orientation = ExifImageOrientation.Unknown;
    }
    public bool HasGPSData
    {
      get
      {
        return _gpsData.HasValidLatitude && _gpsData.HasValidLongitude;
      }
    }

    public ExifImageOrientation ImageExifOrientation
    {
      get
      {
        return _orientation;
      }
      set
      {
        _orientation = value;
      }
    }
    public ImageGPSData GPSData
    {
      get
      {
        return _gpsData;
      }
      set
      {
        _gpsData = value;
      }
    }

    public void CopyFrom(ImageBasicMetaData data)
    {
      if (data != null)
      {
        _orientation = data.ImageExifOrientation;
        // Copies into the existing GPS object instead of sharing the source's.
        _gpsData.CopyFrom(data.GPSData);
      }
    }
    private ImageGPSData _gpsData;
    private ExifImageOrientation _orientation;
  }
}
