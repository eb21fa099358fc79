using System.Drawing;
using System.IO;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain {
    class WatermarkVariableSubstituter {
        #region Text Variable Substitution
        /// <summary>
        /// Substitute text variables for all watermarks in the group.
        /// </summary>
        /// <param name="data">watermark group with variable text</param>
        /// <param name="imageName">image name</param> 
        /// <param name="imageWidth">image width</param>
        /// <param name="imageHeight">image height</param>
        public static bool SubstituteTextVariables(
            WatermarkInfoGroup data,
            string imageName,
            int imageWidth, int imageHeight) {
            bool changed = false;
            // The group is scanned once up front so a group with no variable text returns at once,
            // before any single watermark is processed.
            if (!WatermarkGroupContainsVariableText(data)) {
                return false;
            }
            // No early exit: every watermark must be processed, so the loop keeps going after the
            // first one reports a change.
            foreach (WatermarkInfo info in data) {
                if (SubstituteTextVariables(info, imageName, imageWidth, imageHeight)) {
                    changed = true;
                }
            }
            return changed;
        }
       

        /// <summary>
        /// Substitute text variables for a group of watermarks
        /// </summary>
        /// <param name="data">watermark group with variable text</param>
        /// <param name="imageFile">image file full name or relative, 
        ///                             with name and extension </param> 
        /// <param name="imageWidth">image width</param>
        /// <param name="imageHeight">image height</param>
        public static bool SubstituteTextVariables(WatermarkInfoGroup data, string imageFile, 
            int imageWidth, int imageHeight, Graphics g) {
            bool changed = false;
            if (data == null) {
                return false;
            }
            foreach (WatermarkInfo info in data) {
                if (SubstituteTextVariables(info, imageFile, imageWidth, imageHeight, g)) {
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Substitute text variables for a group of watermarks
        /// </summary>
        /// <param name="data">watermark group</param>
        /// <param name="imageFile">imageName,fullName,relativeName  with extension</param>
        public static bool SubstituteTextVariables(WatermarkInfoGroup data, string imageFile, IPicBox picBox) {
            bool changed = false;
            if (data == null || picBox == null) {
                return false;
            }
            foreach (WatermarkInfo info in data) {
                if (SubstituteTextVariables(info, imageFile, picBox)) {
                    changed = true;
                }
            }
            return changed;
        }


        /// <summary>
        ///  Substitute text variables for a single watermark
        /// </summary>
        /// <param name="data">watermark containing variable text</param>
        /// <param name="imageName">image name</param>
        public static bool SubstituteTextVariables(WatermarkInfo data,
            string imageName,
            int imageWidth, int imageHeight) {
            // Returns true whenever the text may hold a variable, even if substitution leaves it
            // unchanged, so callers treat "true" as "may have changed".
            if (!WatermarkContainsVariableText(data)) {
                return false;
            }
            // Safe only because WatermarkContainsVariableText returned true, which already checked
            // ShapeInfo, Shape and BlockText for null.
            BlockText textSpan = data.ShapeInfo.Shape.BlockText;
            string inputStr = textSpan.Text;
            ImageFileInfo fileInfo = new ImageFileInfo();
            fileInfo.ImageName = imageName;
            fileInfo.Width = imageWidth;
            fileInfo.Height = imageHeight;
            // The text is overwritten in place, so the placeholders are gone afterwards; a second
            // call with another image finds nothing to substitute and returns false.
            textSpan.Text
                = VariableSubstituter.ProcessStringWithImageInfo(inputStr, fileInfo);
            return true;
        }


        /// <summary>
        /// Substitute text variables for a single watermark
        /// </summary>
        /// <param name="data">watermark</param>
        /// <param name="imageFile">imageName,fullName,relativeName with extension</param>
        /// <param name="imageWidth">image width</param>
        /// <param name="imageHeight">image height</param>
        public static bool SubstituteTextVariables(WatermarkInfo data, string imageFile,
            int imageWidth, int imageHeight, Graphics g) {
            bool changed = false;
            // Only the bare name reaches the substituter, e.g. "photos/cat.jpg" gives "cat".
            string imageName = Path.GetFileNameWithoutExtension(imageFile);
            // Re-fitting happens only after the text has been replaced, since the fitted size
            // depends on the new text.
            if(SubstituteTextVariables(data, imageName, imageWidth, imageHeight)){
                UtilShape.CheckShapeAutoSizeForText(g, data.ShapeInfo.Shape);
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Subtitute variables for single watermark
        /// </summary>
        /// <param name="data">watermark</param>
        /// <param name="imageFile">imageName,fullName,relativeName with extension</param>
        public static bool SubstituteTextVariables(WatermarkInfo data, string imageFile, IPicBox picBox) {
            bool changed = false;
            // With no picture box there is nothing to measure text against, so nothing is
            // substituted.
            if (picBox == null) {
                return false;
            }
            string imageName = Path.GetFileNameWithoutExtension(imageFile);
            // The Graphics is created from the control for measuring text and is disposed here, so
            // it must not be kept by the shape.
            using (Graphics g = picBox.CreateGraphicsFromControl()) {
                // Width and height come from the picture box canvas, not from the image file.
                if( SubstituteTextVariables(data, imageName, 
                    picBox.CanvasSize.Width, picBox.CanvasSize.Height)){
                    UtilShape.CheckShapeAutoSizeForText(g, data.ShapeInfo.Shape);
                    changed = true;
                }
            }
            return changed;
        }
        #endregion

        #region Auxiliary Functions
        /// <summary>
        /// Check whether text contains variable text
        /// </summary>
        /// <param name="data">watermark group</param>
        private static bool WatermarkGroupContainsVariableText(WatermarkInfoGroup data) {
            if (data == null) {
                return false;
            }
            foreach (WatermarkInfo info in data) {
                if (WatermarkContainsVariableText(info)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check whether text contains variable text
        /// </summary>
        /// <param name="data">watermark</param>
        private static bool WatermarkContainsVariableText(WatermarkInfo data) {
            bool rt = false;
            BlockText blockText = null;
            // Any missing link in the chain means no text, which counts as no variable.
            if (data != null && data.ShapeInfo != null && data.ShapeInfo.Shape != null) {
                blockText = data.ShapeInfo.Shape.BlockText;
            }
            if (blockText != null) {
                rt = TextContainsVariable(blockText);
            }
            return rt;
        }

        /// <summary>
        /// Check whether text contains variable text
        /// </summary>
        /// <param name="data">text</param>
        private static bool TextContainsVariable(BlockText data) {
            bool rt = false;
            if (data != null) {
                // The check only looks for something that may be a variable; it does not confirm
                // one.
                rt = VariableSubstituter.ContainPossibleVariable(data.Text);
            }
            return rt;
        }
        #endregion
    }
}
