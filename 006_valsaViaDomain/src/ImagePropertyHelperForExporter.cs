/*
 * Copies chosen metadata tags from a source image onto a bitmap being exported. A fixed set of
 * allowed property types, built once, decides which tags may travel. A tag is kept only if that
 * set contains it and SupportedExif also reports it as supported. The pixel-width and pixel-height
 * tags must additionally pass a check that the export kept the source's size. The surviving tags
 * are written to the destination through ImagePropertyHelper.SetImageProperties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain {
  internal static class ImagePropertyHelperForExporter {
    /// <summary>
    /// Allowed tag types; HashSet gives constant-time lookups, and any tag type not added in the
    /// static constructor is never exported.
    /// </summary>
    private static HashSet<ImagePropertyType> s_preservedProperties;
    /// <summary>
    /// Runs once, before the first use of the class, so the set is complete by the time any export
    /// call checks it.
    /// </summary>
    static ImagePropertyHelperForExporter() {
      s_preservedProperties = new HashSet<ImagePropertyType>();
      s_preservedProperties.Add(ImagePropertyType.Copyright);
      s_preservedProperties.Add(ImagePropertyType.DocumentName);
      s_preservedProperties.Add(ImagePropertyType.EquipMake);
      s_preservedProperties.Add(ImagePropertyType.EquipModel);
      s_preservedProperties.Add(ImagePropertyType.ExifSubjectDist);
      s_preservedProperties.Add(ImagePropertyType.ExifSubjectLoc);
      s_preservedProperties.Add(ImagePropertyType.ExifUserComment);
      s_preservedProperties.Add(ImagePropertyType.ExifVer);
      s_preservedProperties.Add(ImagePropertyType.GpsVer);
      s_preservedProperties.Add(ImagePropertyType.GpsLatitudeRef);
      s_preservedProperties.Add(ImagePropertyType.GpsLatitude);
      s_preservedProperties.Add(ImagePropertyType.GpsLongitudeRef);
      s_preservedProperties.Add(ImagePropertyType.GpsLongitude);
      s_preservedProperties.Add(ImagePropertyType.GpsAltitudeRef);
      s_preservedProperties.Add(ImagePropertyType.GpsAltitude);
      s_preservedProperties.Add(ImagePropertyType.GpsGpsTime);
      s_preservedProperties.Add(ImagePropertyType.GpsGpsSatellites);
      s_preservedProperties.Add(ImagePropertyType.GpsGpsStatus);
      s_preservedProperties.Add(ImagePropertyType.GpsGpsMeasureMode);
      s_preservedProperties.Add(ImagePropertyType.GpsGpsDop);
      s_preservedProperties.Add(ImagePropertyType.GpsSpeedRef);
      s_preservedProperties.Add(ImagePropertyType.GpsSpeed);
      s_preservedProperties.Add(ImagePropertyType.GpsTrackRef);
      s_preservedProperties.Add(ImagePropertyType.GpsTrack);
      s_preservedProperties.Add(ImagePropertyType.GpsImgDirRef);
      s_preservedProperties.Add(ImagePropertyType.GpsImgDir);
      s_preservedProperties.Add(ImagePropertyType.GpsMapDatum);
      s_preservedProperties.Add(ImagePropertyType.GpsDestLatRef);
      s_preservedProperties.Add(ImagePropertyType.GpsDestLat);
      s_preservedProperties.Add(ImagePropertyType.GpsDestLongRef);
      s_preservedProperties.Add(ImagePropertyType.GpsDestLong);
      s_preservedProperties.Add(ImagePropertyType.GpsDestBearRef);
      s_preservedProperties.Add(ImagePropertyType.GpsDestBear);
      s_preservedProperties.Add(ImagePropertyType.GpsDestDistRef);
      s_preservedProperties.Add(ImagePropertyType.GpsDestDist);
      s_preservedProperties.Add(ImagePropertyType.GpsProcessingMethod);
      s_preservedProperties.Add(ImagePropertyType.GpsDateStamp);
      s_preservedProperties.Add(ImagePropertyType.GpsIFD);
      s_preservedProperties.Add(ImagePropertyType.ExifImageSource);
      s_preservedProperties.Add(ImagePropertyType.ImageHistory);
      s_preservedProperties.Add(ImagePropertyType.ImageID);
      s_preservedProperties.Add(ImagePropertyType.ImageNumber);
      s_preservedProperties.Add(ImagePropertyType.ExifImageSequence);
      s_preservedProperties.Add(ImagePropertyType.ImageTitle);
      s_preservedProperties.Add(ImagePropertyType.ImageTransformValue);
      s_preservedProperties.Add(ImagePropertyType.PageName);
      s_preservedProperties.Add(ImagePropertyType.PageNumber);
      s_preservedProperties.Add(ImagePropertyType.Rating);
      s_preservedProperties.Add(ImagePropertyType.RatingPercent);
      s_preservedProperties.Add(ImagePropertyType.ImageGpsInformation);
      s_preservedProperties.Add(ImagePropertyType.TimeZoneOffset);
      s_preservedProperties.Add(ImagePropertyType.UniqueCameraModel);
      s_preservedProperties.Add(ImagePropertyType.VersionInfo);
      s_preservedProperties.Add(ImagePropertyType.XPAuthor);
      s_preservedProperties.Add(ImagePropertyType.XPComment);
      s_preservedProperties.Add(ImagePropertyType.XPKeywords);
      s_preservedProperties.Add(ImagePropertyType.XPTitle);
      s_preservedProperties.Add(ImagePropertyType.XPSubject);
    }

    /// <param name="imgSrc">源图像，其属性作为要保存的目标图</param>
    public static void SetImageMetaDataToDestImage(Image imgSrc, List<PropertyItem> srcPropertyItems, Bitmap bmpDest) {
      // A null or empty tag list means nothing to copy, so the destination bitmap is left
      // untouched.
      if (srcPropertyItems == null || srcPropertyItems.Count <= 0) {
        return;
      }

      // Both images are needed: the source for its size and tag gate, the destination to receive
      // the tags.
      if (imgSrc == null || bmpDest == null) {
        return;
      }

      // The filtered list, not srcPropertyItems, is what gets written to the destination.
      List<PropertyItem> properties = GetRequiredMetaData(imgSrc, srcPropertyItems, bmpDest);
      ImagePropertyHelper.SetImageProperties(bmpDest, properties);
    }

    /// <summary>
    /// Builds the filtered list in the same order as srcProperties, keeping each tag that passes
    /// the type checks and, for pixel-dimension tags, the size check.
    /// </summary>
    private static List<PropertyItem> GetRequiredMetaData(Image imgSrc, List<PropertyItem> srcProperties, Bitmap bmpDest) {
      List<PropertyItem> requiredPropertyItems = new List<PropertyItem>();
      // The source image's own items serve only as a gate here: if they are null the method
      // returns null; the tags actually copied come from srcProperties.
      PropertyItem[] srcPropertyItems = imgSrc.PropertyItems;
      if (srcPropertyItems == null) {
        return null;
      }

      // Both sides must match exactly; e.g. 800x600 to 800x600 gives true, while 800x600 to
      // 400x300 gives false.
      bool isSizeNotChanged = (imgSrc.Width == bmpDest.Width && imgSrc.Height == bmpDest.Height);

      // One shared checker is fetched once and reused for every tag in the loop.
      SupportedExif exifChecker = SupportedExif.GetInstance();

      foreach (PropertyItem item in srcProperties) {
        // The integer Id is cast to the enum; an Id with no named member still casts without error
        // and simply fails to match the allowed set.
        if (IsPropertyTypeSupportForExport(exifChecker, (ImagePropertyType)item.Id)) {
          // Pixel-dimension tags describe the image's width and height, so they are only added
          // when isSizeNotChanged holds.
          if (item.Id == (int)ImagePropertyType.ExifPixXDim || item.Id == (int)ImagePropertyType.ExifPixYDim) {
            if (isSizeNotChanged) {
              requiredPropertyItems.Add(item);
            }
          }
          else {
            requiredPropertyItems.Add(item);
          }
        }
      }

      return requiredPropertyItems;
    }

    private static bool IsPropertyTypeSupportForExport(SupportedExif exifChecker, ImagePropertyType type) {
      // With &&, the allowed set is consulted only when SupportedExif already accepts the type;
      // both must be true for the tag to be exported.
      return exifChecker.IsSupported(type) && s_preservedProperties.Contains(type);
    }
  }
}
