/*
 * Edits a TileDef: a radio group picks the tile pattern, and four spinners hold the X and Y
 * offsets and separations. SetData copies a value into the private _data, and UpdateUI, also run
 * on Load, pushes it into the controls. Any user edit runs OnDataChanged, which collects every
 * control back into _data and raises DataChanged; callers then read the result with GetData.
 */
using System;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCTileSettings : UserControl
    {
        #region 成员变量

        /// <summary>
        /// This is the control's own copy; SetData and GetData copy values in and out and never
        /// share the reference.
        /// </summary>
        TileDef _data;
        /// <summary>
        /// Set while UpdateUI writes the controls, so the change events it triggers don't collect
        /// data or raise DataChanged.
        /// </summary>
        bool _changedByCode = false; // 指示UI的更新是否是编程改变的

        /// <summary>
        /// 瓷砖图案的按钮组
        /// </summary>
        RadioButtonGroup _rbGroupTilePattern;

        #endregion

        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public UCTileSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new TileDef();

            // Offsets range from -1000 to 1000 and separations from 0 to 1000; UpdateUI clamps
            // values into these bounds.
            _spinOffsetX.Minimum = -1000;
            _spinOffsetX.Maximum = 1000;

            _spinOffsetY.Minimum = -1000;
            _spinOffsetY.Maximum = 1000;

            _spinSeparationX.Minimum = 0;
            _spinSeparationX.Maximum = 1000;

            _spinSeparationY.Minimum = 0;
            _spinSeparationY.Maximum = 1000;

            // Buttons are registered with the TilePattern values as IDs, so a plain cast converts
            // between the enum and the selected button.
            _rbGroupTilePattern = new RadioButtonGroup();
            _rbGroupTilePattern.AddButton(this._rbTileGrid, (int)TilePattern.Grid);
            _rbGroupTilePattern.AddButton(this._rbTileDiamond, (int)TilePattern.Diamond);
        }

        #endregion

        #region 供外部访问的接口

        /// <summary>
        /// Only stores the value; call UpdateUI to show it if the control has already loaded.
        /// </summary>
        public void SetData(TileDef data)
        {
            _data.CopyFrom(data);
        }

        public void GetData(TileDef data)
        {
            if (data != null)
                data.CopyFrom(_data);
        }

        public void UpdateUI()
        {
            // The previous flag is saved and restored in finally, so a nested call stays
            // suppressed and an exception can't leave events switched off.
            bool old = _changedByCode;
            _changedByCode = true;
            try
            {
                // NumericUpDown.Value throws if the value is outside Minimum..Maximum, so values
                // are clamped into range first; for example, an XOffset of 1500 is shown as 1000.
                _spinOffsetX.Value = UtilUI.ClampToRange(_spinOffsetX, _data.XOffset);
                _spinOffsetY.Value = UtilUI.ClampToRange(_spinOffsetY, _data.YOffset);
                _spinSeparationX.Value = UtilUI.ClampToRange(_spinSeparationX, _data.XSeparation);
                _spinSeparationY.Value = UtilUI.ClampToRange(_spinSeparationY, _data.YSeparation);

                _rbGroupTilePattern.SelectButtonByID((int)_data.TilePattern);
            }
            finally
            {
                _changedByCode = old;
            }
        }

        #endregion

        #region 事件

        public event EventHandler DataChanged;

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        private void CollectDataFromUI()
        {
            // Casting the decimal to int drops any fraction toward zero; for example, 12.7 becomes
            // 12.0.
            _data.XOffset = (double)(int)_spinOffsetX.Value;
            _data.YOffset = (double)(int)_spinOffsetY.Value;
            _data.XSeparation = (double)(int)_spinSeparationX.Value;
            _data.YSeparation = (double)(int)_spinSeparationY.Value;
            _data.TilePattern = (valsaVia.Interface.TilePattern)_rbGroupTilePattern.GetSelectedButtonID();
        }
        #endregion

        #region 事件响应方法

        /// <summary>
        /// A change to any single control re-reads all five values, so _data reflects the whole UI.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

            try
            {
                CollectDataFromUI();
                FireEvent_DataChanged();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }
        #endregion

        /// <summary>
        /// Showing the data on Load covers SetData calls made before the control was displayed.
        /// </summary>
        private void UCTileSettings_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
            }
            catch (Exception exc)
            {
                LogHelper.ShowError(exc);
            }
        }
    }
}
