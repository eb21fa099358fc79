/*
 * Draws a transformed preview of the selected shapes during an interactive transform. Preview and
 * FinishTransforming take the spatial data, and Cancel and Clear drop the preview flag. Draw
 * renders a transformed temporary clone of each selected shape using the last stored data, and
 * does not check the flag itself.
 */
namespace valsaVia.Editor
{
    using System.Collections.Generic;
    using System.Drawing;
    using valsaVia.Interface;
    using valsaVia.Render;

    internal class ShapeTransformer
    {
        private IImageSpaceConverter _imageSpaceConverter;
        private SelectedShapes _selectedShapes;
        private bool _inPreview = false;
        /// <summary>
        /// Owned instance filled through CopyFrom; it is created in the constructor, so Draw never
        /// sees null.
        /// </summary>
        private ShapeSpatialData _data;

        public ShapeTransformer(IImageSpaceConverter imageSpaceConverter, SelectedShapes selectedShapes)
        {
            _imageSpaceConverter = imageSpaceConverter;
            _selectedShapes = selectedShapes;
            _data = new ShapeSpatialData();
        }

        public void Preview(ShapeSpatialData data)
        {
            // Null data is ignored and leaves the preview state unchanged.
            if (data == null)
            {
                return;
            }

            _data.CopyFrom(data);
            _inPreview = true;
        }

        public void Cancel()
        {
            _inPreview = false;
        }

        public void FinishTransforming(ShapeSpatialData data)
        {
            // With null data, the last previewed data stays stored, but the preview ends either
            // way.
            if (data != null)
            {
                _data.CopyFrom(data);
            }

            _inPreview = false;
        }

        public void Draw(Graphics g)
        {
            List<IShape> lstShapes = _selectedShapes.SelecedShapes;
            if (g == null || lstShapes == null)
            {
                return;
            }

            foreach (IShape shape in lstShapes)
            {
                PreviewShape(g, shape);
            }
        }

        public void Clear()
        {
            _inPreview = false;
        }

        public bool InPreview => _inPreview;

        private void PreviewShape(Graphics g, IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // The transform goes to a temporary clone, disposed by the using block, so the
            // selected shape itself is left untouched.
            using (IShape prevShape = shape.CloneWithoutEffectResources())
            {
                if (prevShape != null)
                {
                    prevShape.PicBox = shape.PicBox;
                    ShapeHelper.TransformShape(prevShape, _data);
                    prevShape.Draw(g, _imageSpaceConverter);
                }
            }
        }
    }
}
