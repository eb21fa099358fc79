/*
 * Pairs a callback taking an ImageGridOverlay with read access to the picture document, picture
 * box and length-unit settings.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
    interface IPreviewGridOverlay
    {
        void UpdateWithGridOverlay(ImageGridOverlay data);

        IPicDocument PicDoc {get;}
        IPicBox PicBox {get;}
        LengthUnitSettings LengthUnitSettings {get;}
    }
}
