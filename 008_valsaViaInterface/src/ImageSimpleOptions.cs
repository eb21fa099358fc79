/*
 * Groups simple image adjustments: a flip setting, a rotation value, a negative flag and color
 * replacement settings. Init, Reset and CopyFrom all work on the existing FlipSettings and
 * ColorReplacementSettings objects instead of replacing them. The ImageFlip setter is the only way
 * to swap in a different flip object. Equals compares all four parts, so it can tell whether two
 * option sets would apply the same adjustments.
 */
using System;

// using SyriLix.ImageProcessing;  (nothing of it is used here: FlipSettings and ColorReplacementSettings are this part's own)

namespace valsaVia.Interface
{
    public class ImageSimpleOptions
    {
        public ImageSimpleOptions()
        {
            _flip = new FlipSettings();
            _colorReplacement = new ColorReplacementSettings();
            _rotation = 0.0;
            _isNegative = false;
        }

        public FlipSettings ImageFlip
        {
            get
            {
                return _flip;
            }

            set
            {
                _flip = value;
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
            }
        }

        public bool IsNegative
        {
            get
            {
                return _isNegative;
            }

            set
            {
                _isNegative = value;
            }
        }

        public ColorReplacementSettings ColorReplacementSettings
        {
            get
            {
                return _colorReplacement;
            }
        }

        /// <summary>
        /// Differs from Reset only in calling Init rather than Reset on the flip settings. Both
        /// clear rotation, the negative flag and color replacement.
        /// </summary>
        public void Init()
        {
            _rotation = 0.0;
            _isNegative = false;

            _flip.Init();
            _colorReplacement.Reset();
        }

        public void Reset()
        {
            _rotation = 0.0;
            _isNegative = false;
            _flip.Reset();
            _colorReplacement.Reset();
        }

        /// <summary>
        /// Toggles the flag, so two calls restore the original state.
        /// </summary>
        public void InvertColors()
        {
            this.IsNegative = !this.IsNegative;
        }

        public void CopyFrom(ImageSimpleOptions data)
        {
            if (data != null)
            {
                // Fields are written directly; the rotation and negative-flag setters do no
                // validation in any case.
                _rotation = data.Rotation;
                _isNegative = data.IsNegative;
                _flip.CopyFrom(data.ImageFlip);
                _colorReplacement.CopyFrom(data.ColorReplacementSettings);
            }
        }

        public override bool Equals(object obj)
        {
            ImageSimpleOptions data = obj as ImageSimpleOptions;

            if (data == null)
            {
                return false;
            }

            // Reference check, so comparing an object with itself skips the field comparisons.
            if (data == this)
            {
                return true;
            }

            if (data.IsNegative != this.IsNegative)
            {
                return false;
            }

            // Rotations count as equal when they differ by at most 1e-15, an absolute tolerance
            // that does not scale with the angle's size.
            if (Math.Abs(this.Rotation - data.Rotation) > 1e-15)
            {
                return false;
            }

            if (!this.ImageFlip.Equals(data.ImageFlip))
            {
                return false;
            }

 
            // Color replacement is compared last; any earlier mismatch has already returned false.
            if (!ColorReplacementSettings.Equals(data.ColorReplacementSettings, this.ColorReplacementSettings))
            {
                return false;
            }

            return true;
        }

        private FlipSettings _flip;
        private double _rotation;
        private bool _isNegative;
        private ColorReplacementSettings _colorReplacement;
    }
}
