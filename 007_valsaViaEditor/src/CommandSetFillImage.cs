/*
 * Command that gives a list of shapes an embedded-image fill and can undo it. SetData supplies the
 * shapes and image, and Init supplies the controller used to reselect them. Execute walks the
 * shapes, covering simple shapes and groups updated at group level, and saves each shape's
 * previous fill settings in _shapeData before replacing them. Unexecute walks the same list, puts
 * the saved settings back and then empties the map.
 */
using valsaVia.Editor.Properties;
using valsaVia.Interface;
using valsaVia.Render;
using System;
using System.Collections.Generic;

namespace valsaVia.Editor
{
    internal class CommandSetFillImage : Command
    {
        public CommandSetFillImage(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandSetFillImage_Name;

            _shapeData = new Dictionary<IShape, FillSettings>();
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(
            List<IShape> shapes, 
            string imageName, 
            byte[] imageData)
        {
            _shapes = shapes;
            _imageName = imageName;
            _imageData = imageData;
        }

        // Executing
        public override void Execute()
        {
            // A missing image makes Execute do nothing, while Unexecute only needs the shape list;
            // with nothing backed up, its restore callbacks skip every shape.
            if (_shapes == null || _shapes.Count <= 0 || _imageData == null)
            {
                return;
            }

            // Cleared so that a redo records fresh backups; without it the ContainsKey checks
            // would skip every shape already seen.
            _shapeData.Clear();
            ShapeTraverse.ProcessShapes(
                _shapes,
                SetFillImageForSimpleShape,
                SetFillImageForGroupShape);

            _modifyController.SetSelectedShapes(_shapes, false);
        }

        public override void Unexecute()
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            ShapeTraverse.ProcessShapes(
                _shapes,
                RestoreSettingsForSimpleShape,
                RestoreSettingsForGroupShape);
            _shapeData.Clear();

            _modifyController.SetSelectedShapes(_shapes, false);
        }

        private void SetFillImageForSimpleShape(IShape shape)
        {
            // Shapes whose type cannot take an image fill are left untouched, and a shape already
            // in _shapeData is skipped, so a shape reached twice is backed up once and the first
            // backup is kept.
            if (shape == null || 
                !ShapeTypeInfo.SupportFillImage((ShapeType)shape.Type) ||
                _shapeData.ContainsKey(shape))
            {
                return;
            }

            FillSettings settingsNew = new FillSettings();
            settingsNew.FillType = FillType.EmbeddedImage;
            settingsNew.EmbeddedImage.FileName = _imageName;
            settingsNew.EmbeddedImage.ImageData = _imageData;

            // The backup must come before the update, since it copies the shape's fill settings as
            // they are at that moment.
            BackupSettingsForShape(shape);
            ShapeSettingsUpdater.UpdateShapeWithFillSettings(shape, settingsNew);
        }

        private bool SetFillImageForGroupShape(IShape shape)
        {
            bool updated = false;
            // Only a ShapeGroup that supports image fill and is updated at group level gets the
            // new fill here; the returned flag tells ShapeTraverse.ProcessShapes whether the group
            // itself was changed.
            if (shape is ShapeGroup &&
                ShapeTraverseHelper.SupportFillImage(shape) &&
                ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape) &&
                !_shapeData.ContainsKey(shape))
            {
                FillSettings settingsNew = new FillSettings();
                settingsNew.FillType = FillType.EmbeddedImage;
                settingsNew.EmbeddedImage.FileName = _imageName;
                settingsNew.EmbeddedImage.ImageData = _imageData;

                BackupSettingsForShape(shape);
                ShapeSettingsUpdater.UpdateShapeWithFillSettings(shape, settingsNew);

                updated = true;
            }

            return updated;
        }

        private void RestoreSettingsForSimpleShape(IShape shape)
        {
            // Shapes without a backup, such as those that could not take an image fill, keep their
            // current settings.
            if (shape == null || !_shapeData.ContainsKey(shape))
            {
                return;
            }

            ShapeSettingsUpdater.UpdateShapeWithFillSettings(shape, _shapeData[shape]);
        }

        private bool RestoreSettingsForGroupShape(IShape shape)
        {
            bool updated = false;
            if (shape != null &&
                ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape) &&
                _shapeData.ContainsKey(shape))
            {
                ShapeSettingsUpdater.UpdateShapeWithFillSettings(shape, _shapeData[shape]);

                updated = true;
            }

            return updated;
        }

        private void BackupSettingsForShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            FillSettings settings = new FillSettings();
            settings.CopyFrom(shape.StyleSettings.FillSettings);
            // Dictionary.Add throws on a duplicate key, so both callers check ContainsKey first.
            _shapeData.Add(shape, settings);
        }

        // Member variables
        private List<IShape> _shapes;
        private ShapeModifyController _modifyController;
        private Dictionary<IShape, FillSettings> _shapeData;
        private byte[] _imageData;
        private string _imageName;
    }
}
