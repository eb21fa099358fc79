namespace valsaVia.Interface
{
    /// <summary>
    /// Holds every display adjustment applied to the image without changing the image itself.
    /// </summary>
    public interface IImageDisplaySettings
    {
        /// <summary>
        /// Reassigning a property replaces that adjustment as a whole.
        /// </summary>
        CanvasSettings CanvasSettings { get; set; }
        FlipSettings ImageFlip { get; set; }
        BrightnessContrastAdjustment BrightnessContrastAdjustment { get; set; }
        HueSaturationAdjustment HueSaturationAdjustment { get; set; }
        EmbossSettings EmbossSettings { get; set; }
        /// <summary>
        /// Negative, grayscale and sepia are independent flags and can be on together.
        /// </summary>
        bool IsNegative { get; set; }
        bool IsGrayscale { get; set; }
        bool IsSepia { get; set; }

        /// <summary>
        /// Auto rotation from all sources, the rotation is always >= 0.
        /// The value is simply updated indirectly by setting ActualRotation,
        /// or ComputeCanvasMetaInfo method.
        /// </summary>
        double Rotation { get; set; }

        /// <summary>
        /// Manually clockwise rotation, the value could be negative.
        /// Note: setting this property will result in immediate update of Rotation property.
        /// </summary>
        double ActualRotation { get; set; }

        /// <summary>
        /// Automatic orientation of the image
        /// </summary>
        ExifImageOrientation ImageOrientation { get; set; }

        /// <summary>
        /// Read-only; change its contents instead of replacing the object.
        /// </summary>
        ColorReplacementSettings ColorReplacementSettings { get; }

        /// <summary>
        /// Init resets the settings to their starting state.
        /// </summary>
        void Init();

        /// <summary>
        /// Copies every setting, including rotation and orientation.
        /// </summary>
        void CopyFrom(IImageDisplaySettings data);
    }
    
}
