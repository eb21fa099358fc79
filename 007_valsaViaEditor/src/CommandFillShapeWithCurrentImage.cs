/*
 * Switches a shape's fill to the current-image kind with the given settings; undo restores the
 * previous fill type and current-image settings. SetData must be called while the shape still has
 * its old fill, because that is when the old values are copied. The command keeps its own copies,
 * so later changes to the passed settings do not reach it.
 */
using valsaVia.Interface;

namespace valsaVia.Editor
{
    class CommandFillShapeWithCurrentImage : Command
    {
        ShapeModifyController _modifyController;
        FillWithCurrentImageSettings _dataCurrent;
        FillWithCurrentImageSettings _dataOld;
        FillType _fillTypeOld;
        IShape _shape;

        public CommandFillShapeWithCurrentImage(IPicDocument doc)
            : base(doc)
        {
            _dataCurrent = new FillWithCurrentImageSettings();
            _dataOld = new FillWithCurrentImageSettings();
            // Placeholder until SetData reads the shape's own fill type.
            _fillTypeOld = FillType.SolidColor;
            _name = Properties.Resources.CommandFillShapeWithCurrentImage_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }
        
        public void SetData(IShape shape, FillWithCurrentImageSettings data)
        {
            _shape = shape;
            if (_shape != null)
            {
                _dataOld.CopyFrom(_shape.StyleSettings.FillSettings.FillWithCurrentImageSettings);
                _fillTypeOld = _shape.StyleSettings.FillSettings.FillType;
            }

            _dataCurrent.CopyFrom(data);
        }

        public override void Execute()
        {
            if (_shape != null)
            {
                _shape.StyleSettings.FillSettings.FillType = FillType.FillWithCurrentImage;

                _shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(_dataCurrent);
            }

            _modifyController.SetSelectedShape(_shape);
        }

        public override void Unexecute()
        {
            if (_shape != null)
            {
                // Both the type and the settings are restored, because Execute changes both.
                _shape.StyleSettings.FillSettings.FillType = _fillTypeOld;

                _shape.StyleSettings.FillSettings.FillWithCurrentImageSettings.CopyFrom(_dataOld);
            }

            _modifyController.SetSelectedShape(_shape);
        }
    }
}
