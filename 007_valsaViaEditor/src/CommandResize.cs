using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command class is used to resize shapes through shape edit dialog
    /// </summary>
    internal class CommandResize : Command
    {
        private ShapesCollection _shapes = null;
        private ShapeModifyController _modifyController = null;
        private Dictionary<IShape, BodyBoxResizeData> _vData = null;

        /// <summary>
        /// Constructor with document
        /// </summary>
        /// <param name="doc"></param>
        public CommandResize(IPicDocument doc): base(doc)
        {
            _name = Resources.CommandResize_Name;
            _vData = new Dictionary<IShape, BodyBoxResizeData>();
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
            if (_shapes == null) { return; }
            foreach (IShape shape in _shapes)
            {
                // Shapes in the collection without resize data are left untouched.
                if (_vData.ContainsKey(shape))
                {
                    BodyBoxResizeData data = _vData[shape];
                    //Update body box
                    RectangleF box = data._rBodyBoxNew;
                    ShapeDataUpdater.UpdateShapeWithBodyBox(shape, box);
                    //If is updated shape is text shape, update it's autosize flag, since it
                    //is set to false from default when initializing
                    UnsetAutoSizeForText(shape);
                    //Update text box for scale bar
                    if (shape is ShapeScaleBar)
                    {
                        var scaleBarShape = shape as ShapeScaleBar;
                        // The scale bar text depends on the new length, so it is recalculated
                        // after the box changes; undo writes back the saved text instead.
                        scaleBarShape.AutoUpdateText();
                    }
                    //flip shape
                    UtilEditShape.FlipApplicableShape(shape, data._flip);
                }
            }
            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            if (_shapes == null) { return; }
            foreach (IShape shape in _shapes)
            {
                if (_vData.ContainsKey(shape))
                {
                    BodyBoxResizeData data = _vData[shape];
                    RectangleF box = data._rBodyBoxOrg;
                    ShapeDataUpdater.UpdateShapeWithBodyBox(shape, box);
                    //If is updated shape is text shape, restore it's auto size flag
                    RestoreOrignialAutoSizeForText(shape, data._autoSize);
                    //Restore the original content of scale bar text box
                    if (shape is ShapeScaleBar)
                    {
                        ((Shape)shape).BlockText.Text = data._originalText;
                    }
                    //Unflip shape     
                    UtilEditShape.FlipApplicableShape(shape, data._flip);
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
        /// <param name="vBoxNew"></param>
        public void SetData(ShapesCollection shapes, Dictionary<IShape, BoxResizeData> vBoxNew)
        {
            _shapes = shapes;
            _vData.Clear();
            foreach (KeyValuePair<IShape, BoxResizeData> kvp in vBoxNew)
            {
                BodyBoxResizeData data = new BodyBoxResizeData();
                IShape shape = kvp.Key;
                data._rBodyBoxNew = kvp.Value.Box;
                // The original box is read from the shape at the time SetData is called, so
                // SetData must run before the new box is applied.
                data._rBodyBoxOrg = shape.BodyBox;
                // A shape without a text block stores an empty string, which is only written back
                // for scale bars.
                data._originalText = (shape.BlockText != null) ? shape.BlockText.Text : string.Empty;
                data._flip = kvp.Value.Flip;
                if (shape is ShapeText)
                {
                    // Only text shapes keep their real auto size flag; every other shape stores
                    // false and the restore step skips it anyway.
                    data._autoSize = (shape as ShapeText).AutoSize;
                }
                else
                {
                    data._autoSize = false;
                }
                _vData.Add(shape, data);
            }
        }



        /// <summary>
        /// If current updated shape is text shape, then we need unset the autosize
        /// </summary>
        /// <param name="shape"></param>
        private void UnsetAutoSizeForText(IShape shape)
        {
            if ((shape == null) || (shape.Type != ShapeType.Text)) { return; }
            ShapeText textShape = shape as ShapeText;
            if (textShape == null) { return; }
            textShape.AutoSize = false;
        }

        /// <summary>
        /// Restore orignial auto size state for text shape
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="autoSize"></param>
        private void RestoreOrignialAutoSizeForText(IShape shape, bool autoSize)
        {
            if ((shape == null) || (shape.Type != ShapeType.Text)) { return; }
            ShapeText textShape = shape as ShapeText;
            if (textShape == null) { return; }
            textShape.AutoSize = autoSize;
        }
    }



    /// <summary>
    /// Helper class used to store shape body box resize data for undo/redo
    /// </summary>
    class BodyBoxResizeData
    {
        public RectangleF _rBodyBoxNew = new RectangleF();
        public RectangleF _rBodyBoxOrg = new RectangleF();
        public bool _autoSize = false;
        /// <summary>
        /// Saved so undo can put back scale bar text that the resize rewrote.
        /// </summary>
        public string _originalText = string.Empty;
        public FlipResult _flip = FlipResult.NoFlip;
    }
}
