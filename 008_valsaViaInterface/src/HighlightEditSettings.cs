using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
/// <summary>
/// Derived class that can also store data related
/// to the HighlightEdit tool.  Basically extra data
/// for editing an object.
/// </summary>
  public class HighlightEditSettings : HighlightSettings
  {
    private bool _popupHighlightSettings = true;

    public bool PopupHighlightSettings {
      get { return _popupHighlightSettings; }
      set { _popupHighlightSettings = value; }
    }

    /// <summary>
    /// The base class copies the shared highlight data. The popup flag is copied only when the
    /// source is also an edit-settings object.
    /// </summary>
    public override void CopyFrom(IDataSettings data)
    {
      base.CopyFrom(data);

      if (data is HighlightEditSettings)
        PopupHighlightSettings = ((HighlightEditSettings)data).PopupHighlightSettings;
    }

    public override void Reset()
    {
      base.Reset();
      PopupHighlightSettings = true;
    }
    /// <summary>
    /// Clone goes through CopyFrom, so it picks up whatever the base CopyFrom copies as well.
    /// </summary>
    public override object Clone()
    {
      HighlightEditSettings block = new HighlightEditSettings();
      block.CopyFrom(this);
      return block;
    }

  } // end HighlightEditSettings
} //end namespace
