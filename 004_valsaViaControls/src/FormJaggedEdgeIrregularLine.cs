/*
 * Dialog around an irregular-line options control that forwards each edit to a listener as it
 * happens. SetData fills both the local _data and the control. Every DataChanged from the control
 * copies the UI into _data and passes _data to the listener. GetData reads straight from the
 * control rather than from _data. Load and Resize keep the OK and Cancel buttons centered in the
 * bottom panel.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class FormJaggedEdgeIrregularLine : Form
    {
        private IDataEventListener  _dataListener;
        private IrregularLineSettings     _data;

        private UCIrregularLineOptions _ucIrregularLineOptions;

        public FormJaggedEdgeIrregularLine(IDataEventListener dataListener)
        {
            _data = new IrregularLineSettings();
            _dataListener = dataListener;
            InitializeComponent();           
        }

        public void SetData(IrregularLineSettings data)
        {
            _data.CopyFrom(data);
            // The control is filled from the caller's object; _data only holds a copy of the same
            // values.
            _ucIrregularLineOptions.SetData(data);
        }

        public void GetData(IrregularLineSettings data)
        {
            _ucIrregularLineOptions.GetData(data);
        }

        private void _ucIrregularLineOptions_DataChanged(object sender, EventArgs e)
        {
            try
            {
                _ucIrregularLineOptions.GetData(_data);
                // The listener gets the form's own _data instance on every change, not a new copy;
                // a null listener throws here and the error is shown.
                _dataListener.OnDataChanged(_data);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }        

        private void FormJaggedEdgeIrregularLine_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, btnOK, btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormJaggedEdgeIrregularLine_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, btnOK, btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
