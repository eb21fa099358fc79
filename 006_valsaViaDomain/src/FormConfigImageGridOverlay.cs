/*
 * Edits an ImageGridOverlay and previews each edit on the image. SetData copies the settings into
 * a working copy and fills the controls while a flag mutes the change handlers. After that, every
 * control change runs CollectData into the working copy and hands it to the previewer. GetData
 * collects and copies the result out, and the default button collects and hands the same copy to
 * the persister. While equal spacing is checked, the horizontal spacing follows the vertical one.
 * Init only stores the dash collections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The grid laid over the image: whether it is shown, which lines, their spacing (pixels), the
    /// border, the line colour and width, where the grid starts and whether it lies over or under
    /// the shapes.
    /// Every change is previewed on the image; the grid can be kept as the default of new images.
    /// </summary>
    internal class FormConfigImageGridOverlay : SettingsDialogBase
    {
        private readonly IPersistGridOverlay _persister;
        private readonly IPreviewGridOverlay _previewer;
        private readonly CheckBox _cboxHasGrid;
        private readonly CheckBox _cboxVertical;
        private readonly CheckBox _cboxHorizontal;
        private readonly NumericUpDown _vSpacing;
        private readonly NumericUpDown _hSpacing;
        private readonly CheckBox _cboxLock;
        private readonly CheckBox _cboxBorder;
        private readonly NumericUpDown _thickness;
        private readonly Button _btnColor;
        private readonly ComboBox _cboxAlign;
        private readonly ComboBox _cboxZOrder;
        /// <summary>
        /// Working copy shared by preview, persist and GetData. CollectData overwrites only the
        /// fields it has controls for, so any other field keeps the value SetData copied in.
        /// </summary>
        private readonly ImageGridOverlay _data = new ImageGridOverlay();
        private IDashCollections _dashCollections;
        /// <summary>
        /// While true, OnDataChanged returns at once. It is raised while SetData fills the controls
        /// and while the vertical spacing is mirrored to the horizontal box.
        /// </summary>
        private bool _changedByCode;

        public FormConfigImageGridOverlay(IPersistGridOverlay persister, IPreviewGridOverlay previewer)
            : base(Properties.Resources.FormConfigImageGridOverlay_Title)
        {
            _persister = persister;
            _previewer = previewer;
            _cboxHasGrid = AddWide(new CheckBox { Text = Properties.Resources.FormConfigImageGridOverlay_ShowGrid, AutoSize = true });
            _cboxVertical = AddWide(new CheckBox { Text = Properties.Resources.FormConfigImageGridOverlay_VerticalLines, AutoSize = true });
            _vSpacing = AddRow(Properties.Resources.FormConfigImageGridOverlay_VerticalSpacing, Number(1, 100000, 1));
            _cboxHorizontal = AddWide(new CheckBox { Text = Properties.Resources.FormConfigImageGridOverlay_HorizontalLines, AutoSize = true });
            _hSpacing = AddRow(Properties.Resources.FormConfigImageGridOverlay_HorizontalSpacing, Number(1, 100000, 1));
            _cboxLock = AddWide(new CheckBox { Text = Properties.Resources.FormConfigImageGridOverlay_SameSpacing, AutoSize = true });
            _cboxBorder = AddWide(new CheckBox { Text = Properties.Resources.FormConfigImageGridOverlay_Border, AutoSize = true });
            _thickness = AddRow(Properties.Resources.FormConfigImageGridOverlay_LineWidth, Number(0, 100, 1));
            _btnColor = AddRow(Properties.Resources.FormConfigImageGridOverlay_LineColor, new Button { Width = 60 });
            _cboxAlign = AddRow(Properties.Resources.FormConfigImageGridOverlay_StartAt, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // LeftTop and RightTop come first, then the remaining enum values in declaration
            // order. The Contains check skips the two already listed, so each value appears once.
            _cboxAlign.Items.AddRange(new object[] { GridOverlayAlignType.LeftTop, GridOverlayAlignType.RightTop });
            foreach (GridOverlayAlignType type in Enum.GetValues(typeof(GridOverlayAlignType)))
            {
                if (!_cboxAlign.Items.Contains(type))
                {
                    _cboxAlign.Items.Add(type);
                }
            }
            _cboxZOrder = AddRow(Properties.Resources.FormConfigImageGridOverlay_Order, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            _cboxZOrder.Items.AddRange(new object[] { GridOverlayZOrder.OverShapes, GridOverlayZOrder.UnderneathShapes });
            Button btnDefault = AddWide(new Button { Text = Properties.Resources.FormConfigImageGridOverlay_SaveAsDefault, AutoSize = true });
            // Collects from the controls first, so the default saved is what the dialog shows even
            // if no change handler has run since SetData.
            btnDefault.Click += (s, e) => { CollectData(); _persister.PersistGridOverlay(_data); };
            _btnColor.Click += OnColorClick;
            foreach (Control c in new Control[] { _cboxHasGrid, _cboxVertical, _cboxHorizontal, _cboxLock, _cboxBorder })
            {
                ((CheckBox)c).CheckedChanged += OnDataChanged;
            }
            // Only the vertical box mirrors into the horizontal one. Changing the horizontal box
            // just previews.
            _vSpacing.ValueChanged += OnVerticalSpacingChanged;
            _hSpacing.ValueChanged += OnDataChanged;
            _thickness.ValueChanged += OnDataChanged;
            _cboxAlign.SelectedIndexChanged += OnDataChanged;
            _cboxZOrder.SelectedIndexChanged += OnDataChanged;
        }

        public void Init(IDashCollections dashCollections)
        {
            _dashCollections = dashCollections;
        }

        public void SetData(ImageGridOverlay data)
        {
            _data.CopyFrom(data);
            // The finally clears the flag even if filling a control throws; a flag left raised
            // would stop every later preview.
            _changedByCode = true;
            try
            {
                _cboxHasGrid.Checked = _data.HasGrid;
                _cboxVertical.Checked = _data.ShowVerticalLines;
                _cboxHorizontal.Checked = _data.ShowHorizontalLines;
                _vSpacing.Value = Clamp(_vSpacing, _data.VerticalLineSpacing);
                _hSpacing.Value = Clamp(_hSpacing, _data.HorizontalLineSpacing);
                _cboxLock.Checked = _data.LockSpacing;
                _cboxBorder.Checked = _data.HasBorder;
                _thickness.Value = Clamp(_thickness, _data.LineSettings.Thickness);
                _btnColor.BackColor = SimpleColor.ToDotNetColor(_data.LineSettings.Color);
                // The boxed enum value is matched by Equals against the boxed items in the list. A
                // value not in the list leaves the selection as it was.
                _cboxAlign.SelectedItem = _data.Align;
                _cboxZOrder.SelectedItem = _data.ZOrder;
            }
            finally
            {
                _changedByCode = false;
            }
        }

        public void GetData(ImageGridOverlay data)
        {
            CollectData();
            data.CopyFrom(_data);
        }

        /// <summary>
        /// With the lock checked, the horizontal spacing is taken from the vertical box whatever
        /// the horizontal box shows. For example, vertical 20 and horizontal 35 with the lock on
        /// store 20 for both. With no selection, Align and ZOrder keep their previous values.
        /// </summary>
        private void CollectData()
        {
            _data.HasGrid = _cboxHasGrid.Checked;
            _data.ShowVerticalLines = _cboxVertical.Checked;
            _data.ShowHorizontalLines = _cboxHorizontal.Checked;
            _data.LockSpacing = _cboxLock.Checked;
            _data.VerticalLineSpacing = (double)_vSpacing.Value;
            _data.HorizontalLineSpacing = _cboxLock.Checked ? (double)_vSpacing.Value : (double)_hSpacing.Value;
            _data.HasBorder = _cboxBorder.Checked;
            _data.LineSettings.Thickness = (double)_thickness.Value;
            _data.LineSettings.Color = SimpleColor.FromDotNetColor(_btnColor.BackColor);
            if (_cboxAlign.SelectedItem != null)
            {
                _data.Align = (GridOverlayAlignType)_cboxAlign.SelectedItem;
            }
            if (_cboxZOrder.SelectedItem != null)
            {
                _data.ZOrder = (GridOverlayZOrder)_cboxZOrder.SelectedItem;
            }
        }

        private void OnVerticalSpacingChanged(object sender, EventArgs e)
        {
            // Not mirrored while SetData runs, so the horizontal value SetData loads stays. The
            // flag makes the horizontal box's own ValueChanged return early, so only one preview
            // follows.
            if (!_changedByCode && _cboxLock.Checked)
            {
                _changedByCode = true;
                _hSpacing.Value = _vSpacing.Value;
                _changedByCode = false;
            }
            OnDataChanged(sender, e);
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }
            // Errors while collecting or previewing are shown instead of escaping the event
            // handler.
            try
            {
                CollectData();
                _previewer.UpdateWithGridOverlay(_data);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnColorClick(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = _btnColor.BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The button's BackColor is where the line colour is kept; CollectData reads
                    // it back from there.
                    _btnColor.BackColor = dlg.Color;
                    OnDataChanged(sender, e);
                }
            }
        }
    }
}
