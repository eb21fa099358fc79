/*
 * Keeps one color in two synchronized forms, RGB in _crRGB and HSV in _crHSV, and reflects both in
 * the spin boxes, sliders, hex box, sample panel and color wheel. Each user edit goes to the RGB
 * or the HSV handler by control. The handler updates that form from the sender, derives the other
 * form, and pushes both back through UpdateUI. The _bChangeByCode flag is set during each push so
 * that the control events it fires are ignored. A screen picker can temporarily drive the color;
 * the prior color is kept so that a cancel can restore it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// 仿照"PSDotNet"类库实现的"色调板"对话框.
    /// </summary>
    public partial class ChooseColorDialog : Form
    {
        public ChooseColorDialog( )
        {
            InitializeComponent( );
            // Runs after InitializeComponent because the designer assigns null content painters
            // and creates the controls the picker events refer to.
            InitMembers( );
        }



    #region 私有辅助方法区

        private void InitMembers( )
        {
            // Each slider gets a painter that draws its bar background, so the bars show gradients
            // rather than a plain track.
            _sliderRed.ContentPainter = new RedBarDrawer( );
            _sliderGreen.ContentPainter = new GreenBarDrawer( );
            _sliderBlue.ContentPainter = new BlueBarDrawer( );
            _sliderHue.ContentPainter = new HueBarDrawer( );
            _sliderSaturation.ContentPainter = new SaturationBarDrawer( );
            _sliderValue.ContentPainter = new ValueBarDrawer( );


            _colorPicker = new ScreenColorPicker( this );
            _colorPicker.PickerMoved += new EventHandler( _colorPicker_PickerMoved );
            _colorPicker.ColorPicked += new EventHandler( _colorPicker_ColorPicked );
            _colorPicker.AskedForCancel += new EventHandler( _colorPicker_AskedForCancel );
        }



        /// <summary>
        /// Writes the state into every control. Callers must hold _bChangeByCode, because each
        /// assignment raises ValueChanged or DataChanged, which would otherwise feed back into the
        /// handlers.
        /// </summary>
        private void UpdateUI( bool bUpdateColorWheel )
        {
            SimpleColor clrCurrent = _crRGB;

            // 更新RGB选项卡中的数据部分...
            {
                // The spin boxes have a Maximum of 255, so byte channel values always fit.
                _spinRed.Value	= clrCurrent.R;
                _spinGreen.Value = clrCurrent.G;
                _spinBlue.Value  = clrCurrent.B;
                _sliderRed.Value = clrCurrent.R;
                _sliderGreen.Value   = clrCurrent.G;
                _sliderBlue.Value    = clrCurrent.B;

                _txtHex.Text = UtilGeneralConversion.ColorToHexString( clrCurrent );
                _pnlSample.BackColor = UtilGeneralConversion.SimpleColorToColor( clrCurrent );
            }


            // 更新HSV选项卡中的数据部分...
            {
                _spinHue.Value = _crHSV.Hue;
                _spinSaturation.Value = _crHSV.Saturation;
                _spinValue.Value      = _crHSV.Value;
                _sliderHue.Value        = _crHSV.Hue;
                _sliderSaturation.Value = _crHSV.Saturation;
                _sliderValue.Value      = _crHSV.Value;


                // 给与"色环"需要更新的数据...
                if ( bUpdateColorWheel )
                {
                    // This is skipped when the wheel itself caused the change, so the wheel's own
                    // selection is not reset while the user drags it.
                    _ucColorWheel.SetCurrentColor( _crHSV );
                    _ucColorWheel.Invalidate( );
                }


                {
                    // The saturation bar's gradient depends on the current hue and value, so both
                    // are copied into its painter before repainting.
                    SaturationBarDrawer drawer = _sliderSaturation.ContentPainter as SaturationBarDrawer;
                    if ( drawer != null )
                    {
                        drawer.Hue = _crHSV.Hue;
                        drawer.Value = _crHSV.Value;
                    }
                    _sliderSaturation.Invalidate( );
                }


                {
                    // Likewise, the value bar's gradient depends on the current hue and
                    // saturation.
                    ValueBarDrawer drawer = _sliderValue.ContentPainter as ValueBarDrawer;
                    if ( drawer != null )
                    {
                        drawer.Hue = _crHSV.Hue;
                        drawer.Saturation = _crHSV.Saturation;
                    }
                    _sliderValue.Invalidate( );
                }
            }
        }


        /// <summary>
        /// 从用户操作过的地方索取数据. 并且映射到RGB成员变量中.
        /// </summary>
        private void CollectRGBDataFromUI( object objDataChanged )
        {
            // Only the channel belonging to the sender changes; the other channels keep their
            // earlier values. An unknown sender leaves _crRGB untouched.
            if ( objDataChanged == _spinRed )
            {
                _crRGB.R = (byte)_spinRed.Value;
            }
            else if ( objDataChanged == _spinGreen )
            {
                _crRGB.G = (byte)_spinGreen.Value;
            }
            else if ( objDataChanged == _spinBlue )
            {
                _crRGB.B = (byte)_spinBlue.Value;
            }
            else if ( objDataChanged == _sliderRed )
            {
                _crRGB.R = (byte)_sliderRed.Value;
            }
            else if ( objDataChanged == _sliderGreen )
            {
                _crRGB.G = (byte)_sliderGreen.Value;
            }
            else if ( objDataChanged == _sliderBlue )
            {
                _crRGB.B = (byte)_sliderBlue.Value;
            }
            else if ( objDataChanged == _txtHex )
            {
                Int32 iCode = UtilConverter.HexStringToInt32( _txtHex.Text );

                // The parsed code is clamped to a 24-bit RGB range, so a negative result becomes
                // black (0) and anything above 0xFFFFFF becomes 0xFFFFFF.
                if ( iCode < 0 )
                    iCode = 0;
                else if ( iCode > 0xFFFFFF )
                    iCode = 0xFFFFFF;

                _crRGB.SetRGBColor( iCode );
            }
        }


        /// <summary>
        /// 从用户操作过的地方索取数据. 并且映射到HSV成员变量中.
        /// </summary>
        private void CollectHSVDataFromUI( object objDataChanged )
        {
            if ( objDataChanged == _spinHue )
            {
                _crHSV.Hue = (Byte)_spinHue.Value;
            }
            else if ( objDataChanged == _spinSaturation )
            {
                _crHSV.Saturation = (Byte)_spinSaturation.Value;
            }
            else if ( objDataChanged == _spinValue )
            {
                _crHSV.Value = (Byte)_spinValue.Value;
            }
            else if ( objDataChanged == _sliderHue )
            {
                _crHSV.Hue = (Byte)_sliderHue.Value;
            }
            else if ( objDataChanged == _sliderSaturation )
            {
                _crHSV.Saturation = (Byte)_sliderSaturation.Value;
            }
            else if ( objDataChanged == _sliderValue )
            {
                _crHSV.Value = (Byte)_sliderValue.Value;
            }
            else if ( objDataChanged == _ucColorWheel )
            {
                // The wheel writes all three HSV components at once, where the spins and sliders
                // set one each.
                _ucColorWheel.GetCurrentColor( ref _crHSV );
            }
        }


        private bool ValidateColorHex( String strText )
        {
            strText = strText.Trim( );
            // Blank or whitespace-only text passes validation, so the user can clear the box and
            // leave it.
            if ( strText.Length <= 0 )		// 允许为空.
                return true;

            if ( !UtilValidation.IsValidHexNumber( strText ) )
            {
                return false;
            }

            return true;
        }


        private void SetCurrentColor( Color cr )
        {
            // The old flag value is saved and restored rather than set back to false. This lets
            // the method run safely from inside a handler that already holds the flag.
            bool iOldVal = _bChangeByCode;
            try
            {
                _bChangeByCode = true;


                // The order matters: the Color setter fills _crRGB, and HSV is then derived from
                // that new RGB value.
                this.Color = cr;

                _crHSV = ColorConverter.FromSimpleColor2HSV( _crRGB );

                UpdateUI( true );
            }
            finally
            {
                _bChangeByCode = iOldVal;
            }
        }


        private void CancelColorPicking( )
        {
            // This restores the color saved when picking started and unchecks the box, so an
            // aborted pick leaves the dialog as it was.
            _colorPicker.StopColorPick( );

            cBoxColorPicker.Checked = false;

            this.SetCurrentColor( _crOrginal );
        }

    #endregion



    #region 事件处理区
        private void ChooseColorDialog_Load( object sender, EventArgs e )
        {
            try
            {
                // Pushes whatever state exists at load into the controls and then centers the OK
                // and Cancel buttons in their panel.
                UpdateUI( true );
                UtilUI.HCenterControls( _pnlButtons, _btnOK, _btnCancel );
            }
            catch ( Exception ex )
            {
                LogHelper.ShowError( ex );
            }
        }


        /// <summary>
        /// Handles the RGB controls and the hex box (after it validates). The early return drops
        /// events raised by UpdateUI's own assignments.
        /// </summary>
        private void OnDataChanged( object sender, EventArgs e )
        {
            if ( _bChangeByCode )
                return;

            _bChangeByCode = true;
            try
            {
                CollectRGBDataFromUI( sender );


                // 给予HSV成员需要映射的数据...
                _crHSV = ColorConverter.FromSimpleColor2HSV( _crRGB );

                UpdateUI( true );
            }
            catch ( Exception ex )
            {
                LogHelper.ShowError( ex );
            }
            _bChangeByCode = false;
        }


        /// <summary>
        /// This is the HSV counterpart of OnDataChanged: it updates HSV from the sender, derives
        /// RGB from it, and refreshes every control.
        /// </summary>
        private void OnHSVDataChanged( object sender, EventArgs e )
        {
            if ( _bChangeByCode )
                return;

            _bChangeByCode = true;
            try
            {
                CollectHSVDataFromUI( sender );


                // 给予RGB成员需要映射的数据...
                _crRGB = ColorConverter.FromHSV2SimpleColor( _crHSV );

                // 当发生变化的信号是色环时, 不需重绘色环本身.
                bool bUpdateColorWheel = !( sender == _ucColorWheel );
                UpdateUI( bUpdateColorWheel );
            }
            catch ( Exception ex )
            {
                LogHelper.ShowError( ex );
            }
            _bChangeByCode = false;
        }


        private void _txtHex_Validating( object sender, CancelEventArgs e )
        {
            if ( _bChangeByCode )
                return;

            _bChangeByCode = true;
            try
            {
                // Cancelling keeps focus in the box until the text is valid hex or blank, so
                // Validated, and hence OnDataChanged, only sees acceptable text.
                if ( !ValidateColorHex( _txtHex.Text ) )
                {
                    e.Cancel = true;
                    UtilMsgBox.ShowErrorMsg( Properties.Resources.ChooseColorDialog_ErrInvalidNum );
                    _txtHex.SelectAll( );
                    _txtHex.Focus( );
                }
            }
            catch ( Exception ex )
            {
                LogHelper.ShowError( ex );
            }
            _bChangeByCode = false;
        }


        private void _txtHex_KeyPress( object sender, KeyPressEventArgs e )
        {
            try
            {
                if ( e.KeyChar == (Char)Keys.Return )
                {
                    // Moving focus to OK forces the hex box to validate and commit its text before
                    // the user confirms.
                    _btnOK.Focus( );
                }
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }


        private void cBoxColorPicker_CheckedChanged( object sender, EventArgs e )
        {
            try
            {
                if ( cBoxColorPicker.Checked )
                {
                    // The current color is backed up before picking starts, so that
                    // CancelColorPicking can restore it.
                    _crOrginal = this.Color;
                    _colorPicker.StartColorPick( );
                }
                else
                {
                    _colorPicker.StopColorPick( );
                }
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }


        private void _colorPicker_AskedForCancel( object sender, EventArgs e )
        {
            try
            {
                CancelColorPicking( );
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }


        private void _colorPicker_ColorPicked( object sender, EventArgs e )
        {
            try
            {
                // The picked color is committed through the same path as live preview, and the box
                // is then unchecked to end picking.
                SetCurrentColor( _colorPicker.CurrentColor );


                _colorPicker.StopColorPick( );
                cBoxColorPicker.Checked = false;
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }


        private void _colorPicker_PickerMoved( object sender, EventArgs e )
        {
            try
            {
                // Gives a live preview: every picker move replaces the dialog's color.
                SetCurrentColor( _colorPicker.CurrentColor );
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }


        private void ChooseColorDialog_FormClosing( object sender, FormClosingEventArgs e )
        {
            try
            {
                // While picking, a close request (for example Escape via CancelButton) only
                // cancels the pick and restores the backup; the dialog stays open.
                if ( _colorPicker.IsWorking )
                {
                    this.CancelColorPicking( );
                    e.Cancel = true;
                }
            }
            catch ( Exception ex )
            {
                LogHelper.LogError( ex );
            }
        }

    #endregion




        #region 公共属性
        /// <summary>
        /// Reads and writes go through _crRGB only. Setting this property does not update _crHSV or
        /// the controls; SetCurrentColor does both.
        /// </summary>
        public Color Color
        {
            get
            {
                return UtilGeneralConversion.SimpleColorToColor( _crRGB );
            }
            set
            {
                // 好象画笔和画刷的颜色范围可以都与Color一样...
                _crRGB = UtilGeneralConversion.ColorToSimpleColor( value );
                // The alpha of the incoming value is discarded, so the dialog always holds an
                // opaque color.
                _crRGB.Alpha = 0xFF;
            }
        }
        #endregion





        #region 私有成员
        SimpleColor _crRGB = new SimpleColor( );

        HSVColor _crHSV;

        /// <summary>
        /// This is the re-entrancy guard. It is true while code, not the user, changes control
        /// values.
        /// </summary>
        bool _bChangeByCode = false;



        /// <summary>
        /// 取点色器.
        /// </summary>
        private ScreenColorPicker _colorPicker;

        /// <summary>
        /// 原始的颜色. 用于取点色时的临时备份.
        /// </summary>
        private Color _crOrginal;
        #endregion
    }
}
