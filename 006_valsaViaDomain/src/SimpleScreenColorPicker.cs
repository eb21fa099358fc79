/*
 * A ScreenColorPicker variant that shows its own "know about" message key and does nothing when
 * processing all data input. It exposes the base class's selected colors.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Simple Screen ColorPicker
    /// </summary>
    class SimpleScreenColorPicker : ScreenColorPicker
    {
        #region Constructor
        public SimpleScreenColorPicker(KnowAboutMsgBoxController knowAboutMsgBoxController, ScreenOperationSettings operationSettings)
            : base(knowAboutMsgBoxController, operationSettings)
        {

        }
        #endregion

        #region Methods
        public override void ShowKnowAboutDialogIfNecessary()
        {
            _knowAboutMsgBoxController.ShowMsgBoxIfNecessary("MsgBox_SimpleScreenColorPicker");
        }

        public override void ProcessAllDataInput()
        {
        }
        #endregion

        #region IScreenOperationProcessor
       /// <summary>
       /// Returns the base class's list object itself, so changes made by the caller affect the
       /// picker's state.
       /// </summary>
       public List<Color> SelectedColors
        {
            get
            {
                return _selectedColors;
            }
        }
        #endregion
    }
}
