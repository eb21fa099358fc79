namespace valsaVia.Interface {
  /// <summary>
  /// Represents an item in the gradient gallery.
  /// </summary>
  public class GradientGalleryItem:IGalleryItem {

    public GradientGalleryItem()
    {
      // Name starts as an empty string and Data as a new GradientSettings.
      _name = "";
    _data = new GradientSettings();
    }

    /// <summary>
    /// Gets or sets the name of this item.
    /// </summary>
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
    /// <summary>
    /// Gets or sets the gradient settings.
    /// </summary>
    public GradientSettings Data
    {
      get
      {
        return _data;
      }
      set
      {
        _data = value;
      }
    }

    public void CopyFrom(GradientGalleryItem data)
    {
      if (data != null)
      {
        this.Name = data.Name;
        // The gradient is copied into the existing Data instance, so Data must not be null here.
        this.Data.CopyFrom(data.Data);
      }
    }
    private string _name;
    private GradientSettings _data;
  }
}
