/*
 * Holds one group rendering choice as a settings object that can be copied, reset to Unknown and
 * cloned.
 */
using System;
/// <summary>
/// ShapeMiscSettings store small data that do not need a class itself.
/// </summary>
namespace valsaVia.Interface {
  public class ShapeMiscSettings : IDataSettings, ICloneable
  {
    public GroupRenderingType GroupRendering {
      get {
        return _groupRender;
      }
      set {
        _groupRender = value;
      }
    }
    #region IDataSettings Members
    public void CopyFrom(IDataSettings data)
    {
      // Null, or an argument of any other IDataSettings type, is ignored and leaves the value as
      // it is.
      ShapeMiscSettings miscSettings = data as ShapeMiscSettings;
      if (miscSettings != null) {
        _groupRender = miscSettings.GroupRendering;
      }
    }

    public void Reset()
    {
      _groupRender = GroupRenderingType.Unknown;
    }

    #endregion

    #region ICloneable Members
    /// <summary>
    /// Being virtual, this can be overridden by a derived type; this version creates a plain
    /// ShapeMiscSettings with only the rendering choice set.
    /// </summary>
    public virtual object Clone()
    {
      ShapeMiscSettings miscSettings = new ShapeMiscSettings();
      miscSettings.GroupRendering = _groupRender;
      return miscSettings;
    }
    #endregion
    private GroupRenderingType _groupRender = GroupRenderingType.Unknown;
  }
}
