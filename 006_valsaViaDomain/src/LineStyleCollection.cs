using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The line styles of the program; the system ones are "Solid Line" and "Broad Line".
    /// </summary>
    public class LineStyleCollection : GalleryItemCollection<LineStyleGalleryItem>, ILineStyleCollection
    {
        public const string SolidLineName = "Solid Line";
        public const string BroadLineName = "Broad Line";

        protected override LineStyleGalleryItem CopyItem(LineStyleGalleryItem item)
        {
            LineStyleGalleryItem copy = new LineStyleGalleryItem();
            copy.CopyFrom(item);
            return copy;
        }

        /// <summary>
        /// Replaces the styles with the two system styles: a solid line of thickness 1 and a
        /// broad one of thickness 4.
        /// </summary>
        public void InitWithSystemLineStyles()
        {
            Clear();
            AddItem(CreateSystemStyle(SolidLineName, 1.0));
            AddItem(CreateSystemStyle(BroadLineName, 4.0));
        }

        private static LineStyleGalleryItem CreateSystemStyle(string name, double thickness)
        {
            BasicLine line = new BasicLine();
            line.Thickness = thickness;
            line.SetData(Color.Black);
            LineStyleGalleryItem item = new LineStyleGalleryItem();
            item.Name = name;
            item.Data.AddItem(line);
            return item;
        }

        public void CopyFrom(ILineStyleCollection data)
        {
            CopyFromItems(data);
        }
    }
}
