/*
 * Command that moves or reshapes a single shape by applying one of two stored ShapeSpatialData
 * values. Execute applies the new data and Unexecute the old data. Each is followed by
 * UpdateResource, an image update check through CommandHelper and reselecting the shape.
 */
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    /// <summary>
    /// To transform shape.
    /// </summary>
    internal class CommandTransformShape : Command
    {
        public CommandTransformShape(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandTransformShape_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(IShape shape, ShapeSpatialData newData, ShapeSpatialData oldData)
        {
            _shape = shape;
            _newData = newData;
            _oldData = oldData;
        }

        // Executing
        public override void Execute()
        {
            // Each direction checks only its own data, so a command without new data does nothing
            // on Execute yet can still restore the old data.
            if (_shape == null || _newData == null)
            {
                return;
            }

            ShapeHelper.TransformShape(_shape, _newData);
            _shape.UpdateResource();
            CommandHelper.CheckUpdateImageForModifier(_shape);

            _modifyController.SetSelectedShape(_shape);
        }

        public override void Unexecute()
        {
            if (_shape == null || _oldData == null)
            {
                return;
            }

            ShapeHelper.TransformShape(_shape, _oldData);
            _shape.UpdateResource();
            CommandHelper.CheckUpdateImageForModifier(_shape);

            _modifyController.SetSelectedShape(_shape);
        }

        private IShape _shape;
        private ShapeSpatialData _oldData;
        private ShapeSpatialData _newData;

        private ShapeModifyController _modifyController;
    }
}
