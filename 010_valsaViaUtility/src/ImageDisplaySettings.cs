/*
 * Wraps an ImageOptions and adds an EXIF orientation kept beside it. Most properties read and
 * write the wrapped options directly. ActualRotation translates between the stored Rotation and
 * the rotation once the orientation's implied turn is added. CopyFrom copies another settings
 * object value by value. Scalars are assigned, and the nested settings objects are filled through
 * their own CopyFrom.
 */
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ImageDisplaySettings : IImageDisplaySettings
    {
        /// <summary>
        /// Starts from a new ImageOptions and Horizontal orientation, which adds no rotation.
        /// </summary>
        public ImageDisplaySettings()
        {
            _orientation = ExifImageOrientation.Horizontal;
            _data = new ImageOptions();
        }

        /// <summary>
        /// The given options are used as they are; only the orientation is defaulted to Horizontal.
        /// </summary>
        public ImageDisplaySettings(ImageOptions data)
        {
            _orientation = ExifImageOrientation.Horizontal;
            _data = data;
        }

        public ImageDisplaySettings(ImageOptions data, ExifImageOrientation orientation)
        {
            _orientation = orientation;
            _data = data;
        }

        public CanvasSettings CanvasSettings
        {
            get
            {
                return _data.CanvasSettings;
            }
            set
            {
                _data.CanvasSettings = value;
            }
        }

        public FlipSettings ImageFlip
        {
            get
            {
                return _data.ImageFlip;
            }
            set
            {
                _data.ImageFlip = value;
            }
        }

        public BrightnessContrastAdjustment BrightnessContrastAdjustment
        {
            get
            {
                return _data.BrightnessContrastAdjustment;
            }
            set
            {
                _data.BrightnessContrastAdjustment = value;
            }
        }

        public HueSaturationAdjustment HueSaturationAdjustment
        {
            get
            {
                return _data.HueSaturationAdjustment;
            }
            set
            {
                _data.HueSaturationAdjustment = value;
            }
        }

        public EmbossSettings EmbossSettings
        {
            get
            {
                return _data.EmbossSettings;
            }
            set
            {
                _data.EmbossSettings = value;
            }
        }

        public bool IsNegative
        {
            get
            {
                return _data.IsNegative;
            }
            set
            {
                _data.IsNegative = value;
            }
        }

        public bool IsGrayscale
        {
            get
            {
                return _data.IsGrayscale;
            }
            set
            {
                _data.IsGrayscale = value;
            }
        }

        public bool IsSepia
        {
            get
            {
                return _data.IsSepia;
            }
            set
            {
                _data.IsSepia = value;
            }
        }

        public double Rotation
        {
            get
            {
                return _data.Rotation;
            }
            set
            {
                _data.Rotation = value;
            }
        }

        /// <summary>
        /// The getter adds the orientation's rotation to the stored value, and the setter subtracts
        /// it, both normalized by UtilValue.NormalizeRotation. Example: with orientation RightLow
        /// (90) and stored Rotation 0, ActualRotation reads 90. Setting ActualRotation to 90 stores
        /// 0.
        /// </summary>
        public double ActualRotation
        {
            get
            {
                return CalcActualImageRotation(_orientation, _data.Rotation);
            }
            set
            {
                _data.Rotation = CalcOriginalImageRotation(_orientation, value);
            }
        }

        /// <summary>
        /// Changing the orientation alone leaves the stored Rotation as it is, so ActualRotation
        /// shifts by the difference in implied rotation.
        /// </summary>
        public ExifImageOrientation ImageOrientation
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

        /// <summary>
        /// Has no setter; callers change the returned object's members or use CopyFrom.
        /// </summary>
        public ColorReplacementSettings ColorReplacementSettings
        {
            get
            {
                return _data.ColorReplacementSettings;
            }
        }

        /// <summary>
        /// Resets the orientation here and leaves every other value to ImageOptions.Init.
        /// </summary>
        public void Init()
        {
            _orientation = ExifImageOrientation.Horizontal;

            _data.Init();
        }

        /// <summary>
        /// A null source is ignored. The raw Rotation is copied together with the source
        /// orientation, so ActualRotation ends up equal to the source's. Nested settings are copied
        /// into this instance's existing objects instead of replacing them.
        /// </summary>
        public void CopyFrom(IImageDisplaySettings data)
        {
            if (data != null)
            {
                _orientation = data.ImageOrientation;

                _data.IsNegative = data.IsNegative;
                _data.Rotation = data.Rotation;
                _data.IsGrayscale = data.IsGrayscale;
                _data.IsSepia = data.IsSepia;

                _data.ImageFlip.CopyFrom(data.ImageFlip);
                _data.CanvasSettings.CopyFrom(data.CanvasSettings);
                _data.BrightnessContrastAdjustment.CopyFrom(data.BrightnessContrastAdjustment);
                _data.HueSaturationAdjustment.CopyFrom(data.HueSaturationAdjustment);
                _data.EmbossSettings.CopyFrom(data.EmbossSettings);
                _data.ColorReplacementSettings.CopyFrom(data.ColorReplacementSettings);
            }
        }

        /// <summary>
        /// Example: Vertical (180) with original rotation 90 gives 90 + 180 = 270 before
        /// normalization.
        /// </summary>
        double CalcActualImageRotation(ExifImageOrientation orientation, double originalRotation)
        {
            double dMetaRotation = GetRotationFromMetaData(orientation);

            return UtilValue.NormalizeRotation(originalRotation + dMetaRotation);
        }

        /// <summary>
        /// This is the inverse of CalcActualImageRotation. With Vertical and an actual rotation of
        /// 270, it gives 270 - 180 = 90 before normalization.
        /// </summary>
        double CalcOriginalImageRotation(ExifImageOrientation orientation, double actualRotation)
        {
            double dMetaRotation = GetRotationFromMetaData(orientation);

            return UtilValue.NormalizeRotation(actualRotation - dMetaRotation);
        }

        /// <summary>
        /// Orientations not listed in the switch, like Horizontal, give 0.
        /// </summary>
        private double GetRotationFromMetaData(ExifImageOrientation orientation)
        {
            double dRotation = 0;
            switch (orientation)
            {
                case ExifImageOrientation.Horizontal:
                    break;
                case ExifImageOrientation.Vertical:
                    dRotation = 180;
                    break;
                case ExifImageOrientation.LeftLow:
                    dRotation = -90;
                    break;
                case ExifImageOrientation.RightLow:
                    dRotation = 90;
                    break;
            }

            return dRotation;
        }

        private ImageOptions _data;
        private ExifImageOrientation _orientation;
    }
}
