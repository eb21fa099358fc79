/*
 * Keeps the emboss values as a plain mutable holder. The constructor runs Init to set the
 * defaults, Init can reset an existing instance later, and CopyFrom takes all four values from
 * another one.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// Emboss effect of the image display: whether it is on, the light angle in degrees, the
    /// strength and the grey level of flat areas. Defaults: off, 45, 10, 160.
    /// </summary>
    public class EmbossSettings
    {
        public const double DefaultAngle = 45;
        public const int DefaultStrength = 10;
        public const int DefaultGreyLevel = 160;

        /// <summary>
        /// No setter checks a range, so any angle, strength or grey level is stored as given.
        /// </summary>
        private bool _useEmboss;
        private double _angle;
        private int _strength;
        private int _greyLevel;

        public EmbossSettings()
        {
            Init();
        }

        public bool UseEmboss
        {
            get { return _useEmboss; }
            set { _useEmboss = value; }
        }

        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public int Strength
        {
            get { return _strength; }
            set { _strength = value; }
        }

        public int GreyLevel
        {
            get { return _greyLevel; }
            set { _greyLevel = value; }
        }

        /// <summary>
        /// Resets in place, so code that holds this object sees the defaults without being handed a
        /// new one.
        /// </summary>
        public void Init()
        {
            _useEmboss = false;
            _angle = DefaultAngle;
            _strength = DefaultStrength;
            _greyLevel = DefaultGreyLevel;
        }

        /// <summary>
        /// A null source leaves all four fields as they are rather than resetting them.
        /// </summary>
        public void CopyFrom(EmbossSettings data)
        {
            if (data != null)
            {
                _useEmboss = data.UseEmboss;
                _angle = data.Angle;
                _strength = data.Strength;
                _greyLevel = data.GreyLevel;
            }
        }
    }
}
