/*
 * Declares the callbacks a command uses to report outward: a created shape with optional options,
 * content and selection changes, property-edit requests, copying or cancelling an image region,
 * leaving a format painter session or applying it to shapes, and a warning message.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    ///     命令执行完成后可调用该接口通知外界
    /// </summary>
    public interface IEditEventBroker
    {
        void FireEventAfterCreateGraphic(IShape shape, CreateShapeOptions options = null);

        void FireEventContentChanged();

        void FireEventAfterSelectedShapesChanged(List<IShape> shapes);

        void FireEventAskToModifyShapeProperty(IShape shape);

        void FireEventAfterCancelCreateShape();

        void FireEventAskToCancelCopyImageRegion();

        void FireEventAskToCopyImageRegion(RectangleF region);

        void FireEventAskToExitFormatPainterSession();

        void ShowWarning(string msg);

        void AskToApplyFormatPainter(List<IShape> shapes);
    }
}
