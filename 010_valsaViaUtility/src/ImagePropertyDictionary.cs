/*
 * Maps an image property tag id and one of its enumerated values to a readable name. A single
 * lazily built instance holds a table from tag id to an item of value names. InitTags fills that
 * table once, in the private constructor. Numeric values are looked up directly. One-letter text
 * values, such as the GPS reference letters, are trimmed, reduced to their single character, and
 * looked up by that character's code. Both lookups return false with an empty string when the tag
 * or the value is unknown.
 */
using System.Collections.Generic;

namespace valsaVia.Utility
{
    /// <summary>
    /// Names of the enumerated values of EXIF/TIFF image properties (for example Orientation 6 is
    /// "Right-top", GPSLatitudeRef "N" is "North"), keyed by property tag id. Text values of one
    /// character are stored under that character's code.
    /// </summary>
    internal class ImagePropertyDictionary
    {
        /// <summary>
        /// The instance is created on the first GetInstance call and shared after that. The private
        /// constructor makes GetInstance the only way to reach the table.
        /// </summary>
        private static ImagePropertyDictionary _instance;
        private static readonly object _lock = new object();

        private Dictionary<int, ImagePropertyTagItem> _vTags;

        private ImagePropertyDictionary()
        {
            _vTags = new Dictionary<int, ImagePropertyTagItem>();
            InitTags();
        }

        public static ImagePropertyDictionary GetInstance()
        {
            // The lock keeps two threads that arrive first at the same time from each building a
            // table.
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new ImagePropertyDictionary();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The name of a number value of the tag; false when the tag or the value has none.
        /// </summary>
        public bool GetImagePropertyItemValue(int nPropertyTag, int nValue, out string strValue)
        {
            strValue = string.Empty;
            ImagePropertyTagItem tag;
            // A false result has two causes: an unknown tag, or a known tag without that value.
            // For example, tag 0x0112 with value 6 gives "Right-top", while value 9 returns false.
            if (!_vTags.TryGetValue(nPropertyTag, out tag) || !tag.ContainsKey(nValue))
            {
                return false;
            }
            strValue = tag.GetValue(nValue);
            return true;
        }

        /// <summary>
        /// The name of a one-character text value of the tag (surrounding blanks ignored); false
        /// when there is none.
        /// </summary>
        public bool GetImagePropertyStrItemValue(int nPropertyTag, string strKey, out string strValue)
        {
            strValue = string.Empty;
            // Trimming drops NUL padding and blanks, so a stored "N\0" becomes "N". A null key
            // becomes empty, fails the length check and returns false. So does a longer text such
            // as "NE".
            string key = strKey == null ? string.Empty : strKey.Trim('\0', ' ');
            if (key.Length != 1)
            {
                return false;
            }
            // The char converts to its character code, which is how InitTags stores letter values.
            // 'N' becomes 78, so tag 0x0001 with "N" gives "North".
            return GetImagePropertyItemValue(nPropertyTag, key[0], out strValue);
        }

        /// <summary>
        /// Assigning through the indexer replaces any tag already stored under the same id instead
        /// of throwing. The new item is returned so its values can be added straight away.
        /// </summary>
        private ImagePropertyTagItem AddTag(int id, string name)
        {
            ImagePropertyTagItem tag = new ImagePropertyTagItem(id, name);
            _vTags[id] = tag;
            return tag;
        }

        private void InitTags()
        {
            ImagePropertyTagItem t;

            t = AddTag(0x0103, "Compression");
            t.AddItem(1, "Uncompressed");
            t.AddItem(6, "JPEG compression");

            t = AddTag(0x0112, "Orientation");
            t.AddItem(1, "Top-left");
            t.AddItem(2, "Top-right");
            t.AddItem(3, "Bottom-right");
            t.AddItem(4, "Bottom-left");
            t.AddItem(5, "Left-top");
            t.AddItem(6, "Right-top");
            t.AddItem(7, "Right-bottom");
            t.AddItem(8, "Left-bottom");

            t = AddTag(0x0128, "ResolutionUnit");
            t.AddItem(1, "None");
            t.AddItem(2, "Inch");
            t.AddItem(3, "Centimeter");

            t = AddTag(0x0213, "YCbCrPositioning");
            t.AddItem(1, "Centered");
            t.AddItem(2, "Co-sited");

            t = AddTag(0x8822, "ExposureProgram");
            t.AddItem(0, "Not defined");
            t.AddItem(1, "Manual");
            t.AddItem(2, "Normal program");
            t.AddItem(3, "Aperture priority");
            t.AddItem(4, "Shutter priority");
            t.AddItem(5, "Creative program");
            t.AddItem(6, "Action program");
            t.AddItem(7, "Portrait mode");
            t.AddItem(8, "Landscape mode");

            t = AddTag(0x9207, "MeteringMode");
            t.AddItem(0, "Unknown");
            t.AddItem(1, "Average");
            t.AddItem(2, "Center-weighted average");
            t.AddItem(3, "Spot");
            t.AddItem(4, "Multi-spot");
            t.AddItem(5, "Pattern");
            t.AddItem(6, "Partial");
            t.AddItem(255, "Other");

            t = AddTag(0x9208, "LightSource");
            t.AddItem(0, "Unknown");
            t.AddItem(1, "Daylight");
            t.AddItem(2, "Fluorescent");
            t.AddItem(3, "Tungsten");
            t.AddItem(4, "Flash");
            t.AddItem(9, "Fine weather");
            t.AddItem(10, "Cloudy weather");
            t.AddItem(11, "Shade");
            t.AddItem(17, "Standard light A");
            t.AddItem(18, "Standard light B");
            t.AddItem(19, "Standard light C");
            t.AddItem(20, "D55");
            t.AddItem(21, "D65");
            t.AddItem(22, "D75");
            t.AddItem(255, "Other");

            t = AddTag(0x9209, "Flash");
            // Only the listed Flash values have names. Any other value of this tag makes the
            // lookup return false.
            t.AddItem(0x00, "Flash did not fire");
            t.AddItem(0x01, "Flash fired");
            t.AddItem(0x05, "Flash fired, return light not detected");
            t.AddItem(0x07, "Flash fired, return light detected");
            t.AddItem(0x09, "Flash fired, compulsory flash mode");
            t.AddItem(0x10, "Flash did not fire, compulsory flash mode");
            t.AddItem(0x18, "Flash did not fire, auto mode");
            t.AddItem(0x19, "Flash fired, auto mode");
            t.AddItem(0x20, "No flash function");
            t.AddItem(0x41, "Flash fired, red-eye reduction mode");
            t.AddItem(0x59, "Flash fired, auto mode, red-eye reduction mode");

            t = AddTag(0xA001, "ColorSpace");
            t.AddItem(1, "sRGB");
            // The key is the positive number 65535. A caller that passes this value as a signed
            // 16-bit number sends -1 and gets false.
            t.AddItem(0xFFFF, "Uncalibrated");

            t = AddTag(0xA217, "SensingMethod");
            t.AddItem(1, "Not defined");
            t.AddItem(2, "One-chip color area sensor");
            t.AddItem(3, "Two-chip color area sensor");
            t.AddItem(4, "Three-chip color area sensor");
            t.AddItem(5, "Color sequential area sensor");
            t.AddItem(7, "Trilinear sensor");
            t.AddItem(8, "Color sequential linear sensor");

            t = AddTag(0xA401, "CustomRendered");
            t.AddItem(0, "Normal process");
            t.AddItem(1, "Custom process");

            t = AddTag(0xA402, "ExposureMode");
            t.AddItem(0, "Auto exposure");
            t.AddItem(1, "Manual exposure");
            t.AddItem(2, "Auto bracket");

            t = AddTag(0xA403, "WhiteBalance");
            t.AddItem(0, "Auto white balance");
            t.AddItem(1, "Manual white balance");

            t = AddTag(0xA406, "SceneCaptureType");
            t.AddItem(0, "Standard");
            t.AddItem(1, "Landscape");
            t.AddItem(2, "Portrait");
            t.AddItem(3, "Night scene");

            t = AddTag(0xA407, "GainControl");
            t.AddItem(0, "None");
            t.AddItem(1, "Low gain up");
            t.AddItem(2, "High gain up");
            t.AddItem(3, "Low gain down");
            t.AddItem(4, "High gain down");

            t = AddTag(0xA408, "Contrast");
            t.AddItem(0, "Normal");
            t.AddItem(1, "Soft");
            t.AddItem(2, "Hard");

            t = AddTag(0xA409, "Saturation");
            t.AddItem(0, "Normal");
            t.AddItem(1, "Low saturation");
            t.AddItem(2, "High saturation");

            t = AddTag(0xA40A, "Sharpness");
            t.AddItem(0, "Normal");
            t.AddItem(1, "Soft");
            t.AddItem(2, "Hard");

            t = AddTag(0xA40C, "SubjectDistanceRange");
            t.AddItem(0, "Unknown");
            t.AddItem(1, "Macro");
            t.AddItem(2, "Close view");
            t.AddItem(3, "Distant view");

            // GPS
            t = AddTag(0x0001, "GPSLatitudeRef");
            // The char literals are stored as their codes, so these values are found through
            // GetImagePropertyStrItemValue with a one-letter text.
            t.AddItem('N', "North");
            t.AddItem('S', "South");

            t = AddTag(0x0003, "GPSLongitudeRef");
            t.AddItem('E', "East");
            t.AddItem('W', "West");

            t = AddTag(0x0005, "GPSAltitudeRef");
            // GPSAltitudeRef uses the numbers 0 and 1, not letters, so it is looked up with
            // GetImagePropertyItemValue.
            t.AddItem(0, "Above sea level");
            t.AddItem(1, "Below sea level");

            t = AddTag(0x0009, "GPSStatus");
            t.AddItem('A', "Measurement in progress");
            t.AddItem('V', "Measurement interoperability");

            t = AddTag(0x000A, "GPSMeasureMode");
            // These keys are the digit characters, stored as codes 50 and 51. The number 2
            // therefore misses, while the text "2" finds "2-dimensional measurement".
            t.AddItem('2', "2-dimensional measurement");
            t.AddItem('3', "3-dimensional measurement");

            t = AddTag(0x000C, "GPSSpeedRef");
            t.AddItem('K', "Kilometers per hour");
            t.AddItem('M', "Miles per hour");
            t.AddItem('N', "Knots");

            // The three direction-reference tags accept the same T and M values. The loop gives
            // each tag its own item, and picks the name from the id.
            foreach (int id in new int[] { 0x000E, 0x0010, 0x0017 })
            {
                t = AddTag(id, id == 0x000E ? "GPSTrackRef" : (id == 0x0010 ? "GPSImgDirectionRef" : "GPSDestBearingRef"));
                t.AddItem('T', "True direction");
                t.AddItem('M', "Magnetic direction");
            }

            // Values are resolved per tag, so M means Miles here but Miles per hour under
            // GPSSpeedRef.
            t = AddTag(0x0019, "GPSDestDistanceRef");
            t.AddItem('K', "Kilometers");
            t.AddItem('M', "Miles");
            t.AddItem('N', "Knots");
        }
    }
}
