using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;


namespace valsaVia.Editor
{
    /// <summary>
    /// This class implements the IAngularDimensionProvider.
    /// It is used to update angular dimension's attribute at the diagram's edit panel.
    /// </summary>
    class AngularDimensionProvider : IAngularDimensionProvider
    {
        private SelectedShapes _selectedShapes = null;

        /// <summary>
        /// Constructor with selected shapes
        /// </summary>
        /// <param name="selectedShapes"></param>
        public AngularDimensionProvider(SelectedShapes selectedShapes)
        {
            _selectedShapes = selectedShapes;
        }


        /// <summary>
        /// Get angle between start and end arm
        /// </summary>
        /// <returns></returns>
        public double GetSweepAngle()
        {
            // With no angular dimension selected the sweep angle is 0.
            double angle = 0.0;
            ShapeAngularDimension shape = GetFirstShapeAngularDimension();
            if (shape != null)
            {
                angle = ShapeAngularDimension.GetSweepAngle(shape);
            }
            return angle;
        }

        /// <summary>
        /// Update angle for current shape if it is angular dimension
        /// </summary>
        /// <param name="isClockWise"></param>
        public void UpdateAngle(bool isClockWise)
        {
            ShapeAngularDimension shape = GetFirstShapeAngularDimension();
            UpdateAngle(shape, isClockWise);
        }

        /// <summary>
        /// Get first shape with angular dimension type
        /// </summary>
        /// <returns></returns>
        private ShapeAngularDimension GetFirstShapeAngularDimension()
        {
            ShapeAngularDimension shape = null;
            // Only the first angular dimension in the selection is used; other selected ones are
            // ignored.
            List<IShape> vShapes = _selectedShapes.SelecedShapes;
            if (vShapes != null)
            {
                foreach (IShape iShape in vShapes)
                {
                    if (iShape is ShapeAngularDimension)
                    {
                        shape = iShape as ShapeAngularDimension;
                        break;
                    }
                }
            }
            return shape;
        }

        //Update arm angle for angular dimension
        private void UpdateAngle(ShapeAngularDimension shape, bool isClockWise)
        {
            // With no angular dimension selected, the update does nothing.
            if (shape != null)
            {
                shape.AngularDimensionSettings.IsClockWise = isClockWise;
                // Transient data is updated before the text, so the text is built from the arms
                // with the new direction.
                shape.UpdateTransientData();
                ShapeAngularDimension.AutoUpdateText(shape);
            }
        }
    }
}
