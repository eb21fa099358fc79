namespace valsaVia.Interface
{
  /// <summary>
  /// Structure representing a color in HSV system.
  /// </summary>
  public struct HSVColor
  {
    /// <summary>
    /// Hue
    /// </summary>
    public byte Hue;
    /// <summary>
    /// Saturation
    /// </summary>
    public byte Saturation;
    /// <summary>
    /// Value
    /// </summary>
    public byte Value;
    /// <summary>
    /// Constructs a HSVColor structure
    /// </summary>
    public HSVColor(byte H, byte S, byte V)
    {
      // Each component is a byte, so it lies in 0..255.
      Hue = H;
      Saturation = S;
      Value = V;
    }
    /// <summary>
    /// Gets the string description.
    /// </summary>
    public override string ToString()
    {
      // Formats as "(H, S, V)", e.g. "(10, 200, 255)".
      return string.Format("({0}, {1}, {2})", Hue, Saturation, Value);
    }


  }
}
