/*
 * Places a letter stamp at each left-button release, taking the letter from the document's shared
 * counter so consecutive stamps continue the sequence.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class LetterStampCreator : ShapeCreator
    {
        private IPicDocument _picDoc;
        private LetterStampSettings _settings;

        public LetterStampCreator(IPicDocument picDoc, LetterStampSettings settings)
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

            // The letter is the larger of the document's next value and the configured start
            // letter, so a counter below StartChar jumps to it. For example, a next value of 'A'
            // with StartChar 'C' stamps 'C'. The chosen letter is written back before the counter
            // is increased.
            char c = (char) System.Math.Max((ushort) _picDoc.NextLetterStampValue, (ushort) _settings.StartChar);
            _picDoc.NextLetterStampValue = c;
            _picDoc.IncreaseNextLetterStampValue();

            // Get the image coodinates of mouse location.
            float x;
            float y;
            FromViewToImage(e.X, e.Y, out x, out y);
            ConstrainMovement(ref x, ref y);

            _shape = StampHelper.CreateLetterStampShapeAt(_settings, c, x, y);

            FinishCreatingGraphic(_shape);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // Builds a preview shape at the origin with the same letter rule, but without
                // advancing the counter.
                char c = (char) System.Math.Max((ushort) _picDoc.NextLetterStampValue, (ushort) _settings.StartChar);

                _shape = StampHelper.CreateLetterStampShapeAt(_settings, c, 0, 0);
            }
        }
    }
}
