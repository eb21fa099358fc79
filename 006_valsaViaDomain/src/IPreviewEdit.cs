/*
 * Declares one callback that receives ShapeSpatialData while an edit is previewed.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
    interface IPreviewEdit
    {
        void PreviewEditing(ShapeSpatialData data);
    }
}
