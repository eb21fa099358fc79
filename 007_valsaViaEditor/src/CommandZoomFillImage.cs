/*
 * Command that scales the zoom of image fills in a collection of shapes by a multiplier and can
 * undo it. Shapes with an embedded image fill get their StretchSettings zoom multiplied. When they
 * are aligned to keep the original aspect ratio, they also get a new offset that keeps the image
 * point under the box centre in place. Shapes filled with the current image only get their
 * ZoomFactor multiplied. Before any change the relevant settings are copied into one of two maps
 * keyed by shape, and Unexecute copies them back according to each shape's fill type, with groups
 * updated at group level handled as a whole.
 */
using valsaVia.Editor.Properties;
using valsaVia.Interface;
using valsaVia.Render;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Editor
{
    internal class CommandZoomFillImage : Command
    {
        public CommandZoomFillImage(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandZoomFillImage_Name;

            // One map per fill type, since the two types keep their zoom in different settings
            // objects.
            _originalStretchSettings = new Dictionary<IShape, StretchSettings>();
            _originalFillWithCurrentImageSettings = new Dictionary<IShape, FillWithCurrentImageSettings>();
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        public void SetZoomFactor(double zoomMultiplier)
        {
            _zoomMultiplier = zoomMultiplier;
        }

        // Executing
        public override void Execute()
        {
            // An empty or missing collection makes the command a no-op.
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            // Both maps are cleared so a redo backs up the settings as they are now.
            _originalStretchSettings.Clear();
            _originalFillWithCurrentImageSettings.Clear();
            ShapeTraverse.ProcessShapes(
                _shapes,
                ZoomFillImageForSimpleShape,
                ZoomFillImageForGroupShape);

            _modifyController.SetSelectedShapes(_shapes);
        }

        public override void Unexecute()
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            {
                ShapeTraverse.ProcessShapes(
                    _shapes,
                    RestoreSettingsForSimpleShape,
                    RestoreSettingsForGroupShape);
            }

            _modifyController.SetSelectedShapes(_shapes);
        }

        private void ZoomFillImageForSimpleShape(IShape shape)
        {
            // Shapes that cannot zoom their content are left untouched, and so are fill types
            // other than the two image kinds.
            if (shape == null || !ShapeTraverseHelper.CanZoomInContent(shape))
            {
                return;
            }

            switch (shape.StyleSettings.FillSettings.FillType)
            {
                case FillType.EmbeddedImage:
                    {
                        // A shape already in the map was handled earlier in this run, so it is not
                        // zoomed twice.
                        if (_originalStretchSettings.ContainsKey(shape))
                        {
                            return;
                        }

                        BackupSettingsForShape(shape);
                        ChangeZoomFactor(
                            shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings,
                            shape.BodyBox.Size,
                            shape.FillImageSize,
                            _zoomMultiplier);
                    }
                    break;
                case FillType.FillWithCurrentImage:
                    {
                        if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
                        {
                            return;
                        }

                        BackupSettingsForShape(shape);
                        // A zero or negative multiplier leaves the zoom factor as it is, though
                        // the backup is still stored.
                        if (_zoomMultiplier > 0)
                        {
                            shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.ZoomFactor *= _zoomMultiplier;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private bool ZoomFillImageForGroupShape(IShape shape)
        {
            bool updated = false;
            // The same rules as for simple shapes apply to a group updated at group level; the
            // return value tells ShapeTraverse.ProcessShapes whether the group itself was changed.
            if (shape is ShapeGroup &&
                ShapeTraverseHelper.CanZoomInContent(shape) &&
                ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                {
                    case FillType.EmbeddedImage:
                        {
                            if (_originalStretchSettings.ContainsKey(shape))
                            {
                                break;
                            }

                            BackupSettingsForShape(shape);
                            ChangeZoomFactor(
                                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings,
                                shape.BodyBox.Size,
                                shape.FillImageSize,
                                _zoomMultiplier);
                            updated = true;
                        }
                        break;
                    case FillType.FillWithCurrentImage:
                        {
                            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
                            {
                                break;
                            }

                            BackupSettingsForShape(shape);
                            if (_zoomMultiplier > 0)
                            {
                                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.ZoomFactor *= _zoomMultiplier;
                            }
                            updated = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            return updated;
        }

        private void RestoreSettingsForSimpleShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // The shape's fill type at undo time picks the map, and a shape without a saved entry
            // keeps its settings.
            switch (shape.StyleSettings.FillSettings.FillType)
            {
                case FillType.EmbeddedImage:
                    RestoreStrechSettings(shape);
                    break;
                case FillType.FillWithCurrentImage:
                    RestoreFillWithCurrentImageSettings(shape);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Both backup maps are checked here, so a group using either fill type is restored at
        /// group level.
        /// </summary>
        private bool RestoreSettingsForGroupShape(IShape shape)
        {
            bool updated = false;
            // Stretch settings are tried first; the FillWithCurrentImage map is checked only when
            // the group has no stretch backup.
            if (shape != null &&
                ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape) &&
                _originalStretchSettings.ContainsKey(shape))
            {
                StretchSettings settingOld = _originalStretchSettings[shape];
                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.CopyFrom(settingOld);
                updated = true;
            }
            else if (shape != null &&
                ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape) &&
                _originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings settingOld = _originalFillWithCurrentImageSettings[shape];
                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(settingOld);
                updated = true;
            }
            return updated;
        }

        /// <summary>
        /// Update zoom factor.
        /// </summary>
        private void ChangeZoomFactor(
            StretchSettings settings, 
            SizeF shapeBoxSize,
            Size imageSize,
            double zoomMultiplier)
        {
            // A null settings object or a zero or negative multiplier leaves everything unchanged.
            if (settings == null || zoomMultiplier <= 0)
            {
                return;
            }

            double zoomFactorOld = settings.ZoomFactor;
            // For example, an old zoom factor of 2 with a multiplier of 1.5 gives 3.
            double zoomFactorNew = zoomFactorOld * zoomMultiplier;
            settings.ZoomFactor = zoomFactorNew;

            // Whatever the previous stretch type was, it becomes AlignWithZoom.
            settings.StretchType = ImageStretchType.AlignWithZoom;

            // The offset is recomputed only for the aspect-ratio-keeping alignment; other
            // alignments keep their offset.
            if (settings.Align == AlignType.KeepAspectRatioOfOriginalImage)
            {
                double offsetX;
                double offsetY;
                CalcImageNewOffset(settings, shapeBoxSize, imageSize, zoomMultiplier, out offsetX, out offsetY);
                settings.Offset.X = offsetX;
                settings.Offset.Y = offsetY;
            }
        }

        /// <summary>
        /// Treats zoomFactor as the factor the offsets belong to: the image coordinate under the
        /// box centre is (centre - offset) / zoomFactor. The new offset places that coordinate at
        /// the centre again at zoomFactor times zoomMultiplier.
        /// </summary>
        private void CalcImageNewOffset(
            StretchSettings settings,
            SizeF shapeBoxSize,
            Size imageSize, 
            double zoomMultiplier,
            out double offsetX, 
            out double offsetY)
        {
            // The settings are read as they are at call time: ChangeZoomFactor has already written
            // the new ZoomFactor and StretchType before calling this, while the offsets are still
            // the previous ones.
            double zoomFactor = UtilShape.CalcImageActualZoomFactor(settings, shapeBoxSize, imageSize);
            double offsetOldX = settings.Offset.X;
            double offsetOldY = settings.Offset.Y;
            
            // For a FillWithOriginalImage stretch type, the stored offset is treated as zero.
            if (settings.StretchType == ImageStretchType.FillWithOriginalImage)
            {
                offsetOldX = 0;
                offsetOldY = 0;
            }

            double zoomFactorNew = zoomFactor * zoomMultiplier;

            double sWidth = shapeBoxSize.Width / 2F;
            double sHeight = shapeBoxSize.Height / 2F;

            // Worked example: a 200x100 box gives the centre (100, 50); with offset (20, 10),
            // zoomFactor 2 and multiplier 1.5, the deltas are (100-20)/2 = 40 and (50-10)/2 = 20,
            // so the new offset is 100-40*3 = -20 and 50-20*3 = -10.
            double offsetDeltaX = (sWidth - offsetOldX) / zoomFactor;
            double offsetDeltaY = (sHeight - offsetOldY) / zoomFactor;
            offsetX = sWidth - offsetDeltaX * zoomFactorNew;
            offsetY = sHeight - offsetDeltaY * zoomFactorNew;
        }

        private void RestoreStrechSettings(IShape shape)
        {
            if (this._originalStretchSettings.ContainsKey(shape))
            {
                StretchSettings settingOld = _originalStretchSettings[shape];
                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.CopyFrom(settingOld);
            }
        }

        private void RestoreFillWithCurrentImageSettings(IShape shape)
        {
            if (this._originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings settingOld = _originalFillWithCurrentImageSettings[shape];
                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(settingOld);
            }
        }

        /// <summary>
        /// Dispatches on the current fill type; other fill types are not backed up.
        /// </summary>
        private void BackupSettingsForShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            switch (shape.StyleSettings.FillSettings.FillType)
            {
                case FillType.EmbeddedImage:
                    BackupStretchSettings(shape);
                    break;
                case FillType.FillWithCurrentImage:
                    BackupFillWithCurrentImageSettings(shape);
                    break;
                default:
                    break;
            }
        }

        private void BackupStretchSettings(IShape shape)
        {
            // The ContainsKey check keeps the first backup and avoids the exception Dictionary.Add
            // throws on a duplicate key.
            if (!_originalStretchSettings.ContainsKey(shape))
            {
                StretchSettings settings = new StretchSettings();
                settings.CopyFrom(shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings);
                _originalStretchSettings.Add(shape, settings);
            }
        }

        private void BackupFillWithCurrentImageSettings(IShape shape)
        {
            if (!_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings settings = new FillWithCurrentImageSettings();
                settings.CopyFrom(shape.StyleSettings.FillSettings.FillWithCurrentImageSettings);
                _originalFillWithCurrentImageSettings.Add(shape, settings);
            }
        }

        private Dictionary<IShape, StretchSettings> _originalStretchSettings;
        private Dictionary<IShape, FillWithCurrentImageSettings> _originalFillWithCurrentImageSettings;
        private ShapesCollection _shapes;
        private ShapeModifyController _modifyController;

        /// <summary>
        /// A value of 1.0 leaves zoom factors unchanged until SetZoomFactor sets another value.
        /// </summary>
        private double _zoomMultiplier = 1.0;
    }
}
