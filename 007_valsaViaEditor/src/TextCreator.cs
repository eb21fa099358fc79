/*
 * Creates a text shape with one left click. The click opens a modal text-entry dialog through
 * TextInputController; if the user confirms with non-empty text, a ShapeText is built at the
 * constrained click point, auto-sized to the text and finished, and otherwise creation is
 * cancelled. Moving the mouse only sets the text-input cursor.
 */
using System.Drawing;
using System.Windows.Forms; 
using valsaVia.Render;
using valsaVia.Document;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class TextCreator : ShapeCreator
    {
        #region construct

        public TextCreator(ISpecialCharSymbolSettings specialCharSettings)
        {
            _specialCharSettings = specialCharSettings;
        }

        #endregion

        #region attribute

        private ISpecialCharSymbolSettings _specialCharSettings;

        #endregion

        #region override

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cur = CursorFactory.GetInstance().GetCursor(EditCursorType.InputText);
           SetCursor(cur);
            
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            int xMessage = e.X;
            int yMessage = e.Y;


            int count = e.Clicks;

            // Clicks other than a single click are ignored, and IsEditing, set at the start of
            // StartEdit, keeps a click from starting a second edit.
            if ((count == 1) && (!IsEditing))
            {
                StartEdit(xMessage,yMessage);
            }

        
        }

        #endregion


        #region Overrideable function

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeText();
                SetDefaultSettingsForShape();
                // Text shapes default to no outline and no fill, overriding the default style just
                // applied.
                _shape.StyleSettings.LineSettings.OutlineType = OutlineType.NONE;
                _shape.StyleSettings.FillSettings.FillType = FillType.NONE;
            }
        }

        #endregion

        #region private function

        private void StartEdit(int xView, int yView)
        {
            IsEditing = true;
            TextInputController controller = 
                new TextInputController (_specialCharSettings);
            string strText;
            TextRightToLeft rtl;
            if (controller.EditText(out strText, out rtl))
            {
                // A confirmed but empty entry falls through to Cancel, the same as dismissing the
                // dialog.
                if (!string.IsNullOrEmpty(strText))
                {
                    CreateShapeObject(xView, yView, strText, rtl);
                    FinishCreatingGraphic(_shape, null);
                    return;
                }
            }
            Cancel();
        }

        private void CreateShapeObject(int xView, int yView, string strText, TextRightToLeft rtl)
        {
            CheckShapeObject();
            ShapeText txtShape = _shape as ShapeText;
            txtShape.BlockText.Text = strText;
            txtShape.BlockText.RightToLeft = rtl;

            float xImage, yImage;

            FromViewToImage(xView, yView, out xImage, out yImage);
            ConstrainMovement(ref xImage, ref yImage);

            //set box  
            using (Graphics gh = _picBox.CreateGraphicsFromControl())
            {
                // Sizing the box to the text needs a Graphics for measuring; it comes from the
                // picture box control and is disposed when the using block ends.
                UtilText.AutoResizeForTextShapeAt(gh,txtShape, xImage, yImage);
            }
        }

        #endregion

    }
}
