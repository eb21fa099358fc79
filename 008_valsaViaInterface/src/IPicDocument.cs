/*
 * Declares the shape document laid over an image: an ordered, enumerable list of IShape with
 * z-order control, drawing onto Graphics through an IImageSpaceConverter, watermarks, scale and
 * grid overlays, an image copy region and export settings. Shapes are read per active layer in
 * normal order, and the active layer also has a separate locked set. The document keeps next
 * values for number and letter stamps, which the Increase calls advance, and SetPictureBox ties it
 * to an IPicBox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
    public interface IPicDocument: IEnumerable<IShape>
    {
         /// <summary>
         /// force defaults to false, so a plain Draw(g, converter) call takes the non-forced path.
         /// </summary>
         void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter, bool force = false);
         void DrawWithActiveLayerTopMost(Graphics g, IImageSpaceConverter imageSpaceConverter);

         /// <summary>
         /// AddShape, AddShapeAt, DeleteShape and the z-order calls return bool results, while
         /// AddShapes returns nothing.
         /// </summary>
         bool AddShape(IShape shape);
         bool AddShapeAt(IShape shape, int index);
         void AddShapes(List<IShape> shapes);

         bool DeleteShape(IShape shape);
         bool DeleteShapesByType(int shapeType);


         int GetShapeIndex(IShape shape);
         bool SetShapeIndex(IShape shape, int index);

         bool BringShape2Front(IShape shape);
         bool SendShape2Back(IShape shape);

         void UpdateFilterResourceForShapes();

         void Clear();
         void RemoveWatermark();
         
         void ClearLayers();
    
         void InitWithExportImageSettings(CommonExportImageSettings defaultExportImageSettings);

         void UpdateImageCopyRegion(Rectangle region);

         List<IShape> GetActiveLayerShapesInNormalOrder();
 
  
         string Version {get; set;}
         WatermarkInfoGroup Watermarks { get;}

        
         IImageDisplaySettings ImageSettings { get;set;}
         ImageBasicMetaData BasicMetaData { get;set;}

         ExifImageOrientation ImageOrientation { get; }
         bool HasGPSData { get;}

         bool HasWatermark{get;set;}

         int ActiveLayerShapeCount { get;}

         List<IShape> ActiveLayerShapes { get;}

        
     
         ExportImageSettings ExportImageSettings { get; set; }

         /// <summary>
         /// The number stamp is held as a NumberStampCounter object, with
         /// NextNumberStampStringValue as a read-only string counterpart.
         /// </summary>
         NumberStampCounter NextNumberStampValue { get; set;}
         string NextNumberStampStringValue { get;}

         char NextLetterStampValue { get; set; }

         RectangleF ShapesExtent { get;}
         bool ShapesVisible { get;}

         ImageLengthScaleInfo ScaleInfo { get;}
         bool HasDefinedScale { get;}

         ImageGridOverlay GridOverlay { get;}

         /// <summary>
         /// HasImageCopyRegionDefined gives callers a check to make before relying on
         /// ImageCopyRegion.
         /// </summary>
         bool HasImageCopyRegionDefined { get;}

         Rectangle ImageCopyRegion {get;}


         IShape GetShapeByIndex(int index);

         void SetPictureBox(IPicBox picBox);

         void SetActiveLayerLockedShapes(List<IShape> shapes);
         List<IShape> GetActiveLayerLockedShapes();

         List<IShape> GetShapesByType(int shapeType);
         bool HasShapeType(int shapeType);

         /// <summary>
         /// Watermarks arrive three ways: a whole group, a plain list, or a group with an
         /// IWatermarkTextSubstituter for text variables.
         /// </summary>
         void SetWatermarks(WatermarkInfoGroup watermarks);

         void AssignWatermarks(List<WatermarkInfo> watermarks);

         void SetWatermark(WatermarkInfoGroup watermark, IWatermarkTextSubstituter textSubstituter);

         /// <summary>
         /// The number stamp has a normal and a fast increase, the letter stamp only one.
         /// </summary>
         void IncreaseNextNumberStampValue();
         void FastIncreaseNextNumberStampValue();
         void IncreaseNextLetterStampValue();

         void UpdateWithScaleInfo(ImageLengthScaleInfo data);
         void UpdateWithGridOverlay(ImageGridOverlay data);
    }
}
