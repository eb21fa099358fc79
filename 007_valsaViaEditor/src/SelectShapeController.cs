using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Document;

namespace valsaVia.Editor
{
    /// <summary>
    /// Represents a controller for selecting shapes.
    /// </summary>
    internal class SelectShapeController
    {
        private LockedShapeManager _lockedShapes;
        private SelectedShapes _selectedShapes;
        private Document.Document _doc;


        /// <summary>
        /// The controller never changes the selection itself; every Select method only returns the
        /// shapes to select, and an empty list means nothing should change.
        /// </summary>
        public SelectShapeController(Document.Document doc, SelectedShapes selectedShapes, LockedShapeManager lockedShapes)
        {
            _doc = doc;
            _selectedShapes = selectedShapes;
            _lockedShapes = lockedShapes;
        }

        /// <summary>
        /// Selects all shapes.
        /// </summary>
        public List<IShape> SelectAllShapes()
        {
            return GetAllUnlockShapes();    // the selecting operation will be done in outside 
        }

        /// <summary>
        /// Selects the inverse of the currently selected shapes.
        /// </summary>
        public List<IShape> SelectInverse()
        {
            var toSelectedShapes = new List<IShape>();
            // Returns an empty list when there is no document, no active layer or no shapes, so
            // callers need not check for null.
            if ((_doc == null) || (_doc.ActiveLayer == null) || (_doc.ActiveLayer.ShapesCount <= 0)) return toSelectedShapes;   // no shapes to be selected
            foreach (IShape shape in _doc.ActiveLayer.Shapes)
            {
                // Shapes already selected are excluded, so with nothing selected this returns
                // every unlocked shape, the same as SelectAllShapes.
                if (!_lockedShapes.IsShapeLocked(shape) && !_selectedShapes.ContainsShape(shape))    // it must be not locked and not selected
                    toSelectedShapes.Add(shape);
            }
            return toSelectedShapes;    // the selecting operation will be done in outside 
        }

        /// <summary>
        /// Selects the next shape.
        /// </summary>
        public List<IShape> SelectNext()
        {
            var toSelectedShapes = new List<IShape>();
            if ((_doc == null) || (_doc.ActiveLayer == null) || (_doc.ActiveLayer.ShapesCount <= 0)) return toSelectedShapes;   // no shapes to be selected
            // Indices from GetSelectedShapeIndex come from this same ordered list, so the two must
            // stay in the same order for the index to point at the right shape.
            List<IShape> shapes = _doc.GetActiveLayerShapesInNormalOrder();
            int nTotalShapes = shapes == null ? 0 : shapes.Count;
            List<int> nSelectedShapeIndex = GetSelectedShapeIndex();
            int nSelectedShapes = nSelectedShapeIndex == null ? 0 : nSelectedShapeIndex.Count;

            if (nSelectedShapes <= 0) return toSelectedShapes;    // nothing is selected, nothing to do

            // The step starts after the highest selected index, so with several shapes selected
            // the move is relative to the last of them.
            int nIndex = nSelectedShapeIndex[nSelectedShapes - 1]; // find the last selected shape
            if (nIndex < 0) return toSelectedShapes;    // index error

            // At most nTotalShapes steps are taken, so the search wraps around once and stops; if
            // every shape is locked the list comes back empty.
            for (int n = 0; n < nTotalShapes; n++)
            {
                // Wraps to the start past the end; with 5 shapes and index 4 the next index is 0.
                // If the only unlocked shape is the selected one, the same shape is returned
                // again.
                nIndex = (nIndex + 1) % nTotalShapes;
                IShape shape = shapes[nIndex];    // select next shape
                if (!_lockedShapes.IsShapeLocked(shape))    // if it is not locked, we will bypass to select it
                {
                    toSelectedShapes.Add(shape);
                    break;      // we select an unlock shape
                }
            }
            return toSelectedShapes;    // the selecting operation will be done in outside 

        }

        /// <summary>
        /// Selects the previous shape.
        /// </summary>
        public List<IShape> SelectPrevious()
        {
            var toSelectedShapes = new List<IShape>();
            if ((_doc == null) || (_doc.ActiveLayer == null) || (_doc.ActiveLayer.ShapesCount <= 0)) return toSelectedShapes;   // no shapes to be selected
            List<IShape> shapes = _doc.GetActiveLayerShapesInNormalOrder();
            int nTotalShapes = shapes == null ? 0 : shapes.Count;
            List<int> nSelectedShapeIndex = GetSelectedShapeIndex();
            int nSelectedShapes = nSelectedShapeIndex == null ? 0 : nSelectedShapeIndex.Count;

            if (nSelectedShapes <= 0) return toSelectedShapes;    // nothing is selected, nothing to do

            // The step starts before the lowest selected index, the mirror of SelectNext.
            int nIndex = nSelectedShapeIndex[0]; // find the first selected shape
            if (nIndex < 0) return toSelectedShapes;    // index error

            for (int n = 0; n < nTotalShapes; n++)
            {
                // Adding nTotalShapes before the modulo keeps the value non-negative; with 5
                // shapes and index 0 this gives (0 + 5 - 1) % 5 = 4.
                nIndex = (nIndex + nTotalShapes - 1) % nTotalShapes;
                IShape shape = shapes[nIndex];    // select previous shape
                if (!_lockedShapes.IsShapeLocked(shape))   // if it is not locked, we will bypass to select it
                {
                    toSelectedShapes.Add(shape);
                    break;      // we select an unlock shape
                }
            }
            return toSelectedShapes;    // the selecting operation will be done in outside 
        }

        /// <summary>
        /// Selects the first shape.
        /// </summary>
        public List<IShape> SelectFirst()
        {
            var toSelectedShapes = new List<IShape>();
            if ((_doc == null) || (_doc.ActiveLayer == null) || (_doc.ActiveLayer.ShapesCount <= 0)) return toSelectedShapes;   // no shapes to be selected
            List<IShape> shapes = _doc.GetActiveLayerShapesInNormalOrder();  // get shapes in bottom-up order
            if (shapes == null) return toSelectedShapes;   // no shapes to be selected
            foreach (IShape shape in shapes)
            {
                if (!_lockedShapes.IsShapeLocked(shape))   // if it is not locked, we will bypass to select it
                {
                    toSelectedShapes.Add(shape);
                    break;      // we select an unlock shape
                }
            }
            return toSelectedShapes;    // the selecting operation will be done in outside 
        }

        /// <summary>
        /// Selects the last shape.
        /// </summary>
        public List<IShape> SelectLast()
        {
            var toSelectedShapes = new List<IShape>();
            if ((_doc == null) || (_doc.ActiveLayer == null) || (_doc.ActiveLayer.ShapesCount <= 0)) return toSelectedShapes;   // no shapes to be selected
            List<IShape> shapes = _doc.GetActiveLayerShapesInNormalOrder();
            int nTotalShapes = shapes == null ? 0 : shapes.Count;

            // Walks backwards so the highest-index unlocked shape is the one returned.
            for (int n = nTotalShapes - 1; n >= 0; n--)
            {
                IShape shape = shapes[n];
                if (!_lockedShapes.IsShapeLocked(shape))   // if it is not locked, we will bypass to select it
                {
                    toSelectedShapes.Add(shape);
                    break;      // we select an unlock shape
                }
            }
            return toSelectedShapes;    // the selecting operation will be done in outside 
        }

        /// <summary>
        /// Gets all the shapes that are unlocked.
        /// </summary>
        /// <returns>
        /// The shapes list that are unlocked.
        /// </returns>
        public List<IShape> GetAllUnlockShapes()
        {
            var toSelectedShapes = new List<IShape>();
            if ((_doc == null) || (_doc.ActiveLayer == null) || (_doc.ActiveLayer.ShapesCount <= 0)) return toSelectedShapes;   // no shapes to be selected
            foreach (IShape shape in _doc.ActiveLayer.Shapes)
            {
                if (!_lockedShapes.IsShapeLocked(shape))    // it must be not locked 
                    toSelectedShapes.Add(shape);
            }
            return toSelectedShapes;    // the selecting operation will be done in outside 
        }

    #region Private functions

        /// <summary>
        /// Gets indices of current selected shapes.
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedShapeIndex()
        {
            var toIndex = new List<int>();
            // Indices are returned in ascending order, which SelectNext and SelectPrevious rely on
            // when they read the last and first entries.
            List<IShape> shapes = _doc.GetActiveLayerShapesInNormalOrder();
            int nTotalShapes = shapes == null ? 0 : shapes.Count;
            for (int n = 0; n < nTotalShapes; n++)
            {
                if (_selectedShapes.ContainsShape(shapes[n]))
                    toIndex.Add(n);
            }

            return toIndex;
        }

    #endregion
    }
}
