/*
 * Replaces the document's image length scale with a new one and can undo it, keeping the scale
 * bars and an optional linear dimension shape in step. SetData supplies the new scale and the
 * dimension shape before Execute. Execute saves the scale-bar texts and the document's current
 * scale, applies the new scale, lays out the scale bars again and adds the dimension shape.
 * Unexecute applies the saved scale, lays out the bars again, puts their saved texts back and
 * removes the shape.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Handle ImageScaleInfo changing.
    /// </summary>
    internal class CommandSetImageLengthScale : Command
    {
        private readonly ImageLengthScaleInfo _dataCur;
        private readonly ImageLengthScaleInfo _dataOrg;
        private readonly Dictionary<IShape, string> _scalebars;
        private ShapeLinearDimension _associatedShape;
        private ShapeModifyController _modifyController;

        public CommandSetImageLengthScale(IPicDocument doc, ShapeModifyController modifyController)
            : base(doc)
        {
            _name = Properties.Resources.CommandSetImageLengthScale_Name;
            _modifyController = modifyController;
            _dataCur = new ImageLengthScaleInfo();
            _dataOrg = new ImageLengthScaleInfo();
            _scalebars = new Dictionary<IShape, string>();
            _associatedShape = null;
        }

        public override void Execute()
        {
            // The texts are saved before the scale changes, because UpdateScaleBars rewrites each
            // bar's text.
            BackupScaleBarText();

            // The original scale is read at redo time rather than in SetData, so undo returns to
            // the scale that was active just before this command ran.
            _dataOrg.CopyFrom(_doc.ScaleInfo);

            _doc.UpdateWithScaleInfo(_dataCur);
            UpdateScaleBars();

            if (_associatedShape != null)
            {
                _doc.AddShape(_associatedShape);
                _modifyController.SetSelectedShape(_associatedShape);
            }
        }

        public override void Unexecute()
        {
            _doc.UpdateWithScaleInfo(_dataOrg);
            UpdateScaleBars();

            // This runs after UpdateScaleBars so the restored texts replace the ones the layout
            // update produced.
            RestoreScaleBarText();

            if (_associatedShape != null)
            {
                _doc.DeleteShape(_associatedShape);
                _modifyController.SetSelectedShape(null);
            }
        }

        // call it before execute/unexecute being called.
        public void SetData(ImageLengthScaleInfo data, ShapeLinearDimension associatedShape)
        {
            _dataCur.CopyFrom(data);
            _associatedShape = associatedShape;
        }

        // backup scalebar text.
        private void BackupScaleBarText()
        {
            List<IShape> scalebars = _doc.GetShapesByType((int)ShapeType.ScaleBar);
            // When this is null, the dictionary is not cleared and keeps the bars saved by an
            // earlier Execute.
            if (scalebars == null)
            {
                return;
            }
            
            // Cleared on each redo so that only the bars found now are updated and restored.
            _scalebars.Clear();

            foreach (IShape shape in scalebars)
            {
                ShapeScaleBar scalebar = shape as ShapeScaleBar;
                if (scalebar != null && !_scalebars.ContainsKey(scalebar))
                {
                    _scalebars.Add(scalebar, scalebar.BlockText.Text);
                }
            }
        }

        // restore shalebar text.
        private void RestoreScaleBarText()
        {
            foreach (KeyValuePair<IShape, string> item in _scalebars)
            {
                ShapeScaleBar scalebar = item.Key as ShapeScaleBar;
                if (scalebar != null)
                {
                    scalebar.BlockText.Text = item.Value;
                }
            }
        }

        // update text and layout of scalebar because
        // its size depend on scale ratio.
        private void UpdateScaleBars()
        {
            // update scale bars
            foreach (KeyValuePair<IShape, string> item in _scalebars)
            {
                // Only bars captured by the latest backup are updated; other scale bars keep their
                // layout.
                ShapeScaleBar scalebar = item.Key as ShapeScaleBar;
                if (scalebar != null)
                {
                    scalebar.UpdateLayoutAndText();
                }
            }
        }
    }
}
