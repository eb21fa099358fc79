/*
 * Edit controller contract that adds selection and content events, a dirty flag, shape creation
 * from image bytes or text at x and y, preview and final transforms, and shape splitting to shape
 * provision and property listening.
 */
using System;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public interface IEditController : IShapeProvider, IPropertyEventListener
    {
        event CurrentEditObjectChangedEventHandler CurrentEditObjectChanged;
        event EventHandler ContentChanged;

        bool IsDirty { get; set; }
        bool HasLockedShapes { get; }
        bool HasShapesOutsideCanvas { get; }
        bool IsCreatingVertexShape { get; }

        /// <summary>
        /// Show context menu
        /// </summary>
        bool AllowContextMenu { get; }

        /// <summary>
        /// CanFinishCreatingVertexShape and IsCreatingVertexShape report the state of an
        /// in-progress vertex shape.
        /// </summary>
        bool CanFinishCreatingVertexShape { get; }

        void CreateImageShape(string name, byte[] data, float x, float y);

        void FillCurrentShapeWithImage(string name, byte[] data);

        void CreateTextShape(string strText, float x, float y);

        void SetTextForCurrentShape(string strText);

        /// <summary>
        /// TransformSelectedShapeInPreview pairs with CancelTranformSelectedShapeInPreview;
        /// TransformSelectedShape applies the data, either to the selection or to a new copy when
        /// createNewCopy is true.
        /// </summary>
        void TransformSelectedShapeInPreview(ShapeSpatialData data);
        void CancelTranformSelectedShapeInPreview();

        void TransformSelectedShape(ShapeSpatialData data, bool createNewCopy);
        bool ConfigImageLengthScale();       

        bool ShowMeasurementForCurrentShape();
        bool FillWithCurrentImage();
        bool UnsetShadowForSelectedShapes();

        /// <summary>
        /// Splitting takes a LineOrientation and jagged-line settings as IDataSettings;
        /// UpdateSplitInfo also receives a SplitResult, and CancelSplitCurrentShape abandons the
        /// split.
        /// </summary>
        void InteractiveSplitCurrentShape(LineOrientation splitDirection, 
            IDataSettings jaggedLine);
        bool VerticalSplitCurrentShape(IDataSettings jaggedLine);
        bool HorizontalSplitCurrentShape(IDataSettings jaggedLine);
        void UpdateSplitInfo(LineOrientation splitDirection, SplitResult splitResult,
            IDataSettings jaggedLine);
        void CancelSplitCurrentShape();
    }
}
