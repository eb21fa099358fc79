/*
 * Pans the image fill inside the selected shapes by a drag delta, with undo. Execute clears the
 * per-shape backups and walks the collection with ShapeTraverse.ProcessShapes, passing one handler
 * for simple shapes and one for groups. Each handler picks a path from the fill type, saves the
 * original settings, projects the delta for the shape's rotation and then shifts the fill.
 * Embedded images get a new stretch offset, and current-image fills get a moved focus point.
 * Unexecute walks the same collection and copies the saved settings back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class CommandPanFillImage : Command
    {
        /// <summary>
        /// Set by SetData; Execute and Unexecute do nothing while it is null or empty.
        /// </summary>
        ShapesCollection _shapes;
        ShapeModifyController _modifyController;
        double _xDelta;
        double _yDelta;

        /// <summary>
        /// Copies of settings taken before a shape's first change in the current Execute, keyed by
        /// shape, with one map for each fill kind.
        /// </summary>
        Dictionary<IShape, StretchSettings> _originalStretchSettings;
        Dictionary<IShape, FillWithCurrentImageSettings> _originalFillWithCurrentImageSettings;
        
        public CommandPanFillImage(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandPanFillImage_Name;

            _originalStretchSettings = new Dictionary<IShape, StretchSettings>();
            _originalFillWithCurrentImageSettings = new Dictionary<IShape, FillWithCurrentImageSettings>();
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        /// <summary>
        /// The collection is kept by reference, not copied, so it must hold the same shapes when
        /// undo runs.
        /// </summary>
        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        /// <summary>
        /// Each shape gets this delta only after CalcOffsetWithRotation has adjusted it for that
        /// shape.
        /// </summary>
        public void SetPanData(double xDelta, double yDelta)
        {
            _xDelta = xDelta;
            _yDelta = yDelta;
        }

        public override void Execute()
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }            
            // The backups are rebuilt on every Execute, so a redo saves the settings as they are
            // just before panning again.
            _originalStretchSettings.Clear();
            _originalFillWithCurrentImageSettings.Clear();

            ShapeTraverse.ProcessShapes(_shapes, OffsetFillContentForSimpleShape, OffsetFillContentForGroupShape);
            // Init must have supplied the controller, because it is used here and in Unexecute
            // without a null check.
            _modifyController.SetSelectedShapes(_shapes);
        }

        public override void Unexecute()
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }
            // Restore goes by each shape's fill type at undo time, so a shape is restored from the
            // map that matches its current fill kind.
            ShapeTraverse.ProcessShapes(_shapes, RestoreSettingsForSimpleShape, RestoreSettingsForGroupShape);

            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>
        /// Simple-shape handler for ShapeTraverse.ProcessShapes; a null shape is ignored.
        /// </summary>
        private void OffsetFillContentForSimpleShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // Fill types other than the two image kinds are left alone.
            switch (shape.StyleSettings.FillSettings.FillType)
            { 
                case FillType.EmbeddedImage:
                    OffsetFillImageForSimpleShape(shape);
                    break;
                         
                case FillType.FillWithCurrentImage:
                    OffsetFillWithCurrentImageForSimpleShape(shape);
                    break;    
            }
        }

        private void OffsetFillImageForSimpleShape(IShape shape)
        {
            // The ContainsKey check means a shape reached twice in one Execute is panned only
            // once.
            if (ShapeTraverseHelper.CanPanContent(shape)
                    && !_originalStretchSettings.ContainsKey(shape))
            {
                //1, back origin settings
                BackupSettingsForShape(shape);

                //2, calc offset
                double offsetX;
                double offsetY;
                // The delta is projected separately for each shape, because each shape may have
                // its own rotation.
                CalcOffsetWithRotation(shape, out offsetX, out offsetY);

                //3, offset image
                ModifyOffset(shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings, 
                                shape.BodyBox.Size, shape.FillImageSize, 
                                offsetX, offsetY);
            }
        }

        private void OffsetFillWithCurrentImageForSimpleShape(IShape shape)
        {
            // Same steps as the embedded-image path, checked against the current-image backups.
            if (ShapeTraverseHelper.CanPanContent(shape)
                    && !_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                //1, back origin settings
                BackupSettingsForShape(shape);

                //2, calc offset
                double offsetX;
                double offsetY;
                CalcOffsetWithRotation(shape, out offsetX, out offsetY);

                //3, offset image
                ModifyOffset(shape.StyleSettings.FillSettings.FillWithCurrentImageSettings,
                                offsetX, offsetY);
            }
        }

        /// <summary>
        /// Returns true only when a group with an image fill had its own fill offset; a non-group
        /// or any other fill type returns false.
        /// </summary>
        private bool OffsetFillContentForGroupShape(IShape shape)
        {
            bool offsetImageForGroup = false;

            if (shape is ShapeGroup)
            {        
                switch (shape.StyleSettings.FillSettings.FillType)
                { 
                    case FillType.EmbeddedImage:
                        offsetImageForGroup = OffsetFillImageForGroupShape(shape);
                        break;
                         
                    case FillType.FillWithCurrentImage:
                        offsetImageForGroup = OffsetFillWithCurrentImageForGroupShape(shape);
                        break;    
                }
            }
            return offsetImageForGroup;
        }

        private bool OffsetFillImageForGroupShape(IShape shape)
        {
            bool offsetImageForGroup = false;

            // Groups also need ShapeSettingsHelper.ShouldUpdateOnGroupLevel to pass before their
            // own fill is moved.
            if (ShapeTraverseHelper.CanPanContent(shape)
                    && ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape)
                    && !_originalStretchSettings.ContainsKey(shape))
            {
                //1, back origin settings
                BackupSettingsForShape(shape);
                      
                //2, calc offset
                double offsetX;
                double offsetY;
                CalcOffsetWithRotation(shape, out offsetX, out offsetY);

                //3, offset image
                ModifyOffset(shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings, 
                                 shape.BodyBox.Size, shape.FillImageSize, 
                                 offsetX, offsetY);
                offsetImageForGroup = true;
            }
            return offsetImageForGroup;
        }

        private bool OffsetFillWithCurrentImageForGroupShape(IShape shape)
        {
            bool offsetImageForGroup = false;

            // Same conditions as for an embedded-image group, checked against the current-image
            // backups.
            if (ShapeTraverseHelper.CanPanContent(shape)
                    && ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape)
                    && !_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                //1, back origin settings
                BackupSettingsForShape(shape);

                //2, calc offset
                double offsetX;
                double offsetY;
                CalcOffsetWithRotation(shape, out offsetX, out offsetY);

                //3, offset image
                ModifyOffset(shape.StyleSettings.FillSettings.FillWithCurrentImageSettings,
                                offsetX, offsetY);
                offsetImageForGroup = true;
            }
            return offsetImageForGroup;
        }

        /// <summary>
        /// Shifts an embedded image's stored offset by the delta and rewrites the alignment so that
        /// later drawing uses that offset.
        /// </summary>
        private void ModifyOffset(StretchSettings settings, 
                               SizeF shapeSize, Size imageSize, 
                               double xDelta, double yDelta)
        {
            if (settings != null)
            {
                double x = settings.Offset.X;
                double y = settings.Offset.Y;

                // A centered image does not use the stored offset: it is placed as if centered at
                // its actual zoom. A 200x100 box with a 100x50 image at factor 1 starts at offset
                // (50,25), and a delta of (10,0) gives (60,25). Top-left and custom images are
                // drawn at the stored offset, so they continue from it.
                if (settings.Align == AlignType.Centered)
                {
                    double imageOrigFactor = UtilShape.CalcImageActualZoomFactor(settings, shapeSize, imageSize);
                    x = (shapeSize.Width - imageSize.Width * imageOrigFactor) / 2;
                    y = (shapeSize.Height - imageSize.Height * imageOrigFactor) / 2;
                }

                settings.Offset.X = x + xDelta;
                settings.Offset.Y = y + yDelta;

                // With Align set to Customized, a later pan takes the stored-offset path and adds
                // to this result instead of recomputing a centered start.
                settings.Align = AlignType.Customized;
                settings.StretchType = ImageStretchType.OriginSize;
            }
        }

        /// <summary>
        /// Moves the focus point against the drag, scaled by the zoom percentage, so the same drag
        /// moves the focus less at higher zoom. Example: ZoomFactor 200 gives a factor of 2, so a
        /// delta of (10,0) lowers FocusX by 5.
        /// </summary>
        private void ModifyOffset(FillWithCurrentImageSettings settings, double xDelta, double yDelta)
        {
            if (settings != null)
            {
                double factor = settings.ZoomFactor / 100;
                // A zero or negative factor skips the update, which also avoids a division by
                // zero.
                if (factor > 0)
                {
                    settings.FocusX -= xDelta / factor;
                    settings.FocusY -= yDelta / factor;
                }
            }
        }

        /// <summary>
        /// Starts from the stored delta; for a rotated shape
        /// UtilTransform.ProjectOffsetOnRotatedObject rewrites it using the shape's rotation, and
        /// an unrotated shape gets it unchanged, so (10,0) stays (10,0).
        /// </summary>
        private void CalcOffsetWithRotation(IShape shape, out double offsetX, out double offsetY)
        {
            offsetX = _xDelta;
            offsetY = _yDelta;
            if (shape != null
                && shape.InRotation)
            {
                UtilTransform.ProjectOffsetOnRotatedObject(shape.Rotation, ref offsetX, ref offsetY);
            }
        }

        /// <summary>
        /// Saves whichever settings match the current fill type; shapes with other fill types get
        /// no backup, so they are never restored.
        /// </summary>
        private void BackupSettingsForShape(IShape shape)
        {
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                { 
                    case FillType.EmbeddedImage:
                        BackupStretchSettings(shape);
                        break;
                         
                    case FillType.FillWithCurrentImage:
                        BackupFillWithCurrentImageSettings(shape);
                        break;    
                }
            }
        }

        private void BackupStretchSettings(IShape shape)
        {
            // The first backup of a shape wins, so it keeps the values from before any change in
            // this run.
            if (!_originalStretchSettings.ContainsKey(shape))
            {
                StretchSettings stretch = new StretchSettings();
                stretch.CopyFrom(shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings);
                _originalStretchSettings.Add(shape, stretch);
            }
        }

        /// <summary>
        /// The settings are copied into a new object, so later edits to the shape's own settings do
        /// not alter the backup.
        /// </summary>
        private void BackupFillWithCurrentImageSettings(IShape shape)
        {
            if (!_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings setting = new FillWithCurrentImageSettings();
                setting.CopyFrom(shape.StyleSettings.FillSettings.FillWithCurrentImageSettings);
                _originalFillWithCurrentImageSettings.Add(shape, setting);
            }
        }
        
        /// <summary>
        /// Shapes without a backup, such as those CanPanContent rejected, are left as they are.
        /// </summary>
        private void RestoreSettingsForSimpleShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            switch (shape.StyleSettings.FillSettings.FillType)
            { 
                case FillType.EmbeddedImage:
                    RestoreStretchSettingsForSimpleShape(shape);
                    break;
                         
                case FillType.FillWithCurrentImage:
                    RestoreFillWithCurrentImageForSimpleShape(shape);
                    break;    
            }
        }

        /// <summary>
        /// The backed-up values are copied into the shape's existing settings object rather than
        /// replacing it.
        /// </summary>
        private void RestoreStretchSettingsForSimpleShape(IShape shape)
        {
            if (_originalStretchSettings.ContainsKey(shape))
            {
                StretchSettings stretch = _originalStretchSettings[shape];
                shape.StyleSettings.FillSettings.EmbeddedImage.StretchSettings.CopyFrom(stretch);
            }
        }

        private void RestoreFillWithCurrentImageForSimpleShape(IShape shape)
        {
            if (_originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                FillWithCurrentImageSettings setting = _originalFillWithCurrentImageSettings[shape];
                shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(setting);
            }
        }

        /// <summary>
        /// Restores a group's own fill only where ShouldUpdateOnGroupLevel holds and a backup
        /// exists, which mirrors the conditions used when panning.
        /// </summary>
        private bool RestoreSettingsForGroupShape(IShape shape)
        {
            bool foundSettings = false;
            if (shape != null)
            {
                switch (shape.StyleSettings.FillSettings.FillType)
                { 
                    case FillType.EmbeddedImage:
                        foundSettings = RestoreStretchSettingsForGroupShape(shape);
                        break;
                         
                    case FillType.FillWithCurrentImage:
                        foundSettings = RestoreFillWithCurrentImageForGroupShape(shape);
                        break;    
                }
            }
            return foundSettings;
        }

        /// <summary>
        /// Used for groups with an embedded-image fill; once the group-level check passes, it
        /// reuses the simple-shape restore.
        /// </summary>
        private bool RestoreStretchSettingsForGroupShape(IShape shape)
        {
            bool foundSettings = false;
            if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape)
                    && _originalStretchSettings.ContainsKey(shape))
            {
                RestoreStretchSettingsForSimpleShape(shape);
            }
            return foundSettings;
        }

        private bool RestoreFillWithCurrentImageForGroupShape(IShape shape)
        {
            bool foundSettings = false;
            if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape)
                    && _originalFillWithCurrentImageSettings.ContainsKey(shape))
            {
                RestoreFillWithCurrentImageForSimpleShape(shape);
            }
            return foundSettings;
        }

    }
}
