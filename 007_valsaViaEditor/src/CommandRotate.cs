using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command class is used to rotate shapes through shape edit dialog
    /// </summary>
    internal class CommandRotate : Command
    {
        private ShapesCollection _shapes = null;
        private ShapeModifyController _modifyController = null;

        private Dictionary<IShape, double> _vShapeOriginalRotation = null;
        private double _rotationDiff = 0.0;



        public CommandRotate(IPicDocument doc): base(doc)
        {
            _name = Resources.CommandRotate_Name;
            _vShapeOriginalRotation = new Dictionary<IShape, double>();
            _rotationDiff = 0.0f;
        }

        /// <summary>
        /// Init info for this Command 
        /// </summary>
        /// <param name="modifyController"></param>
        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        /// <summary>
        /// Execute this command
        /// </summary>
        public override void Execute()
        {
            //Store original rotation and set new rotation to selected shapes
            _vShapeOriginalRotation.Clear();
            // SetData must have been called with a non-null collection first; there is no null
            // check here.
            foreach (IShape shape in _shapes)
            {
                _vShapeOriginalRotation.Add(shape, shape.Rotation);
                // The difference is added to each shape's own rotation, so shapes keep their
                // relative angles; for example 10 and 40 degrees with a difference of 30 become 40
                // and 70.
                shape.Rotation += _rotationDiff;
            }

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            foreach (IShape shape in _shapes)
            {
                if(_vShapeOriginalRotation.ContainsKey(shape))
                {
                    // Undo sets the stored absolute value back instead of subtracting the
                    // difference.
                    shape.Rotation = _vShapeOriginalRotation[shape];
                }
            }

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>
        /// Set data info to this command
        /// </summary>
        /// <param name="shapes"></param>
        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        /// <summary>
        /// Set rotation difference for command
        /// </summary>
        /// <param name="rotationDiff"></param>
        public void SetRotationDifference(double rotationDiff)
        {
            _rotationDiff = rotationDiff;
        }
    }
}
