using System.Collections.Generic;
using System.Globalization;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command is used to change text to lower case
    /// </summary>
    internal class CommandTextLowerCase : CommandChangeTextCase
    {
        public CommandTextLowerCase(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandTextLowerCase_Name;
        }

        protected override string ProcessString(string text)
        {
            string resultString = string.Empty;
            // Empty or whitespace-only text becomes an empty string, so spaces alone are removed.
            if (!string.IsNullOrWhiteSpace(text))
            {
                // The current culture is used, so the result depends on the user's locale.
                resultString = text.ToLower(CultureInfo.CurrentCulture);
            }
            return resultString;
        }
    }

    /// <summary>
    /// This command is used to change text to sentence case
    /// </summary>
    internal class CommandTextSentenceCase : CommandChangeTextCase
    {
        public CommandTextSentenceCase(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandTextSentenceCase_Name;


        }

        protected override string ProcessString(string text)
        {
            // Empty or null input is passed to the converter as is, unlike the other case
            // commands.
            return SentenceCaseConverter.ToSentenceCase(text);
        }
    }

    /// <summary>
    /// This command is used to change text to title case
    /// </summary>
    internal class CommandTextTitleCase : CommandChangeTextCase
    {
        public CommandTextTitleCase(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandTextTitleCase_Name;
        }

        protected override string ProcessString(string text)
        {
            string resultString = string.Empty;
            if (!string.IsNullOrWhiteSpace(text))
            {
                // Title case from the current culture leaves words that are fully upper case
                // unchanged.
                resultString = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text);
            }
            return resultString;
        }
    }

    /// <summary>
    /// This command is used to change text to upper case
    /// </summary>
    internal class CommandTextUpperCase : CommandChangeTextCase
    {
        public CommandTextUpperCase(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandTextUpperCase_Name;
        }

        protected override string ProcessString(string text)
        {
            string resultString = string.Empty;
            if (!string.IsNullOrWhiteSpace(text))
            {
                resultString = text.ToUpper(CultureInfo.CurrentCulture);
            }
            return resultString;
        }
    }


    /// <summary>
    /// This class is used to auto change the text case for shapes which support text.
    /// </summary>
    internal abstract class CommandChangeTextCase : Command
    {
        protected ShapeModifyController _modifyController = null;
        protected ShapesCollection _shapes = null;
        protected Dictionary<IShape, string> _orgShapeTexts = null;


        public CommandChangeTextCase(IPicDocument doc) : base(doc)
        {
            _orgShapeTexts = new Dictionary<IShape, string>();
        }

        /// <summary>
        /// Init info for this Command 
        /// </summary>
        /// <param name="modifyController"></param>
        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        /// <summary>
        /// Execute this command
        /// </summary>
        public override void Execute()
        {
            if (_shapes != null)
            {
                // The saved texts are cleared before each execute so redo records the text as it
                // is now.
                _orgShapeTexts.Clear();
                ShapeTraverse.ProcessShapes(_shapes,ChangeTextForSimpleShape);
                _modifyController.SetSelectedShapes(_shapes);
            }
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            if (_shapes != null)
            {
                ShapeTraverse.ProcessShapes(_shapes, RestoreTextForSimpleShape);
                _modifyController.SetSelectedShapes(_shapes);
                // The saved texts are only cleared after every shape has been restored.
                _orgShapeTexts.Clear();
            }
        }



        #region Helper methods

        /// <summary>
        /// Check if simple shape, then update it's text
        /// </summary>
        /// <param name="shape"></param>
        private void ChangeTextForSimpleShape(IShape shape)
        {
            // A shape already saved is skipped, so a shape reached twice in the traversal is
            // processed and saved only once.
            if (shape != null && !_orgShapeTexts.ContainsKey(shape) && ShapeTypeInfo.SupportText(shape))
            {
                string orgText = shape.BlockText.Text;
                string resultString = ProcessString(orgText);

                // The text before the change is stored so undo can put back the exact original,
                // which case conversion cannot reverse.
                _orgShapeTexts.Add(shape, orgText);
                shape.BlockText.Text = resultString;
                // Auto size is checked after the text changes because the new case can change the
                // text width.
                UtilShape.CheckSimpleShapeAutoSizeForText(shape);
                shape.UpdateResource();
            }
        }

        /// <summary>
        /// Check if simple shape, then restore it's text
        /// </summary>
        /// <param name="shape"></param>
        private void RestoreTextForSimpleShape(IShape shape)
        {
            if (shape != null && _orgShapeTexts.ContainsKey(shape) && ShapeTypeInfo.SupportText(shape))
            {
                shape.BlockText.Text = _orgShapeTexts[shape];
                UtilShape.CheckSimpleShapeAutoSizeForText(shape);
                shape.UpdateResource();
            }
        }

        /// <summary>
        /// Process the text string to the target case
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        protected abstract string ProcessString(string text);
        #endregion
    }
}
