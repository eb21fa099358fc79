using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain
{
    /// <summary>
    /// The picture box's final image modifier: each time the view rebuilds its image, the
    /// document's image region modifiers (the highlighters) are applied to it in draw order.
    /// </summary>
    internal class DocumentImageModifier : IImageModifier
    {
        private readonly IPicDocument _picDoc;

        public DocumentImageModifier(IPicDocument picDoc)
        {
            _picDoc = picDoc;
        }

        public bool WillModifyImage
        {
            get { return ShapeHelper.ContainsImageRegionModifier(_picDoc); }
        }

        public void ModifyImage(Bitmap bmp)
        {
            foreach (IShape shape in _picDoc)
            {
                IImageRegionModifier modifier = shape as IImageRegionModifier;
                if (modifier != null)
                {
                    modifier.ModifyImageRegion(bmp);
                }
            }
        }
    }
}
