/*
 * Command that turns off the shadow of shapes and restores it from saved settings on undo. SetData
 * accepts either one shape with its old setting bucket, which it wraps into a one-entry list and
 * map, or a ready list and map. Execute clears UseShadow on the simple shapes found by traversal
 * and then selects the shapes. Unexecute copies the saved shadow settings back, recursing into
 * groups so that the map lookup is done per child shape.
 */
using valsaVia.Editor.Properties;
using valsaVia.Interface;
using valsaVia.Render;
using System.Collections.Generic;

namespace valsaVia.Editor
{
    /// <summary>
    /// Unset shadow
    /// </summary>
    internal class CommandShapeUnsetShadow : Command
    {
        public CommandShapeUnsetShadow(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandEffectsUnsetShadow_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(IShape shape, ISettingBucket dataOld)
        {
            // Undo
            _shapes = new List<IShape>();
            // A single shape becomes a one-item list, so Execute and Unexecute handle both SetData
            // forms alike.
            _shapes.Add(shape);

            _dataOldMap = new SettingBucketMap();
            _dataOldMap.Add(shape, dataOld);
        }

        public void SetData(List<IShape> shapes, ISettingBucketMap dataOldMap)
        {
            _shapes = shapes;
            _dataOldMap = dataOldMap;
        }

        // Executing
        public override void Execute()
        {
            ShapeTraverse.ProcessShapes(
                _shapes,
                (simpleShape) =>
                {
                    UnsetShadowForSingleShape(simpleShape);
                }
                );

            _modifyController.SetSelectedShapes(_shapes, false);
        }

        // Unexecute
        public override void Unexecute()
        {
            // Undo
            if (_shapes == null)
            {
                return;
            }
            // Only the top-level shapes are iterated here; each group restores its children, including
            // those inside nested groups, from the map.
            foreach (IShape shape in _shapes)
            {
                // For a top-level group the map is not queried for the group itself; its children
                // are looked up one by one.
                ShapeGroup shapeGroup = shape as ShapeGroup;
                if (shapeGroup != null)
                {
                    UpdateGroupShapeWithSettings(shapeGroup as ShapeGroup, _dataOldMap);
                }
                else
                {
                    ISettingBucket settingCurrent = _dataOldMap.GetSettingBucket(shape);
                    UpdateSingleShapeWithSettings(shape, settingCurrent);
                }
            }

            _modifyController.SetSelectedShapes(_shapes, false);
        }

        private void UpdateSingleShapeWithSettings(IShape shape, ISettingBucket setting)
        {
            // A null shape or bucket is skipped, leaving that shape's shadow as it is.
            if (shape == null || setting == null)
            {
                return;
            }

            ShapePropertiesHelper.UpdateShapeShadowSettings(shape, setting);
        }

        /// <summary>
        /// Applies one shared bucket to each direct child without looking into nested groups,
        /// unlike the map-based overload below.
        /// </summary>
        private void UpdateGroupShapeWithSettings(ShapeGroup shape, ISettingBucket setting)
        {
            if (shape == null || setting == null)
            {
                return;
            }
            foreach (ChildShapeInfo childInfo in shape)
            {
                IShape childShape = childInfo.Shape;
                UpdateSingleShapeWithSettings(childShape, setting);
            }
        }

        private void UpdateGroupShapeWithSettings(ShapeGroup shape, ISettingBucketMap settings)
        {
            if (shape == null || settings == null)
            {
                return;
            }
            foreach (ChildShapeInfo childInfo in shape)
            {
                IShape childShape = childInfo.Shape;
                ShapeGroup childGroup = childShape as ShapeGroup;
                // Nested groups recurse with the same map, so children at any depth are restored
                // from their own entries.
                if (childGroup != null)
                {
                    UpdateGroupShapeWithSettings(childGroup, settings);
                    continue;
                }
                ISettingBucket setting = settings.GetSettingBucket(childShape);
                UpdateSingleShapeWithSettings(childShape, setting);
            }
        }

        private void UnsetShadowForSingleShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // Only the UseShadow flag is changed; the rest of the shadow settings stay on the
            // shape.
            shape.StyleSettings.EffectSettings.ShadowSettings.UseShadow = false;
        }

        private List<IShape> _shapes;
        private ISettingBucketMap _dataOldMap;
        private ShapeModifyController _modifyController;
    }
}
