/*
 * Implements a format painter. Copying stores one selected shape's style settings and block text
 * in a shared static container, and pasting applies the stored data to the selected shapes. The
 * data stays in the container between calls, so one copy can feed several pastes.
 */
using System.Collections.Generic;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public static class FormatPainterHelper
    {
        public static bool CopyFormattingToContainer(List<IShape> selectedShapes)
        {
            // Uses the first selected shape that supports formatting. It returns false and leaves
            // the container as it was when no shape does.
            return CopyFormattingToContainer(ShapeTraverseHelper.FindFirstShapeSupportFormatting(selectedShapes));
        }

        public static bool PasteFormattingToShapes(List<IShape> selectedShapes)
        {
            bool hasPasted = false;
            // Returns false without changing anything when nothing has been copied yet or the list
            // is null or empty.
            if (FormatPainterDataContainer.HasData 
                && null != selectedShapes
                && selectedShapes.Count > 0)
            {
                FormatPainterData data = FormatPainterDataContainer.Data;
                ShapeTraverse.ProcessShapes(selectedShapes, delegate(IShape simpleShape) { 
                    ShapePropertiesHelper.UpdateShapeWithFormatPainterData(simpleShape, data);
                } );
                hasPasted = true;
            }
            return hasPasted;
        }

        private static bool CopyFormattingToContainer(IShape shape)
        {
            bool bOK = false;
            if (null != shape)
            {
                FormatPainterDataContainer.SetData(shape.StyleSettings, shape.BlockText);
                bOK = true;
            }

            return bOK;
        }
    }
}
