/*
 * Places a number stamp at each left-button release using the document's shared number counter,
 * and advances the counter after every stamp.
 */
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class NumberStampCreator : ShapeCreator
    {
        private IPicDocument _picDoc;
        private NumberStampSettings _settings;

        public NumberStampCreator(IPicDocument picDoc, NumberStampSettings settings)
        {
            _picDoc = picDoc;
            _settings = settings;

            _canDeleteObjectsDuringCreation = true;
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cursor);
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Get the image coodinates of mouse location.
            float x;
            float y;
            FromViewToImage(e.X, e.Y, out x, out y);
            ConstrainMovement(ref x, ref y);

            // Holding Ctrl with second-level numbering enabled advances the counter through
            // FastIncreaseNextNumberStampValue before the stamp is made, so this stamp already
            // shows the advanced value.
            if (UtilKeyboard.IsCtrlKeyPressed() && _settings.SecondLevelNumberSettings.UseSecondLevelNumber)
                _picDoc.FastIncreaseNextNumberStampValue();

            _shape = StampHelper.CreateNumberStampShapeAt(_settings, _picDoc.NextNumberStampStringValue, x, y);

            FinishCreatingGraphic(_shape);

            // The counter is increased only after the shape is finished, so the stamp shows the
            // value that was current when it was placed.
            _picDoc.IncreaseNextNumberStampValue();
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // Preview at the origin with the current value; the counter is not changed.
                _shape = StampHelper.CreateNumberStampShapeAt(_settings, _picDoc.NextNumberStampStringValue, 0, 0);
            }
        }
    }
}
