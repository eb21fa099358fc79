/*
 * Bundles eight settings objects into one so they can be passed together. The constructor stores
 * the references it is given, without copying or null checks. Changes made through any caller's
 * reference therefore show here too, and each property can later be swapped on its own.
 */
namespace valsaVia.Interface
{
    public class EditorFacadeSettings
    {
        public EditorFacadeSettings(DrawingSettings drawingSettings,
            EditSettings editSettings, ShapeAsPictureSettings shapeAsPictureSettings,
            ISpecialCharSymbolSettings specialCharSymbolSettings, NumberStampSettings numberStampSettings,
            LetterStampSettings letterStampSettings, UnitSettings unitSettings, GeneralSettings generalSettings)

        {
            DrawingSettings = drawingSettings;
            EditSettings = editSettings;
            ShapeAsPictureSettings = shapeAsPictureSettings;
            SpecialCharSymbolSettings = specialCharSymbolSettings;
            NumberStampSettings = numberStampSettings;
            LetterStampSettings = letterStampSettings;
            UnitSettings = unitSettings;
            GeneralSettings = generalSettings;
        }

        public DrawingSettings DrawingSettings { get; set; }
        public EditSettings EditSettings { get; set; }
        public ShapeAsPictureSettings ShapeAsPictureSettings { get; set; }
        /// <summary>
        /// Held through the ISpecialCharSymbolSettings interface, so any implementation can be
        /// supplied; the other seven are concrete types.
        /// </summary>
        public ISpecialCharSymbolSettings SpecialCharSymbolSettings { get; set; }
        public NumberStampSettings NumberStampSettings { get; set; }
        public LetterStampSettings LetterStampSettings { get; set; }
        public UnitSettings UnitSettings { get; set; }
        public GeneralSettings GeneralSettings { get; set; }
    }
}
