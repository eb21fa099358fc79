/*
 * Colour replacement configurator exchanging ColorReplacementSettings through SetData and GetData,
 * with a settable previewer.
 */
namespace valsaVia.Interface
{
    public interface IConfigColorReplacement
    {
        void SetData(ColorReplacementSettings data);
        void GetData(ColorReplacementSettings data);
        IPreviewColorReplacement ColorReplacementPreviewer { get; set; }
    }

}
