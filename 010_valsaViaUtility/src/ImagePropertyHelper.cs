/*
 * Decodes GDI+ image PropertyItems into typed values and display strings, and writes items back
 * onto images. GetValue turns an item's raw byte buffer into a scalar or an array according to its
 * tag type. GetImageProperties passes each property of an image through GetValue and
 * GetStringValue to build ImagePropertyItemInfo entries, logging and skipping items that throw.
 * GetStringValue first tries the shared ImagePropertyDictionary tables for integer and string
 * values. It then formats by tag: version numbers, GPS coordinates, rationals at fixed decimal
 * places and GPS time.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.Text;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ImagePropertyHelper
    {
        /// <summary>
        /// Tags whose values are never turned into display text. Each key maps to itself and only
        /// ContainsKey is used.
        /// </summary>
        static private Dictionary<ImagePropertyType, ImagePropertyType> _vUnderfinedTags;
        static ImagePropertyHelper()
        {
            // Filled once in the static constructor, before any member of this class is used.
            _vUnderfinedTags = new Dictionary<ImagePropertyType, ImagePropertyType>();

            _vUnderfinedTags.Add(ImagePropertyType.UserComment, ImagePropertyType.UserComment);
            _vUnderfinedTags.Add(ImagePropertyType.MakerNote, ImagePropertyType.MakerNote);
            _vUnderfinedTags.Add(ImagePropertyType.DNGPrivateData, ImagePropertyType.DNGPrivateData);
        }

        /// <summary>
        /// Returns null for a missing item or buffer. Any one-element result is unwrapped to a
        /// scalar, so callers must accept either a value or an array. For example, a Short item
        /// with Len 2 gives one UInt16, and one with Len 6 gives a UInt16[3].
        /// </summary>
        static public object GetValue(PropertyItem propertyItem)
        {
            if (propertyItem == null || propertyItem.Value == null)
            {
                return null;
            }
            //
            //	Get the values
            //
            PropertyTagType type = (PropertyTagType)(propertyItem.Type);

            switch (type)
            {
                // Byte data comes back as the raw buffer, or as a single byte when the buffer
                // holds exactly one.
                case PropertyTagType.PropertyTagTypeByte:
                    if (propertyItem.Value.Length == 1)
                    {
                        return propertyItem.Value[0];
                    }
                    return propertyItem.Value;

                //
                //  Our strings should always have an 8 bit length field (type length of 2).
                //  If this field contains any other value, we are dealing with an exif property
                //  which has an undefined type field in it's tiff header. Some of these propertis
                //  are strings with a type 7 (Undefined) field. We can't detect the type length
                //  for those strings, so we're forced to assume they're standard ASCII strings
                //  with an 8 bit type lenght field.
                //
                case PropertyTagType.PropertyTagTypeASCII:
                    //
                    // The -1 removes the null termination. We could keep it, but it makes
                    // it so much harder to programmatically compare strings!
                    //
                    return UtilEncoding.GetStringFromBuffer(propertyItem.Value, propertyItem.Len - 1);

                // The element count comes from Len rather than from the buffer length, and
                // leftover bytes that don't fill an element are skipped. For example, Len 5 gives
                // two values.
                case PropertyTagType.PropertyTagTypeShort:
                    UInt16[] valuesInt16 = new UInt16[propertyItem.Len / 2];

                    for (int i = 0; i < valuesInt16.Length; i++)
                    {
                        // BitConverter reads each element in the running machine's byte order.
                        valuesInt16[i] = BitConverter.ToUInt16(propertyItem.Value, i * 2);
                    }
                    if (valuesInt16.Length == 1)
                    {
                        return valuesInt16[0];
                    }
                    return valuesInt16;

                case PropertyTagType.PropertyTagTypeLong:
                    UInt32[] valuesInt32 = new UInt32[propertyItem.Len / 4];

                    for (int i = 0; i < valuesInt32.Length; i++)
                    {
                        valuesInt32[i] = BitConverter.ToUInt32(propertyItem.Value, i * 4);
                    }
                    if (valuesInt32.Length == 1)
                    {
                        return valuesInt32[0];
                    }
                    return valuesInt32;

                // Each rational takes 8 bytes, a 4-byte numerator followed by a 4-byte
                // denominator. For example, Len 24 gives three Fractions.
                case PropertyTagType.PropertyTagTypeRational:
                    Fraction[] valuesRationals = new Fraction[propertyItem.Len / 8];
                    UInt32 numerator, denominator;

                    for (int i = 0; i < valuesRationals.Length; i++)
                    {
                        numerator = 1;
                        denominator = 0;
                        numerator = BitConverter.ToUInt32(propertyItem.Value, i * 8);
                        denominator = BitConverter.ToUInt32(propertyItem.Value, (i * 8) + 4);
                        valuesRationals[i] = new Fraction(numerator, denominator);
                        if (valuesRationals[i] == null)
                        {
                            throw new Exception("Null Rational data.");
                        }
                    }
                    if (valuesRationals.Length == 1)
                    {
                        return valuesRationals[0];
                    }
                    return valuesRationals;

                // Undefined-type data is returned like Byte data: raw bytes, or one byte when the
                // buffer has length 1.
                case PropertyTagType.PropertyTagTypeUndefined:
                    if (propertyItem.Value.Length == 1)
                    {
                        return propertyItem.Value[0];
                    }
                    return propertyItem.Value;

                // Signed 32-bit values are read four bytes at a time, with the same element count
                // rule and unwrapping as Long.
                case PropertyTagType.PropertyTagTypeSLONG:
                    Int32[] valuesSInt32 = new Int32[propertyItem.Len / 4];

                    for (int i = 0; i < valuesSInt32.Length; i++)
                    {
                        valuesSInt32[i] = BitConverter.ToInt32(propertyItem.Value, i * 4);
                    }
                    if (valuesSInt32.Length == 1)
                    {
                        return valuesSInt32[0];
                    }
                    return valuesSInt32;

                // Uses the same 8-byte numerator/denominator layout and Fraction type as Rational.
                case PropertyTagType.PropertyTagTypeSRational:
                    Fraction[] valuesSRationals = new Fraction[propertyItem.Len / 8];
                    UInt32 snumerator, sdenominator;

                    for (int i = 0; i < valuesSRationals.Length; i++)
                    {
                        snumerator = BitConverter.ToUInt32(propertyItem.Value, i * 8);
                        sdenominator = BitConverter.ToUInt32(propertyItem.Value, (i * 8) + 4);
                        valuesSRationals[i] = new Fraction(snumerator, sdenominator);
                    }
                    if (valuesSRationals.Length == 1)
                    {
                        return valuesSRationals[0];
                    }
                    return valuesSRationals;

                // Any other tag type keeps the raw bytes, unwrapped when one byte long.
                default:
                    if (propertyItem.Value.Length == 1)
                    {
                        return propertyItem.Value[0];
                    }
                    return propertyItem.Value;
            }
        }

        /// <summary>
        /// Never returns null; a null image gives an empty list. An item whose decoding or
        /// formatting throws is reported through LogHelper and left out, so the list can be shorter
        /// than img.PropertyItems.
        /// </summary>
        static public List<ImagePropertyItemInfo> GetImageProperties(Image img)
        {
            List<ImagePropertyItemInfo> vItems = new List<ImagePropertyItemInfo>();
            if (img == null)
            {
                return vItems;
            }

            // PropertyItems is read once here, and each element is handled separately so that one
            // bad tag does not stop the rest.
            foreach (PropertyItem item in img.PropertyItems)
            {
                try
                {
                    ImagePropertyItemInfo infoItem = GetPropertyItemInfo(item);
                    vItems.Add(infoItem);
                }
                catch (Exception exc)
                {
                    LogHelper.ShowError(exc);
                }
            }

            return vItems;
        }

        /// <summary>
        /// Null arguments do nothing. Otherwise each item is written in list order, so a later item
        /// with the same id is the one that stays on the image.
        /// </summary>
        static public void SetImageProperties(Image img, List<PropertyItem> vItems)
        {
            if (img == null || vItems == null)
            {
                return;
            }

            foreach(PropertyItem item in vItems)
            {
                img.SetPropertyItem(item);
            }
        }

        /// <summary>
        /// Array overload with the same null handling and write order as the list version.
        /// </summary>
        static public void SetImageProperties(Image img, PropertyItem[] vItems)
        {
            if (img == null || vItems == null)
            {
                return;
            }
            foreach (PropertyItem item in vItems)
            {
                img.SetPropertyItem(item);
            }
        }


        /// <summary>
        /// Set PropertyItem propertis for UShort data
        /// </summary>
        static public void SetUShortValue(PropertyItem item, UInt16 value)
        {
            // Type 3 is the Short tag type that GetValue decodes as UInt16. GetBytes of a UInt16
            // gives 2 bytes, so Len becomes 2.
            Byte[] byteValue = BitConverter.GetBytes(value);

            item.Type = 3;
            item.Len = byteValue.Length;
            item.Value = byteValue;
        }

        /// <summary>
        /// Returns null unless the item is Rational or SRational and decodes to exactly three
        /// Fractions. A single-fraction item unwraps to one Fraction, so the as-cast yields null
        /// and so does the result.
        /// </summary>
        static public MeasureDMS GetMeasureDMSValue(PropertyItem item)
        {
            MeasureDMS dms = null;

            if (item != null)
            {
                //Only handle Rational/SRational
                if (item.Type == (int)PropertyTagType.PropertyTagTypeRational 
                    || item.Type == (int)PropertyTagType.PropertyTagTypeSRational)
                {    
                    dms = ExifFractionsToDMS(GetValue(item) as Fraction[]);
                }
            }

            return dms;
        }

        /// <summary>
        /// Maps a one-letter ASCII reference value (E, S, W or N, in any case) to a direction. Any
        /// other text and any non-string value give Unknow.
        /// </summary>
        static public NavigationDirection GetNavigationDirection(PropertyItem item)
        {
            NavigationDirection direction = NavigationDirection.Unknow;

            if (item == null)
            {
                return NavigationDirection.Unknow;
            }

            // Only the ASCII type decodes to a string, so items of other tag types fall through to
            // Unknow.
            object oValue = GetValue(item);

            if (oValue is string)
            {
                string strValue = oValue as string;
                if (!string.IsNullOrEmpty(strValue))
                {
                    if (strValue.Equals("E", StringComparison.InvariantCultureIgnoreCase))
                    {
                        direction = NavigationDirection.East;
                    }
                    else if (strValue.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                    {
                        direction = NavigationDirection.South;
                    }
                    else if (strValue.Equals("W", StringComparison.InvariantCultureIgnoreCase))
                    {
                        direction = NavigationDirection.West;
                    }
                    else if (strValue.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                    {
                        direction = NavigationDirection.North;
                    }
                }
            }

            return direction;
        }

        /// <summary>
        /// The raw tag id is cast straight to ImagePropertyType, and the info's name is then looked
        /// up for that id.
        /// </summary>
        static private ImagePropertyItemInfo GetPropertyItemInfo(PropertyItem item)
        {
            Int32 nPropertyTagID = (Int32)item.Id;

            object objValue = GetValue(item);
            string strValue = GetStringValue(item.Id, objValue);

            ImagePropertyItemInfo info = new ImagePropertyItemInfo((ImagePropertyType)nPropertyTagID, objValue, strValue);

            return info;
        }

        /// <summary>
        /// Empty text is returned for a null value or an undefined tag. Next, an integer scalar is
        /// looked up in the dictionary table for this tag, then a string value is looked up. Only
        /// after that does the per-tag formatting below run.
        /// </summary>
        static private string GetStringValue(int nPropertyTag, object objValue)
        {
            string strResult = String.Empty;
            if (objValue == null)
            {
                return String.Empty;
            }

            // The dictionary instance is shared, and both lookups below read it with this tag id.
            ImagePropertyDictionary handler = ImagePropertyDictionary.GetInstance();

            if (IsTagUndefined((ImagePropertyType)nPropertyTag))
            {
                return String.Empty;
            }

            int nTempValue;
            //Check Itegr First
            if (GetIntegerValue(objValue, out nTempValue))
            {
                // If the table has no text for this tag and value, the plain number is used, e.g.
                // 3 gives "3".
                if (!handler.GetImagePropertyItemValue(nPropertyTag, nTempValue, out strResult)) 
                {
                    strResult = nTempValue.ToString();
                }

                return strResult;
            }

            // then check string
            if (objValue is string && handler.GetImagePropertyStrItemValue(nPropertyTag, objValue as string, out strResult))
            {
                return strResult;
            }

            // Reached only by values that are not integer scalars and by strings without a table
            // entry, which the default case returns as they are.
            switch (nPropertyTag)
            {
                case (int)ImagePropertyType.ExifVer:
                    {
                        // ExifVer bytes are ASCII digits, formatted by GetVersionNumberChar.
                        strResult = GetVersionNumberChar(objValue as byte[]);
                        break;
                    }
                // GPS version bytes are numbers and are dot-joined directly.
                case (int)ImagePropertyType.VersionGPS:
                    {
                        strResult = GetVersionNumber(objValue as byte[]);
                        break;
                    }

                // Three fractions are formatted by UtilValue.GetStringDMSInDecimalFormat; any
                // other count gives an empty string.
                case (int)ImagePropertyType.GPSLatitude:
                case (int)ImagePropertyType.GPSLongitude:
                    strResult = GetGPSLocationString(objValue as Fraction[]);
                    break;

                // The direct (Fraction) cast expects a single rational. An array would throw here,
                // and GetImageProperties catches that and logs it.
                case (int)ImagePropertyType.GPSAltitudeRef:
                case (int)ImagePropertyType.GPSAltitude:
                    strResult = UtilValue.GetDoubleValue((Fraction)objValue, 0);
                    break;
                // These tags are formatted with 2 as the last argument, compared with 0 above and
                // 1 below.
                case (int)ImagePropertyType.GPSImgDirection:
                case (int)ImagePropertyType.ShutterSpeedValue:
                case (int)ImagePropertyType.ApertureValue:
                case (int)ImagePropertyType.BrightnessValue:
                case (int)ImagePropertyType.ExposureBiasValue:
                case (int)ImagePropertyType.FocalLength:
                    strResult = UtilValue.GetDoubleValue((Fraction)objValue, 2);
                    break;
                case (int)ImagePropertyType.FNumber:
                case (int)ImagePropertyType.FocalPlaneXResolution:
                case (int)ImagePropertyType.FocalPlaneYResolution:
                    // keep only one decimal places
                    strResult = UtilValue.GetDoubleValue((Fraction)objValue, 1);
                    break;

                // The TimeInfo's own ToString decides the text; a wrong fraction count yields a
                // default TimeInfo.
                case (int)ImagePropertyType.GPSTime:
                    strResult = ExifFractionsToTime((Fraction[])objValue).ToString();
                    break;

                case (int)ImagePropertyType.ComponentsConfiguration:
                    strResult = GetNumberString((byte[])objValue);
                    break;
                // Thumbnail data keeps the empty string instead of being dumped as text.
                case (int)ImagePropertyType.ThumbnailData:
                    break;

                default:
                {
                    // Arrays of the supported element types are joined; anything else, such as a
                    // single Fraction or an unmatched string, uses ToString.
                    if (!GetStringValueForArray(objValue, out strResult))
                    {
                        strResult = objValue.ToString();
                    }
                    break;
                }
            }

            return strResult;
        }

        /// <summary>
        /// Widens every integer scalar that GetValue can return to int, and returns false for
        /// anything else. Under default unchecked arithmetic, a UInt32 above Int32.MaxValue becomes
        /// negative, e.g. 4294967295 gives -1.
        /// </summary>
        static private bool GetIntegerValue(object obj, out int nValue)
        {
            nValue = -1;
            bool bReturn = false;
            if (obj == null)
            {
                return false;
            }
            Type type = obj.GetType();

            if (type == typeof(Int32))
            {
                nValue = (Int32)obj;
                bReturn = true;
            }
            else if (type == typeof(UInt32))
            {
                nValue = (Int32)(UInt32)obj;
                bReturn = true;
            }
            else if (type == typeof(Int16))
            {
                nValue = (Int16)obj;
                bReturn = true;
            }
            else if (type == typeof(UInt16))
            {
                nValue = (UInt16)obj;
                bReturn = true;
            }
            else if (type == typeof(byte))
            {
                nValue = (byte)obj;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Returns false for types it does not handle, so the caller falls back to ToString. Byte
        /// arrays go through GetStringFromByteArray, and the other arrays are joined by
        /// UtilString.GetString.
        /// </summary>
        static private bool GetStringValueForArray(object obj, out string strValue)
        {
            strValue = "";
            bool bReturn = false;
            if (obj == null)
            {
                return false;
            }
            Type type = obj.GetType();
            if (type == typeof(int[]))
            {
                strValue = UtilString.GetString<int>((int[])obj);
                bReturn = true;
            }
            else if (type == typeof(uint[]))
            {
                strValue = UtilString.GetString<uint>((uint[])obj);
                bReturn = true;
            }

            if (type == typeof(Int16[]))
            {
                strValue = UtilString.GetString<Int16>((Int16[])obj);
                bReturn = true;
            }

            if (type == typeof(UInt16[]))
            {
                strValue = UtilString.GetString<UInt16>((UInt16[])obj);
                bReturn = true;
            }

            if (type == typeof(byte[]))
            {
                strValue = GetStringFromByteArray((byte[])obj);
                bReturn = true;
            }

            if (type == typeof(Fraction[]))
            {
                strValue = UtilString.GetString<Fraction>((Fraction[])obj);
                bReturn = true;
            }

            return bReturn;
        }
        static private string GetStringFromByteArray(byte[] data)
        {
            int nDataLength;
            string strResult = "";

            nDataLength = (data == null) ? 0 : data.Length;

            if (nDataLength <= 0)
            {
                return "";
            }

            // A zero second byte in a buffer longer than two bytes is read as UTF-16
            // little-endian, e.g. 'A',0,'B',0 gives "AB". Everything else is read as UTF-8.
            if (2 < nDataLength && (data[1]==0))
            {
                strResult = Encoding.Unicode.GetString(data);
            }
            else
            {
                strResult = Encoding.UTF8.GetString(data);
            }

            return strResult;
        }

        /// <summary>
        /// Expects six numeric fields separated by colons, with one space between date and time.
        /// The space becomes a colon so a single Split yields all six fields. Malformed text makes
        /// Int32.Parse or DateTime throw.
        /// </summary>
        static private DateTime ExifDTToDateTime(string exifDT)
        {
            exifDT = exifDT.Replace(' ', ':');
            string[] parts = exifDT.Split(':');
            
            int year = Int32.Parse(parts[0]);
            int month = Int32.Parse(parts[1]);
            int day = Int32.Parse(parts[2]);
            int hour = Int32.Parse(parts[3]);
            int min = Int32.Parse(parts[4]);
            int sec = Int32.Parse(parts[5]);
            
            return new DateTime(year, month, day, hour, min, sec);
        }

        /// <summary>
        /// Returns an empty string when the fractions are not exactly three.
        /// </summary>
        static private string GetGPSLocationString(Fraction[] vFraction)
        {
            MeasureDMS dms = ExifFractionsToDMS(vFraction);
            if (dms == null)
            {
                return "";
            }

            return UtilValue.GetStringDMSInDecimalFormat(dms, 8);
        }

        /// <summary>
        /// Joins byte values as decimal numbers with no separator, e.g. 1,2,3,0 gives "1230".
        /// </summary>
        static private string GetNumberString(byte[] data)
        {
            StringBuilder resultBuilder = new StringBuilder();

            for (int i = 0, count = (data == null) ? 0 : data.Length; i < count; i++)
            {
                resultBuilder.Append(data[i]);
            }

            return resultBuilder.ToString();
        }

        static private string GetVersionNumber(byte[] data)
        {
            StringBuilder resultBuilder = new StringBuilder();

            for (int i = 0, count = (data == null) ? 0 : data.Length; i < count; i++)
            {
                resultBuilder.Append(data[i]);

                // append dot
                if (i < count - 1)
                {
                    resultBuilder.Append('.');
                }
            }
            return resultBuilder.ToString();
        }

        /// <summary>
        /// Each byte is treated as an ASCII digit. Subtracting '0' turns '0','2','2','0' into
        /// "0220", trimming zeros at both ends leaves "22", and dot-joining gives "2.2".
        /// </summary>
        static private string GetVersionNumberChar(byte[] data)
        {
            StringBuilder resultBuilder = new StringBuilder();
            int i, count;
            count = (data == null) ? 0 : data.Length;

            Byte nBaseValue = (byte)'0';

            for (i = 0; i < count; i++)
            {
                resultBuilder.Append(data[i]-nBaseValue);
            }
            string strValue = resultBuilder.ToString();

            // remove 0 at head and tail
            strValue = strValue.TrimStart(new char[] { '0' });
            strValue = strValue.TrimEnd(new char[] { '0' });

            count = strValue.Length;

            resultBuilder = new StringBuilder();
            for (i = 0; i < count; i++)
            {
                resultBuilder.Append(strValue[i]);

                // append dot
                if (i < count - 1)
                {
                    resultBuilder.Append('.');
                }

            }
            return resultBuilder.ToString();
        }

        /// <summary>
        /// Needs exactly three fractions in degree, minute, second order; any other count or null
        /// gives null.
        /// </summary>
        static private MeasureDMS ExifFractionsToDMS(Fraction[] vFraction)
        {
            if (vFraction == null || vFraction.Length != 3)
            {
                return null;
            }
            MeasureDMS dms = new MeasureDMS();

            dms.Degree = vFraction[0].DoubleValue;
            dms.Minute = vFraction[1].DoubleValue;
            dms.Second = vFraction[2].DoubleValue;

            return dms;
        }

        /// <summary>
        /// Hour and minute are rounded to the nearest whole number, while seconds are truncated and
        /// their fraction kept as milliseconds. For example, 12/1, 30/1 and 4525/100 give 12, 30,
        /// 45 and 250.
        /// </summary>
        static private TimeInfo ExifFractionsToTime(Fraction[] vFraction)
        {
            TimeInfo info = new TimeInfo();

            if (vFraction == null || vFraction.Length != 3)
            {
                return info;
            }

            info.Hour = (int)(vFraction[0].DoubleValue + 0.5);
            info.Minute = (int)(vFraction[1].DoubleValue + 0.5);

            double ddv = vFraction[2].DoubleValue;
            info.Second = (int)ddv;

            info.Millisecond = (int)((ddv - (int)ddv) * 1000);

            return info;
        }

        /// <summary>
        /// Looks the tag up in the static table built by the type initializer.
        /// </summary>
        static private bool IsTagUndefined(ImagePropertyType tagType)
        {
            return _vUnderfinedTags.ContainsKey(tagType);
        }
    }

}
