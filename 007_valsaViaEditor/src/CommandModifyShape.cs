using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command class is used to modify shapes through shape edit dialog
    /// </summary>
    internal class CommandModifyShape : Command
    {
        private ShapesCollection _shapes = null;
        private ShapeDataItem _dataNew = null;
        private ShapeDataItem _dataOld = null;
        private Dictionary<IShape, string> _shapeTexts = null;
        private ShapeModifyController _modifyController = null;

        /// <summary>
        /// Constructor with document
        /// </summary>
        /// <param name="doc"></param>
        public CommandModifyShape(IPicDocument doc): base(doc)
        {
            _name = Resources.CommandModifyShape_Name;
            _shapeTexts = new Dictionary<IShape, string>();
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
            if (_shapes != null)
            {
                // Only the current shape of the collection is updated, even when the collection
                // holds several shapes.
                ShapeDataUpdater.UpdateShapeWithData(_shapes.CurrentShape, _dataNew);
            }

            // Runs even when _shapes is null, so whatever this helper does with a null collection
            // applies here.
            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            if(_shapes != null)
            {
                IShape orgShape = _shapes.CurrentShape;
                ShapeDataUpdater.UpdateShapeWithData(orgShape, _dataOld);
                // Only angular dimension text is saved, because updating the shape with old data
                // may regenerate that text rather than restore what the user typed.
                if (_shapeTexts.ContainsKey(orgShape))
                {
                    orgShape.BlockText.Text = _shapeTexts[orgShape];
                }
            }
            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>
        /// Set data info to this command
        /// </summary>
        /// <param name="shapes"></param>
        /// <param name="data"></param>
        public void SetData(ShapesCollection shapes, ShapeDataItem data)
        {
            _shapes = shapes;
            _dataNew = data;
            if (_shapes != null && data != null)
            {
                var shape = _shapes.CurrentShape;
                if (shape != null)
                {
                    // The old data is captured before the command runs, and only for the property
                    // type being changed, so undo restores just that property.
                    _dataOld = ShapeDataUpdater.GetShapeDataItem(shape, data.PropertyType);
                }
            }
            // Always called, so a command reused with new data drops the text saved for a previous
            // shape.
            StoreTextData();
        }

        private void StoreTextData()
        {
            _shapeTexts.Clear();
            if (_shapes == null)
                return;
            var shape = _shapes.CurrentShape;
            var angularDimensionShape = shape as ShapeAngularDimension;
            if (angularDimensionShape != null)
            {
                // Angular dimension text is kept here because it is not part of the data item that
                // undo restores.
                _shapeTexts.Add(shape, shape.BlockText.Text);
            }
        }
    }
}
