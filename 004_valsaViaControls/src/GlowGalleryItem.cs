using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Controls
{
    /// <summary>
    /// One glow preset of GlowItemsDisplayer: its name, its thumbnail and the glow it applies
    /// (colour with alpha, thickness and blur; choosing a preset turns the glow on).
    /// </summary>
    public class GlowGalleryItem : IGalleryItem
    {
        private string _name;
        private GlowSettings _data;
        private Bitmap _bmp;

        public GlowGalleryItem(string name, byte colorA, byte colorR, byte colorG, byte colorB,
            int thickness, int blur, Bitmap bmp)
        {
            _name = name;
            _bmp = bmp;
            _data = new GlowSettings();
            _data.UseGlow = true;
            _data.Color.SetColor(colorA, colorR, colorG, colorB);
            _data.Thickness = thickness;
            _data.BlurLevel = blur;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public GlowSettings Data
        {
            get { return _data; }
        }

        public Bitmap Bitmap
        {
            get { return _bmp; }
        }
    }
}
