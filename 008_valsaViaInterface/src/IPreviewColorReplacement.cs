/*
 * Declares switching a color-replacement preview on with given settings, and back off.
 */
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
    public interface IPreviewColorReplacement
    {
        void PreviewColorReplacement(ColorReplacementSettings data);
        void PreviewNoColorReplacement();
    }
}
