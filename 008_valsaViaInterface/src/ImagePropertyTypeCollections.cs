/*
 * Builds one shared lookup table from ImagePropertyType values to human-readable labels and
 * answers name queries against it. The only instance is created lazily by GetInstance under a
 * lock, and its private constructor fills the table through PopulateItems. No shown member changes
 * the table after that. GetPropertyName returns the stored label for a mapped type, or a "Tag#"
 * string with the type's numeric value for anything not in the table, so callers always receive a
 * non-empty string. ContainType lets a caller tell those two outcomes apart before, or instead of,
 * asking for the name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace valsaVia.Interface
{
    /// <summary>
    /// Holds the mapping in an instance field but can only be constructed from inside itself, so
    /// every caller shares the table built by the first GetInstance call. Labels are display text,
    /// not keys: several different types map to the same label, so a label cannot be turned back
    /// into one type.
    /// </summary>
    public class ImagePropertyTypeCollections
    {
        /// <summary>
        /// Type-to-label table, assigned only in PopulateItems and read by GetPropertyName and
        /// ContainType. It is never handed out, so after construction the shown code only reads it.
        /// Keys are compared as enum values, so an integer cast to ImagePropertyType is looked up
        /// like any member, whether or not it is mapped.
        /// </summary>
        Dictionary<ImagePropertyType, String> _vItems;
        /// <summary>
        /// Lazily created singleton. It stays null until the first GetInstance call finishes
        /// constructing, and it also stays null if that construction throws, because the assignment
        /// only happens after the constructor returns.
        /// </summary>
        private static ImagePropertyTypeCollections _instance = null;
        /// <summary>
        /// Private lock object used only by GetInstance; being private and static, no outside code
        /// can take the same lock and hold up instance creation.
        /// </summary>
        private static readonly object s_syncObject = new object();


        /// <summary>
        /// Private, so the only path to an instance is GetInstance. The table is complete before
        /// the constructor returns, so GetInstance never stores a half-filled object in _instance.
        /// </summary>
        private ImagePropertyTypeCollections()
        {
            // Must run here rather than lazily on first lookup, because GetPropertyName and
            // ContainType read _vItems without checking it for null.
            PopulateItems();
        }

        /// <summary>
        /// Fills the table with one Add call per mapped type. The order of the calls has no effect
        /// on lookups, since the dictionary is hashed; the rough alphabetical order and blank-line
        /// groups only help a reader find an entry. To map a new type, add one line here; to change
        /// what users see, edit the string. Types left out still get a name from GetPropertyName,
        /// in the Tag# form.
        /// </summary>
        private void PopulateItems()
        {
            // Creates a fresh dictionary each time, so running this method twice would discard the
            // first table rather than add to it; only the constructor calls it.
            _vItems = new Dictionary<ImagePropertyType, String>();
            // Add throws ArgumentException when the same key is added twice, so each enum member
            // may appear only once in this method. If two listed members ever shared one
            // underlying numeric value, they would collide as keys and construction would fail
            // inside GetInstance.
            _vItems.Add(ImagePropertyType.ActiveArea, "Active Area");
            _vItems.Add(ImagePropertyType.AFCF_IPTC, "AFCF IPTC");
            _vItems.Add(ImagePropertyType.AliasLayerMetadata, "Alias Layer Meta data");
            _vItems.Add(ImagePropertyType.AlphaByteCount, "Alpha Byte Count");
            _vItems.Add(ImagePropertyType.AlphaDataDiscard, "Alpha Data Discard");
            _vItems.Add(ImagePropertyType.AlphaOffset, "Alpha Offset");
            _vItems.Add(ImagePropertyType.AnalogBalance, "Analog Balance");
            _vItems.Add(ImagePropertyType.Annotations, "Annotations");
            _vItems.Add(ImagePropertyType.AntiAliasStrength, "Anti Alias Strength");
            _vItems.Add(ImagePropertyType.ApplicationNotes, "Application Notes");
            _vItems.Add(ImagePropertyType.Artist, "Artist");
            _vItems.Add(ImagePropertyType.AsShotICCProfile, "As Shot ICC Profile");
            _vItems.Add(ImagePropertyType.AsShotNeutral, "As Shot Neutral");
            _vItems.Add(ImagePropertyType.AsShotPreProfileMatrix, "As Shot Pre Profile Matrix");
            _vItems.Add(ImagePropertyType.AsShotWhiteXY, "As Shot White XY");
            _vItems.Add(ImagePropertyType.BackgroundColorIndicator, "Background Color Indicator");
            _vItems.Add(ImagePropertyType.BackgroundColorValue, "Background Color Value");
            _vItems.Add(ImagePropertyType.BadFaxLines, "Bad Fax Lines");
            _vItems.Add(ImagePropertyType.BaselineExposure, "Baseline Exposure");
            _vItems.Add(ImagePropertyType.BaselineNoise, "Baseline Noise");
            _vItems.Add(ImagePropertyType.BaselineSharpness, "Baseline Sharpness");
            _vItems.Add(ImagePropertyType.BatteryLevel, "Battery Level");
            _vItems.Add(ImagePropertyType.BayerGreenSplit, "Bayer Green Split");
            _vItems.Add(ImagePropertyType.BestQualityScale, "Best Quality Scale");
            _vItems.Add(ImagePropertyType.BitsPerExtendedRunLength, "Bits Per Extended RunLength");
            _vItems.Add(ImagePropertyType.BitsPerRunLength, "Bits Per RunLength");
            _vItems.Add(ImagePropertyType.BitsPerSample, "Bits Per Sample");
            _vItems.Add(ImagePropertyType.BlackLevel, "Black Level");
            // The horizontal and vertical variants differ only by the parenthesised word in their
            // labels, so a display listing both stays readable.
            _vItems.Add(ImagePropertyType.BlackLevelDeltaH, "Black Level Delta (Horizontal)");
            _vItems.Add(ImagePropertyType.BlackLevelDeltaV, "Black Level Delta (Vertical)");
            _vItems.Add(ImagePropertyType.BlackLevelRepeatDim, "Black Level Repeat Dim");
            _vItems.Add(ImagePropertyType.Brightness, "Brightness");

            // Numbered pairs such as Illuminant1 and Illuminant2 keep their digit attached in the
            // label, so the two entries stay distinct strings.
            _vItems.Add(ImagePropertyType.CalibrationIlluminant1, "Calibration Illuminant1");
            _vItems.Add(ImagePropertyType.CalibrationIlluminant2, "Calibration Illuminant2");
            _vItems.Add(ImagePropertyType.CameraCalibration1, "Camera Calibration1");
            _vItems.Add(ImagePropertyType.CameraCalibration2, "Camera Calibration2");
            _vItems.Add(ImagePropertyType.CameraSerialNumber, "Camera Serial Number");

            _vItems.Add(ImagePropertyType.CellHeight, "Cell Height");
            _vItems.Add(ImagePropertyType.CellWidth, "Cell Width");
            _vItems.Add(ImagePropertyType.CFALayout, "CFA Layout");

            // CFAPattern2 keeps its digit in the label. ExifCfaPattern further down is labelled
            // "Cfa Pattern", so the two labels differ only in letter case and the digit.
            _vItems.Add(ImagePropertyType.CFAPattern2, "CFA Pattern2");
            _vItems.Add(ImagePropertyType.CFAPlaneColor, "CFA Plane Color");
            _vItems.Add(ImagePropertyType.CFARepeatPatternDim, "CFA Repeat Pattern Dim");
            _vItems.Add(ImagePropertyType.ChromaBlurRadius, "Chroma Blur Radius");
            _vItems.Add(ImagePropertyType.ChrominanceTable, "Chrominance Table");

            _vItems.Add(ImagePropertyType.CleanFaxData, "Clean Fax Data");
            _vItems.Add(ImagePropertyType.ClipPath, "Clip Path");
            _vItems.Add(ImagePropertyType.CodingMethods, "Coding Methods");
            _vItems.Add(ImagePropertyType.ColorCharacterization, "Color Characterization");
            _vItems.Add(ImagePropertyType.ColorMap, "Color Map");
            _vItems.Add(ImagePropertyType.ColorMatrix1, "Color Matrix1");
            _vItems.Add(ImagePropertyType.ColorMatrix2, "Color Matrix2");
            _vItems.Add(ImagePropertyType.ColorResponseUnit, "Color Response Unit");
            _vItems.Add(ImagePropertyType.ColorSequence, "Color Sequence");
            _vItems.Add(ImagePropertyType.ColorTable, "Color Table");
            _vItems.Add(ImagePropertyType.ColorTransferFunction, "Color Transfer Function");
            _vItems.Add(ImagePropertyType.Compression, "Compression");
            _vItems.Add(ImagePropertyType.ConsecutiveBadFaxLines, "Consecutive Bad Fax Lines");
            _vItems.Add(ImagePropertyType.Contrast, "Contrast");
            // Contrast2 reuses the label "Contrast" from the line above, so two different types
            // display identically. The same holds for other members ending in 2 that repeat a base
            // label further down (ImageHeight2, Saturation2, Sharpness2, WhiteBalance2 and
            // others). Code that needs to tell them apart must use the enum value or ContainType,
            // not the returned text.
            _vItems.Add(ImagePropertyType.Contrast2, "Contrast");
            _vItems.Add(ImagePropertyType.Converter, "Converter");
            _vItems.Add(ImagePropertyType.Copyright, "Copyright");
            _vItems.Add(ImagePropertyType.CurrentICCProfile, "Current ICC Profile");
            _vItems.Add(ImagePropertyType.CurrentPreProfileMatrix, "Current PreProfile Matrix");
            _vItems.Add(ImagePropertyType.CustomRendered, "Custom Rendered");
            _vItems.Add(ImagePropertyType.DateTime, "Date Time");
            _vItems.Add(ImagePropertyType.DataType, "Data Type");
            _vItems.Add(ImagePropertyType.Decode, "Decode");
            _vItems.Add(ImagePropertyType.DefaultCropOrigin, "Default Crop Origin");
            _vItems.Add(ImagePropertyType.DefaultCropSize, "Default Crop Size");
            _vItems.Add(ImagePropertyType.DefaultImageColor, "Default Image Color");
            _vItems.Add(ImagePropertyType.DefaultScale, "Default Scale");
            _vItems.Add(ImagePropertyType.DeviceSettingDescription, "Device Setting Description");
            _vItems.Add(ImagePropertyType.DigitalZoomRatio, "Digital Zoom Ratio");

            // DNG entries keep the upper-case acronym as one word in their labels, as do the ICC,
            // JPEG, GPS and GDAL entries elsewhere.
            _vItems.Add(ImagePropertyType.DNGBackwardVersion, "DNG Backward Version");
            _vItems.Add(ImagePropertyType.DNGLensInfo, "DNG Lens Info");
            _vItems.Add(ImagePropertyType.DNGVersion, "DNG Version");
            _vItems.Add(ImagePropertyType.DocumentName, "Document Name");
            _vItems.Add(ImagePropertyType.DotRange, "Dot Range");
            // Labels need not be a word split of the member name: EquipMake and EquipModel display
            // as "Equipment Make" and "Equipment Model".
            _vItems.Add(ImagePropertyType.EquipMake, "Equipment Make");
            _vItems.Add(ImagePropertyType.EquipModel, "Equipment Model");
            // Exif-prefixed members drop the prefix in their labels, so ExifAperture displays as
            // "Aperture". The two exceptions are ExifRelatedWav, which keeps its full name, and
            // ExifVer, shown as "Exif Version".
            _vItems.Add(ImagePropertyType.ExifAperture, "Aperture");
            // ExifBrightness displays as "Brightness", the same text as Brightness above, so the
            // label alone does not tell which type produced it.
            _vItems.Add(ImagePropertyType.ExifBrightness, "Brightness");
            _vItems.Add(ImagePropertyType.ExifCfaPattern, "Cfa Pattern");
            _vItems.Add(ImagePropertyType.ExifColorSpace, "Color Space");
            // Abbreviated members can be expanded: ExifCompBPP displays as "Compressed Bits Per
            // Pixel" and ExifCompConfig as "Components Configuration".
            _vItems.Add(ImagePropertyType.ExifCompBPP, "Compressed Bits Per Pixel");
            _vItems.Add(ImagePropertyType.ExifCompConfig, "Components Configuration");
            // The date/time entries are told apart by "Digitized" versus "Original", and by a
            // trailing "SS" on the two whose members end in SS.
            _vItems.Add(ImagePropertyType.ExifDTDigitized, "Digitized Date/Time");
            _vItems.Add(ImagePropertyType.ExifDTDigSS, "Digitized Date/Time SS");
            _vItems.Add(ImagePropertyType.ExifDTOrig, "Original Date/Time");
            _vItems.Add(ImagePropertyType.ExifDTOrigSS, "Original Date/Time SS");
            _vItems.Add(ImagePropertyType.ExifDTSubsec, "DT Sub sec");
            _vItems.Add(ImagePropertyType.ExifExposureBias, "Exposure Bias");
            _vItems.Add(ImagePropertyType.ExifExposureIndex, "Exposure Index");
            _vItems.Add(ImagePropertyType.ExifExposureProg, "Exposure Prog");
            _vItems.Add(ImagePropertyType.ExifExposureTime, "Exposure Time");
            _vItems.Add(ImagePropertyType.ExifFileSource, "File Source");
            _vItems.Add(ImagePropertyType.ExifFlash, "Flash");
            // ExifFlashEnergy and FlashEnergy further down both display "Flash Energy". Likewise,
            // ExifSensingMethod and SensingMethod share "Sensing Method", and ExifExposureIndex
            // shares "Exposure Index" with ExposureIndex2.
            _vItems.Add(ImagePropertyType.ExifFlashEnergy, "Flash Energy");
            // Traced: GetPropertyName(ImagePropertyType.ExifFNumber) finds this key and returns
            // "FNumber", with no space inserted.
            _vItems.Add(ImagePropertyType.ExifFNumber, "FNumber");
            _vItems.Add(ImagePropertyType.ExifFocalLength, "Focal Length");
            _vItems.Add(ImagePropertyType.ExifFocalResUnit, "Focal ResUnit");
            _vItems.Add(ImagePropertyType.ExifFocalXRes, "Focal XRes");
            _vItems.Add(ImagePropertyType.ExifFocalYRes, "Focal YRes");
            _vItems.Add(ImagePropertyType.ExifFPXVer, "FPX Ver");
            _vItems.Add(ImagePropertyType.ExifIFD, "IFD");
            _vItems.Add(ImagePropertyType.ExifInterop, "Interop");
            _vItems.Add(ImagePropertyType.ExifISOSpeed, "ISO Speed");
            _vItems.Add(ImagePropertyType.ExifLightSource, "Light Source");
            _vItems.Add(ImagePropertyType.ExifMakerNote, "Maker Note");
            _vItems.Add(ImagePropertyType.ExifMaxAperture, "Max Aperture");
            _vItems.Add(ImagePropertyType.ExifMeteringMode, "Metering Mode");
            _vItems.Add(ImagePropertyType.ExifOECF, "OECF");
            _vItems.Add(ImagePropertyType.ExifPixXDim, "Pix XDim");
            _vItems.Add(ImagePropertyType.ExifPixYDim, "Pix YDim");
            _vItems.Add(ImagePropertyType.ExifRelatedWav, "ExifRelatedWav");
            _vItems.Add(ImagePropertyType.ExifSceneType, "Scene Type");
            _vItems.Add(ImagePropertyType.ExifSensingMethod, "Sensing Method");
            _vItems.Add(ImagePropertyType.ExifShutterSpeed, "Shutter Speed");
            _vItems.Add(ImagePropertyType.ExifSpatialFR, "Spatial FR");
            _vItems.Add(ImagePropertyType.ExifSpectralSense, "Spectral Sense");
            _vItems.Add(ImagePropertyType.ExifSubjectDist, "Subject Dist");
            _vItems.Add(ImagePropertyType.ExifSubjectLoc, "Subject Loc");
            _vItems.Add(ImagePropertyType.ExifUserComment, "User Comment");
            _vItems.Add(ImagePropertyType.ExifVer, "Exif Version");
            _vItems.Add(ImagePropertyType.Exposure, "Exposure");
            _vItems.Add(ImagePropertyType.ExposureIndex2, "Exposure Index");
            _vItems.Add(ImagePropertyType.ExposureMode, "Exposure Mode");
            _vItems.Add(ImagePropertyType.ExtraSamples, "Extra Samples");
            _vItems.Add(ImagePropertyType.FaxProfile, "Fax Profile");

            // Fax entries continue the group begun with FaxProfile above; the blank line is
            // cosmetic.
            _vItems.Add(ImagePropertyType.FaxRecvParams, "Fax Recv Params");
            _vItems.Add(ImagePropertyType.FaxRecvTime, "Fax Recv Time");
            _vItems.Add(ImagePropertyType.FaxSubAddress, "Fax Sub Address");
            _vItems.Add(ImagePropertyType.FillOrder, "Fill Order");
            _vItems.Add(ImagePropertyType.FlashEnergy, "Flash Energy");
            _vItems.Add(ImagePropertyType.FocalLengthIn35mmFormat, "Focal Length In 35mm Format");
            _vItems.Add(ImagePropertyType.FocalPlaneResolutionUnit, "Focal Plane Resolution Unit");
            _vItems.Add(ImagePropertyType.FocalPlaneXResolution, "Focal PlaneX Resolution");
            _vItems.Add(ImagePropertyType.FocalPlaneYResolution, "Focal PlaneY Resolution");
            _vItems.Add(ImagePropertyType.FrameDelay, "Frame Delay");
            _vItems.Add(ImagePropertyType.FreeByteCounts, "Free Byte Counts");
            _vItems.Add(ImagePropertyType.FreeOffset, "Free Offset");
            _vItems.Add(ImagePropertyType.GainControl, "Gain Control");
            _vItems.Add(ImagePropertyType.Gamma, "Gamma");
            // GDAL and GeoTiff labels keep those names exactly as written in the member names.
            _vItems.Add(ImagePropertyType.GDALMetadata, "GDAL Metadata");
            _vItems.Add(ImagePropertyType.GDALNoData, "GDAL No Data");
            _vItems.Add(ImagePropertyType.GeoTiffAsciiParams, "GeoTiff Ascii Params");
            _vItems.Add(ImagePropertyType.GeoTiffDirectory, "GeoTiff Directory");
            _vItems.Add(ImagePropertyType.GeoTiffDoubleParams, "GeoTiff Double Params");
            _vItems.Add(ImagePropertyType.GlobalParametersIFD, "Global Parameters IFD");
            _vItems.Add(ImagePropertyType.GlobalPalette, "Global Palette");
            // GPS entries spell the prefix as upper-case "GPS" in the label even though the
            // members use "Gps", so GpsAltitude displays as "GPS Altitude".
            _vItems.Add(ImagePropertyType.GpsAltitude, "GPS Altitude");
            _vItems.Add(ImagePropertyType.GpsAltitudeRef, "GPS Altitude Ref");
            _vItems.Add(ImagePropertyType.GpsDestBear, "GPS Dest Bear");
            _vItems.Add(ImagePropertyType.GpsDestBearRef, "GPS Dest Bear Ref");
            _vItems.Add(ImagePropertyType.GpsDestDist, "GPS Dest Dist");
            _vItems.Add(ImagePropertyType.GpsDestDistRef, "GPS Dest Dist Ref");
            _vItems.Add(ImagePropertyType.GpsDestLat, "GPS Dest Lat");
            _vItems.Add(ImagePropertyType.GpsDestLatRef, "GPS Dest Lat Ref");
            _vItems.Add(ImagePropertyType.GpsDestLong, "GPS Dest Long");
            _vItems.Add(ImagePropertyType.GpsDestLongRef, "GPS Dest Long Ref");
            _vItems.Add(ImagePropertyType.GpsDop, "GPS Dop");
            _vItems.Add(ImagePropertyType.GpsMeasureMode, "GPS Measure Mode");
            _vItems.Add(ImagePropertyType.GpsSatellites, "GPS Satellites");
            _vItems.Add(ImagePropertyType.GpsStatus, "GPS Status");

            // GpsTime is the one GPS label carrying a unit hint, so
            // GetPropertyName(ImagePropertyType.GpsTime) returns "GPS Time (24h)".
            _vItems.Add(ImagePropertyType.GpsTime, "GPS Time (24h)");
            _vItems.Add(ImagePropertyType.GpsDate, "GPS Date");

            _vItems.Add(ImagePropertyType.GpsIFD, "GPS IFD");
            _vItems.Add(ImagePropertyType.GpsImgDir, "GPS Img Dir");
            _vItems.Add(ImagePropertyType.GpsImgDirRef, "GPS Img Dir Ref");
            _vItems.Add(ImagePropertyType.GpsLatitude, "GPS Latitude");
            _vItems.Add(ImagePropertyType.GpsLatitudeRef, "GPS Latitude Ref");
            _vItems.Add(ImagePropertyType.GpsLongitude, "GPS Longitude");
            _vItems.Add(ImagePropertyType.GpsLongitudeRef, "GPS Longitude Ref");
            _vItems.Add(ImagePropertyType.GpsMapDatum, "GPS Map Datum");
            _vItems.Add(ImagePropertyType.GpsSpeed, "GPS Speed");
            _vItems.Add(ImagePropertyType.GpsSpeedRef, "GPS Speed Ref");
            _vItems.Add(ImagePropertyType.GpsTrack, "GPS Track");
            _vItems.Add(ImagePropertyType.GpsTrackRef, "GPS Track Ref");
            _vItems.Add(ImagePropertyType.GpsVer, "GPS Ver");
            _vItems.Add(ImagePropertyType.GpsProcessingMethod, "GPS Processing Method");
            _vItems.Add(ImagePropertyType.GrayResponseCurve, "Gray Response Curve");
            _vItems.Add(ImagePropertyType.GrayResponseUnit, "Gray Response Unit");
            _vItems.Add(ImagePropertyType.GridSize, "Grid Size");
            _vItems.Add(ImagePropertyType.HalftoneDegree, "Halftone Degree");
            _vItems.Add(ImagePropertyType.HalftoneHints, "Halftone Hints");
            _vItems.Add(ImagePropertyType.HalftoneLPI, "Halftone LPI");
            _vItems.Add(ImagePropertyType.HalftoneLPIUnit, "Halftone LPI Unit");
            _vItems.Add(ImagePropertyType.HalftoneMisc, "Halftone Misc");
            _vItems.Add(ImagePropertyType.HalftoneScreen, "Halftone Screen");
            _vItems.Add(ImagePropertyType.HalftoneShape, "Halftone Shape");
            _vItems.Add(ImagePropertyType.HCUsage, "HC Usage");
            _vItems.Add(ImagePropertyType.HeightResolution, "HeightResolution");
            _vItems.Add(ImagePropertyType.HostComputer, "Host Computer");
            // ICCProfile and ICCProfileDescriptor keep the acronym together and only split the
            // remaining words.
            _vItems.Add(ImagePropertyType.ICCProfile, "ICC Profile");
            _vItems.Add(ImagePropertyType.ICCProfileDescriptor, "ICC Profile Descriptor");
            _vItems.Add(ImagePropertyType.ImageByteCount, "Image Byte Count");
            _vItems.Add(ImagePropertyType.ImageColorIndicator, "Image Color Indicator");
            _vItems.Add(ImagePropertyType.ImageColorValue, "Image Color Value");
            _vItems.Add(ImagePropertyType.ImageDataDiscard, "Image Data Discard");
            _vItems.Add(ImagePropertyType.ImageDepth, "Image Depth");
            _vItems.Add(ImagePropertyType.ImageDescription, "Image Description");
            // ImageHeight and ImageHeight2 share the label "Image Height"; the same pairing
            // repeats for ImageHistory, ImageNumber and ImageWidth below.
            _vItems.Add(ImagePropertyType.ImageHeight, "Image Height");
            _vItems.Add(ImagePropertyType.ImageHeight2, "Image Height");
            _vItems.Add(ImagePropertyType.ImageHistory, "Image History");
            _vItems.Add(ImagePropertyType.ImageHistory2, "Image History");
            _vItems.Add(ImagePropertyType.ImageID, "Image ID");
            _vItems.Add(ImagePropertyType.ImageLayer, "Image Layer");
            _vItems.Add(ImagePropertyType.ImageNumber, "Image Number");
            _vItems.Add(ImagePropertyType.ImageNumber2, "Image Number");
            _vItems.Add(ImagePropertyType.ImageOffset, "Image Offset");
            _vItems.Add(ImagePropertyType.ImageSourceData, "Image Source Data");
            _vItems.Add(ImagePropertyType.ImageTitle, "Image Title");
            _vItems.Add(ImagePropertyType.ImageType, "Image Type");
            _vItems.Add(ImagePropertyType.ImageUniqueID, "Image Unique ID");
            _vItems.Add(ImagePropertyType.ImageWidth, "Image Width");
            _vItems.Add(ImagePropertyType.ImageWidth2, "Image Width");
            _vItems.Add(ImagePropertyType.Indexed, "Indexed");
            _vItems.Add(ImagePropertyType.IndexBackground, "Index Background");
            _vItems.Add(ImagePropertyType.IndexTransparent, "Index Transparent");
            _vItems.Add(ImagePropertyType.InkNames, "Ink Names");
            _vItems.Add(ImagePropertyType.InkSet, "Ink Set");
            _vItems.Add(ImagePropertyType.IntergraphFlagRegisters, "Intergraph Flag Registers");
            _vItems.Add(ImagePropertyType.IntergraphMatrix, "Intergraph Matrix");
            _vItems.Add(ImagePropertyType.IntergraphPacketData, "Intergraph Packet Data");
            _vItems.Add(ImagePropertyType.Interlace, "Interlace");
            _vItems.Add(ImagePropertyType.IPTC_NAA, "IPTC NAA");
            _vItems.Add(ImagePropertyType.IT8Header, "IT8 Header");
            // JPEG entries keep "JPEG" as one word followed by the split remainder, for example
            // "JPEG Restart Interval".
            _vItems.Add(ImagePropertyType.JPEGACTables, "JPEG AC Tables");
            _vItems.Add(ImagePropertyType.JPEGDCTables, "JPEG DC Tables");
            _vItems.Add(ImagePropertyType.JPEGInterFormat, "JPEG Inter Format");
            _vItems.Add(ImagePropertyType.JPEGInterLength, "JPEG Inter Length");
            _vItems.Add(ImagePropertyType.JPEGLosslessPredictors, "JPEG Lossless Predictors");
            _vItems.Add(ImagePropertyType.JPEGPointTransforms, "JPEG Point Transforms");
            _vItems.Add(ImagePropertyType.JPEGProc, "JPEG Proc");
            _vItems.Add(ImagePropertyType.JPEGQTables, "JPEG QTables");
            _vItems.Add(ImagePropertyType.JPEGQuality, "JPEG Quality");
            _vItems.Add(ImagePropertyType.JPEGRestartInterval, "JPEG Restart Interval");
            _vItems.Add(ImagePropertyType.JPEGTables, "JPEG Tables");
            _vItems.Add(ImagePropertyType.LeafData, "Leaf Data");
            _vItems.Add(ImagePropertyType.LeafSubIFD, "Leaf Sub IFD");
            _vItems.Add(ImagePropertyType.Lens, "Lens");
            _vItems.Add(ImagePropertyType.LinearizationTable, "Linearization Table");
            _vItems.Add(ImagePropertyType.LinearResponseLimit, "Linear Response Limit");
            _vItems.Add(ImagePropertyType.LocalizedCameraModel, "Localized Camera Model");
            _vItems.Add(ImagePropertyType.LoopCount, "Loop Count");
            _vItems.Add(ImagePropertyType.LuminanceTable, "Luminance Table");

            _vItems.Add(ImagePropertyType.MakerNoteSafety, "Maker Note Safety");
            _vItems.Add(ImagePropertyType.MaskedAreas, "Masked Areas");
            _vItems.Add(ImagePropertyType.Matteing, "Matteing");
            _vItems.Add(ImagePropertyType.MaxSampleValue, "Max Sample Value");
            // MD-prefixed entries keep "MD" as a separate leading word in every label.
            _vItems.Add(ImagePropertyType.MDColorTable, "MD Color Table");
            _vItems.Add(ImagePropertyType.MDFileTag, "MD File Tag");
            _vItems.Add(ImagePropertyType.MDFileUnits, "MD File Units");
            _vItems.Add(ImagePropertyType.MDLabName, "MD Lab Name");
            _vItems.Add(ImagePropertyType.MDPrepDate, "MD Prep Date");
            _vItems.Add(ImagePropertyType.MDPrepTime, "MD Prep Time");
            _vItems.Add(ImagePropertyType.MDSampleInfo, "MD Sample Info");
            _vItems.Add(ImagePropertyType.MDScalePixel, "MD Scale Pixel");
            _vItems.Add(ImagePropertyType.MinSampleValue, "Min Sample Value");
            // Model2 keeps its digit directly attached in the label, unlike Contrast2, which drops
            // it.
            _vItems.Add(ImagePropertyType.Model2, "Model2");
            _vItems.Add(ImagePropertyType.ModelTiePoint, "Model Tie Point");
            _vItems.Add(ImagePropertyType.ModelTransform, "Model Transform");
            _vItems.Add(ImagePropertyType.ModeNumber, "Mode Number");
            _vItems.Add(ImagePropertyType.MoireFilter, "Moire Filter");
            _vItems.Add(ImagePropertyType.NewSubfileType, "New Subfile Type");
            _vItems.Add(ImagePropertyType.NumberOfInks, "Number Of Inks");
            // Noise and Noise2 are one pair the table does keep apart, because Noise2 is labelled
            // "Noise2".
            _vItems.Add(ImagePropertyType.Noise, "Noise");
            _vItems.Add(ImagePropertyType.Noise2, "Noise2");
            // Oce entries keep "Oce" as a leading word; OceScanjobDesc is split as "Oce Scan job
            // Desc".
            _vItems.Add(ImagePropertyType.OceApplicationSelector, "Oce Application Selector");
            _vItems.Add(ImagePropertyType.OceIDNumber, "Oce ID Number");
            _vItems.Add(ImagePropertyType.OceImageLogic, "Oce Image Logic");
            _vItems.Add(ImagePropertyType.OceScanjobDesc, "Oce Scan job Desc");
            _vItems.Add(ImagePropertyType.OffsetSchema, "Offset Schema");
            _vItems.Add(ImagePropertyType.OPIProxy, "OPI Proxy");
            _vItems.Add(ImagePropertyType.Orientation, "Orientation");
            _vItems.Add(ImagePropertyType.OriginalRawFileData, "Original Raw File Data");
            _vItems.Add(ImagePropertyType.OriginalRawFileName, "Original Raw File Name");
            _vItems.Add(ImagePropertyType.OwnerName, "OwnerName");
            _vItems.Add(ImagePropertyType.PageName, "Page Name");
            _vItems.Add(ImagePropertyType.PageNumber, "Page Number");
            _vItems.Add(ImagePropertyType.PaletteHistogram, "Palette Histogram");
            _vItems.Add(ImagePropertyType.PhotometricInterp, "Photometric Interp");
            _vItems.Add(ImagePropertyType.PhotoshopSettings, "Photoshop Settings");
            _vItems.Add(ImagePropertyType.PixelFormat, "Pixel Format");
            _vItems.Add(ImagePropertyType.PixelIntensityRange, "Pixel Intensity Range");
            // X and Y variants are told apart by a parenthesised axis letter. The resolution-unit
            // and thumbnail-resolution entries further down reuse this pattern.
            _vItems.Add(ImagePropertyType.PixelPerUnitX, "Pixel Per Unit (X)");
            _vItems.Add(ImagePropertyType.PixelPerUnitY, "Pixel Per Unit (Y)");
            _vItems.Add(ImagePropertyType.PixelScale, "PixelScale");
            _vItems.Add(ImagePropertyType.PixelUnit, "Pixel Unit");
            _vItems.Add(ImagePropertyType.PlanarConfig, "Planar Config");
            _vItems.Add(ImagePropertyType.Predictor, "Predictor");
            _vItems.Add(ImagePropertyType.PrimaryChromaticities, "Primary Chromaticities");
            _vItems.Add(ImagePropertyType.PrintFlags, "Print Flags");
            // Print flag entries share the "Print Flags" prefix and add the remaining words, so
            // each of their labels is unique.
            _vItems.Add(ImagePropertyType.PrintFlagsBleedWidth, "Print Flags Bleed Width");
            _vItems.Add(ImagePropertyType.PrintFlagsBleedWidthScale, "Print Flags Bleed Width Scale");
            _vItems.Add(ImagePropertyType.PrintFlagsCrop, "Print Flags Crop");
            _vItems.Add(ImagePropertyType.PrintFlagsVersion, "Print Flags Version");
            _vItems.Add(ImagePropertyType.PrintIM, "Print IM");
            _vItems.Add(ImagePropertyType.ProfileType, "Profile Type");
            _vItems.Add(ImagePropertyType.RasterPadding, "Raster Padding");
            _vItems.Add(ImagePropertyType.Rating, "Rating");
            _vItems.Add(ImagePropertyType.RatingPercent, "Rating Percent");
            _vItems.Add(ImagePropertyType.RawDataUniqueID, "Raw Data Unique ID");
            _vItems.Add(ImagePropertyType.RawFile, "Raw File");
            _vItems.Add(ImagePropertyType.ReductionMatrix1, "Reduction Matrix1");
            _vItems.Add(ImagePropertyType.ReductionMatrix2, "Reduction Matrix2");
            _vItems.Add(ImagePropertyType.REFBlackWhite, "REF Black White");
            _vItems.Add(ImagePropertyType.RelatedImageFileFormat, "Related Image File Format");
            _vItems.Add(ImagePropertyType.RelatedImageLength, "Related Image Length");
            _vItems.Add(ImagePropertyType.RelatedImageWidth, "Related Image Width");
            _vItems.Add(ImagePropertyType.ResolutionUnit, "Resolution Unit");
            _vItems.Add(ImagePropertyType.ResolutionXLengthUnit, "Resolution (X) Length Unit");
            _vItems.Add(ImagePropertyType.ResolutionXUnit, "Resolution (X) Unit");
            _vItems.Add(ImagePropertyType.ResolutionYLengthUnit, "Resolution (Y) Length Unit");
            _vItems.Add(ImagePropertyType.ResolutionYUnit, "Resolution (Y) Unit");
            _vItems.Add(ImagePropertyType.RowsPerStrip, "Rows Per Strip");
            _vItems.Add(ImagePropertyType.SampleFormat, "Sample Format");
            _vItems.Add(ImagePropertyType.SamplesPerPixel, "Samples Per Pixel");
            // Saturation2, SecurityClassification2 and Sharpness2 below repeat their base labels,
            // so neither member of each pair can be told apart by label.
            _vItems.Add(ImagePropertyType.Saturation, "Saturation");
            _vItems.Add(ImagePropertyType.Saturation2, "Saturation");
            _vItems.Add(ImagePropertyType.SceneCaptureType, "Scene Capture Type");
            _vItems.Add(ImagePropertyType.SecurityClassification, "Security Classification");
            _vItems.Add(ImagePropertyType.SecurityClassification2, "Security Classification");
            _vItems.Add(ImagePropertyType.SelfTimerMode, "Self Timer Mode");
            _vItems.Add(ImagePropertyType.SEMInfo, "SEM Info");
            _vItems.Add(ImagePropertyType.SensingMethod, "Sensing Method");
            _vItems.Add(ImagePropertyType.SerialNumber, "Serial Number");
            _vItems.Add(ImagePropertyType.Shadows, "Shadows");
            _vItems.Add(ImagePropertyType.ShadowScale, "Shadow Scale");
            _vItems.Add(ImagePropertyType.Sharpness, "Sharpness");
            _vItems.Add(ImagePropertyType.Sharpness2, "Sharpness");
            _vItems.Add(ImagePropertyType.Site, "Site");
            _vItems.Add(ImagePropertyType.SMaxSampleValue, "SMax Sample Value");
            _vItems.Add(ImagePropertyType.SMinSampleValue, "SMin Sample Value");
            _vItems.Add(ImagePropertyType.Smoothness, "Smoothness");
            _vItems.Add(ImagePropertyType.SoftwareUsed, "Software Used");
            _vItems.Add(ImagePropertyType.SpatialFrequencyResponse, "Spatial Frequency Response");
            _vItems.Add(ImagePropertyType.SR2Private, "SR2 Private");
            _vItems.Add(ImagePropertyType.SRGBRenderingIntent, "SRGB Rendering Intent");
            _vItems.Add(ImagePropertyType.StoNits, "StoNits");
            _vItems.Add(ImagePropertyType.StripBytesCount, "Strip Bytes Count");
            _vItems.Add(ImagePropertyType.StripOffsets, "Strip Offsets");
            _vItems.Add(ImagePropertyType.StripRowCounts, "Strip Row Counts");
            _vItems.Add(ImagePropertyType.SubfileType, "Subfile Type");
            _vItems.Add(ImagePropertyType.SubIFD, "Sub IFD");
            _vItems.Add(ImagePropertyType.SubjectDistanceRange, "Subject Distance Range");
            _vItems.Add(ImagePropertyType.SubjectLocation, "Subject Location");
            _vItems.Add(ImagePropertyType.T4Option, "T4 Option");
            _vItems.Add(ImagePropertyType.T6Option, "T6 Option");
            _vItems.Add(ImagePropertyType.TargetPrinter, "Target Printer");
            _vItems.Add(ImagePropertyType.ThreshHolding, "ThreshHolding");
            // Thumbnail entries prefix the label with "Thumbnail". Several of them mirror a
            // main-image type, and the prefix keeps their labels distinct, for example
            // ThumbnailOrientation versus Orientation.
            _vItems.Add(ImagePropertyType.ThumbnailArtist, "Thumbnail Artist");
            _vItems.Add(ImagePropertyType.ThumbnailBitsPerSample, "Thumbnail Bits Per Sample");
            _vItems.Add(ImagePropertyType.ThumbnailColorDepth, "Thumbnail Color Depth");
            _vItems.Add(ImagePropertyType.ThumbnailCompressedSize, "Thumbnail Compressed Size");
            _vItems.Add(ImagePropertyType.ThumbnailCompression, "Thumbnail Compression");
            _vItems.Add(ImagePropertyType.ThumbnailCopyRight, "Thumbnail CopyRight");
            _vItems.Add(ImagePropertyType.ThumbnailData, "Thumbnail Data");
            _vItems.Add(ImagePropertyType.ThumbnailDateTime, "Thumbnail DateTime");
            _vItems.Add(ImagePropertyType.ThumbnailEquipMake, "Thumbnail Equip Make");
            _vItems.Add(ImagePropertyType.ThumbnailEquipModel, "Thumbnail Equip Model");
            _vItems.Add(ImagePropertyType.ThumbnailFormat, "Thumbnail Format");
            _vItems.Add(ImagePropertyType.ThumbnailHeight, "Thumbnail Height");
            _vItems.Add(ImagePropertyType.ThumbnailImageDescription, "Thumbnail Image Description");
            _vItems.Add(ImagePropertyType.ThumbnailImageHeight, "Thumbnail Image Height");
            _vItems.Add(ImagePropertyType.ThumbnailImageWidth, "Thumbnail Image Width");
            _vItems.Add(ImagePropertyType.ThumbnailOrientation, "Thumbnail Orientation");
            _vItems.Add(ImagePropertyType.ThumbnailPhotometricInterp, "Thumbnail Photometric Interp");
            _vItems.Add(ImagePropertyType.ThumbnailPlanarConfig, "Thumbnail Planar Config");
            _vItems.Add(ImagePropertyType.ThumbnailPlanes, "Thumbnail Planes");
            _vItems.Add(ImagePropertyType.ThumbnailPrimaryChromaticities, "Thumbnail Primary Chromaticities");
            _vItems.Add(ImagePropertyType.ThumbnailRawBytes, "Thumbnail Raw Bytes");
            _vItems.Add(ImagePropertyType.ThumbnailRefBlackWhite, "Thumbnail Ref Black White");
            _vItems.Add(ImagePropertyType.ThumbnailResolutionUnit, "Thumbnail Resolution Unit");
            _vItems.Add(ImagePropertyType.ThumbnailResolutionX, "Thumbnail Resolution (X)");
            _vItems.Add(ImagePropertyType.ThumbnailResolutionY, "Thumbnail Resolution (Y)");
            _vItems.Add(ImagePropertyType.ThumbnailRowsPerStrip, "Thumbnail Rows Per Strip");
            _vItems.Add(ImagePropertyType.ThumbnailSamplesPerPixel, "Thumbnail Samples Per Pixel");
            _vItems.Add(ImagePropertyType.ThumbnailSize, "Thumbnail Size");
            _vItems.Add(ImagePropertyType.ThumbnailSoftwareUsed, "Thumbnail Software Used");
            _vItems.Add(ImagePropertyType.ThumbnailStripBytesCount, "Thumbnail Strip Bytes Count");
            _vItems.Add(ImagePropertyType.ThumbnailStripOffsets, "Thumbnail Strip Offsets");
            _vItems.Add(ImagePropertyType.ThumbnailTransferFunction, "Thumbnail Transfer Function");
            _vItems.Add(ImagePropertyType.ThumbnailWhitePoint, "Thumbnail White Point");
            _vItems.Add(ImagePropertyType.ThumbnailWidth, "Thumbnail Width");
            _vItems.Add(ImagePropertyType.ThumbnailYCbCrCoefficients, "Thumbnail YCb Cr Coefficients");
            _vItems.Add(ImagePropertyType.ThumbnailYCbCrPositioning, "Thumbnail YCb Cr Positioning");
            _vItems.Add(ImagePropertyType.ThumbnailYCbCrSubsampling, "Thumbnail YCb Cr Subsampling");
            // TIFF_EPStandardID and TIFF_EPStandardID2 share the label "TIFF EP Standard ID", with
            // the underscore shown as a space.
            _vItems.Add(ImagePropertyType.TIFF_EPStandardID, "TIFF EP Standard ID");
            _vItems.Add(ImagePropertyType.TIFF_EPStandardID2, "TIFF EP Standard ID");
            _vItems.Add(ImagePropertyType.TileByteCounts, "Tile Byte Counts");
            _vItems.Add(ImagePropertyType.TileDepth, "Tile Depth");
            _vItems.Add(ImagePropertyType.TileLength, "Tile Length");
            _vItems.Add(ImagePropertyType.TileOffset, "Tile Offset");
            _vItems.Add(ImagePropertyType.TileWidth, "Tile Width");
            _vItems.Add(ImagePropertyType.TimeZoneOffset, "Time Zone Offset");
            _vItems.Add(ImagePropertyType.TransferFunction, "Transfer Function");
            _vItems.Add(ImagePropertyType.TransferRange, "Transfer Range");
            _vItems.Add(ImagePropertyType.Transfomation, "Transfomation");
            _vItems.Add(ImagePropertyType.TransparencyIndicator, "Transparency Indicator");
            _vItems.Add(ImagePropertyType.Uncompressed, "Uncompressed");
            _vItems.Add(ImagePropertyType.UniqueCameraModel, "Unique Camera Model");
            _vItems.Add(ImagePropertyType.VersionYear, "Version Year");
            _vItems.Add(ImagePropertyType.WangAnnotation, "Wang Annotation");
            // WhiteBalance2 again repeats its base label.
            _vItems.Add(ImagePropertyType.WhiteBalance, "White Balance");
            _vItems.Add(ImagePropertyType.WhiteBalance2, "White Balance");
            _vItems.Add(ImagePropertyType.WhiteLevel, "White Level");
            _vItems.Add(ImagePropertyType.WhitePoint, "White Point");
            _vItems.Add(ImagePropertyType.WidthResolution, "Width Resolution");
            _vItems.Add(ImagePropertyType.XClipPathUnits, "X Clip Path Units");
            // XP-prefixed entries keep "XP" as a leading word. XPosition also begins with those
            // letters but is labelled "X Position".
            _vItems.Add(ImagePropertyType.XPAuthor, "XP Author");
            _vItems.Add(ImagePropertyType.XPComment, "XP Comment");
            _vItems.Add(ImagePropertyType.XPKeywords, "XP Keywords");
            _vItems.Add(ImagePropertyType.XPosition, "X Position");
            _vItems.Add(ImagePropertyType.XPSubject, "XP Subject");
            _vItems.Add(ImagePropertyType.XPTitle, "XP Title");
            _vItems.Add(ImagePropertyType.XResolution, "X Resolution");
            _vItems.Add(ImagePropertyType.YCbCrCoefficients, "YCb Cr Coefficients");
            _vItems.Add(ImagePropertyType.YCbCrPositioning, "YCb Cr Positioning");
            _vItems.Add(ImagePropertyType.YCbCrSubsampling, "YCb Cr Subsampling");
            _vItems.Add(ImagePropertyType.YClipPathUnits, "Y Clip PathUnits");
            _vItems.Add(ImagePropertyType.YPosition, "Y Position");
            _vItems.Add(ImagePropertyType.YResolution, "Y Resolution");

            // Added after the Y entries rather than in alphabetical place. Since position has no
            // effect on lookup, new entries can be appended here as well, as long as the key is
            // not already present.
            _vItems.Add(ImagePropertyType.InteroperabilityIndex, "Interoperbility Index");
        }

        #region implment singleton
        /// <summary>
        /// Returns the one shared instance, creating it on the first call. Every call takes the
        /// lock, including calls after creation, so the null check and the construction cannot
        /// interleave between threads and at most one table is built. If the constructor throws,
        /// the exception reaches this caller, _instance remains null, and the next call tries
        /// again.
        /// </summary>
        public static ImagePropertyTypeCollections GetInstance()
        {
            // The lock is released before the return below, which reads _instance after the lock.
            // By then the field is non-null unless construction threw, and no shown code sets it
            // back to null.
            lock (s_syncObject)
            {
                if (_instance == null)
                {
                    // The whole table is built while the lock is held, so other threads calling
                    // GetInstance on the first call wait for it to finish.
                    _instance = new ImagePropertyTypeCollections();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Returns the display label for a type. For a mapped type, the stored string comes back
        /// unchanged. For any other value, including integers cast to ImagePropertyType that match
        /// no member, it builds a fallback from the numeric value: a value of 700 that is not a key
        /// returns "Tag#700". The result is never null or empty, since every stored label is a
        /// non-empty literal and the fallback always contains "Tag#".
        /// </summary>
        public string GetPropertyName(ImagePropertyType type)
        {
            // The initial value is only a placeholder; both branches below overwrite it.
            string s = "";
            // Checks for the key first, so a missing type takes the fallback branch instead of the
            // indexer throwing KeyNotFoundException.
            if (_vItems.ContainsKey(type))
            {
                s = _vItems[type];
            }
            else
            {
                // The int cast gives the enum's numeric value, formatted in decimal with no
                // padding. This is the only path that produces text not stored in the table, so
                // callers can recognise it by its Tag# prefix or test ContainType first.
                s = string.Format("Tag#{0}", (int)type);
            }
            return s;


        }

        /// <summary>
        /// Reports whether GetPropertyName would return a stored label (true) or the Tag# fallback
        /// (false). It uses the same key test, so the two methods always agree for a given value.
        /// </summary>
        public bool ContainType(ImagePropertyType type)
        {
            return _vItems.ContainsKey(type);
        }
    }

}
