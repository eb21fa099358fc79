namespace valsaVia.Interface {
  /// <summary>
  /// effect settings for shapes
  /// </summary>
  public class EffectSettings
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EffectSettings"/> class
    /// </summary>
    public EffectSettings()
    {
    // Each sub-setting object is created once here. Reset and CopyFrom change these instances in
    // place, so storing null through a setter makes them throw.
    _shadowSettings = new ShadowSettings();
    _glowSettings = new GlowSettings();
    _wavyLineSettings = new WavyLineSettings();
    _roundCorners = new RoundCornersSettings();
    }

    /// <summary>
    /// reset data to the default state.
    /// </summary>
    public void Reset()
    {
      _shadowSettings.Reset();
      _glowSettings.Reset();
      _wavyLineSettings.Reset();
      _roundCorners.Reset();
    }

    /// <summary>
    /// copy from another <see cref="EffectSettings"/>
    /// </summary>
    public void CopyFrom(EffectSettings data)
    {
      // A null argument leaves everything unchanged. Each part is copied into the held instance,
      // so the held objects keep their identity.
      if (data != null)
      {
        _shadowSettings.CopyFrom(data.ShadowSettings);
        _glowSettings.CopyFrom(data.GlowSettings);
        _wavyLineSettings.CopyFrom(data.WavyLineSettings);
        _roundCorners.CopyFrom(data.RoundCorners);
      }
    }
    /// <summary>
    /// Gets or sets the <see cref="ShadowSettings"/>.
    /// </summary>
    public ShadowSettings ShadowSettings
    {
      get
      {
        return _shadowSettings;
      }
      set
      {
        _shadowSettings = value;
      }
    }

    /// <summary>
    /// Glow parameters for the shape. See GlowSettings for ranges and defaults.
    /// </summary>
    public GlowSettings GlowSettings
    {
      get
      {
        return _glowSettings;
      }
      set
      {
        _glowSettings = value;
      }
    }
    /// <summary>
    /// Gets or sets the option for simulating wavy line.
    /// </summary>
    public WavyLineSettings WavyLineSettings
    {
      get
      {
        return _wavyLineSettings;
      }
      set
      {
        _wavyLineSettings = value;
      }
    }

    public RoundCornersSettings RoundCorners
    {
      get
      {
        return _roundCorners;
      }
      set
      {
        _roundCorners = value;
      }
    }
    private ShadowSettings _shadowSettings;
    private GlowSettings _glowSettings;
    private WavyLineSettings _wavyLineSettings;
    private RoundCornersSettings _roundCorners;
  }
}
