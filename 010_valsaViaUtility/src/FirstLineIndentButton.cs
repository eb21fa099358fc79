/*
 * A ribbon drop-down button edits a first-line indent through a small panel holding a spin box and
 * a check box. It keeps two copies of the value. The committed copy is set by SetData and read by
 * GetData. The transient copy follows the controls while the drop-down is open and is read by
 * GetTransientData. Opening copies the committed value into the transient one and loads the
 * controls without a preview; closing compares the two and commits the transient value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Drop-down button for the first line indent of text: the drop-down holds the indent value
    /// and whether the first paragraph is indented too. Edits in the open drop-down raise
    /// TransientDataChanged (a preview); closing it raises DataChanged when the value differs from
    /// the committed one, else DataUnchanged.
    /// </summary>
    public class FirstLineIndentButton : RibbonMenuButton
    {
        /// <summary>
        /// Upper bound of the spin box; committed values outside 0..MaxIndent are clamped only when
        /// shown, not in the stored data.
        /// </summary>
        private const int MaxIndent = 1000;

        /// <summary>
        /// Committed value; only SetData or closing the drop-down changes it.
        /// </summary>
        private FirstLineIndent _dataCurrent;
        /// <summary>
        /// Working value shown in the drop-down; SetData and every opening reset it from the
        /// committed value.
        /// </summary>
        private FirstLineIndent _dataTransient;

        private ContextMenuStrip _menu;
        private ToolStripControlHost _host;
        private Panel _panel;
        private Label _lblIndent;
        private NumericUpDown _spinIndent;
        private CheckBox _chkIncludeFirstParagraph;

        // set while the controls are filled from code, so no preview is raised
        private bool _changeByCode;

        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;

        public FirstLineIndentButton() : base()
        {
            _dataCurrent = new FirstLineIndent();
            _dataTransient = new FirstLineIndent();

            // The content must exist before the menu, because the host wraps _panel and takes its
            // size.
            CreateContent();

            _menu = new ContextMenuStrip();
            // With AutoSize off, the menu is sized by hand to the 200 x 64 panel plus the padding
            // on each side.
            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;
            _menu.Padding = new Padding(Constants.DefaultPadding);
            _host = new ToolStripControlHost(_panel);
            _host.AutoSize = false;
            _host.Size = _panel.Size;
            _menu.Items.Add(_host);
            _menu.Width = _host.Width + _menu.Padding.Left + _menu.Padding.Right;
            _menu.Height = _host.Height + _menu.Padding.Top + _menu.Padding.Bottom;

            DropDownControl = _menu;
        }

        public void SetData(FirstLineIndent data)
        {
            // Both copies are set, so GetTransientData also returns the new value before the next
            // opening.
            _dataCurrent.CopyFrom(data);
            _dataTransient.CopyFrom(data);
        }

        public void GetData(FirstLineIndent data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataCurrent);
            }
        }

        public void GetTransientData(FirstLineIndent data)
        {
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }

        private void CreateContent()
        {
            _panel = new Panel();
            _panel.Size = new Size(200, 64);
            _panel.BackColor = SystemColors.Window;

            _lblIndent = new Label();
            _lblIndent.AutoSize = false;
            _lblIndent.Location = new Point(4, 8);
            _lblIndent.Size = new Size(110, 20);
            _lblIndent.TextAlign = ContentAlignment.MiddleLeft;
            _lblIndent.Text = Properties.Resources.FirstLineIndentButton_Indent;

            _spinIndent = new NumericUpDown();
            _spinIndent.Location = new Point(118, 8);
            _spinIndent.Size = new Size(76, 20);
            _spinIndent.Minimum = 0;
            _spinIndent.Maximum = MaxIndent;
            _spinIndent.ValueChanged += new EventHandler(OnContentChanged);

            _chkIncludeFirstParagraph = new CheckBox();
            _chkIncludeFirstParagraph.Location = new Point(4, 36);
            _chkIncludeFirstParagraph.Size = new Size(190, 22);
            _chkIncludeFirstParagraph.Text = Properties.Resources.FirstLineIndentButton_IncludeFirstParagraph;
            _chkIncludeFirstParagraph.CheckedChanged += new EventHandler(OnContentChanged);

            _panel.Controls.Add(_lblIndent);
            _panel.Controls.Add(_spinIndent);
            _panel.Controls.Add(_chkIncludeFirstParagraph);
        }

        /// <summary>
        /// The drop-down starts from the committed value each time it opens.
        /// </summary>
        protected override void OnDropDownControlOpening(object sender, CancelEventArgs e)
        {
            try
            {
                _dataTransient.CopyFrom(_dataCurrent);

                _changeByCode = true;
                // The value is clamped to the spin range, because assigning a Value outside
                // Minimum..Maximum throws. For example, an indent of 1500 shows as 1000 and -2
                // shows as 0.
                _spinIndent.Value = (decimal)Math.Min(MaxIndent, Math.Max(0.0, _dataCurrent.Indent));
                _chkIncludeFirstParagraph.Checked = _dataCurrent.IncludeFirstParagraph;
                _changeByCode = false;
            }
            catch (Exception ex)
            {
                // The flag is reset here as well, so a failed load cannot leave later user edits
                // ignored.
                _changeByCode = false;
                LogHelper.ShowError(ex);
            }
        }

        protected override void OnDropDownControlClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                // Base handling runs first; the comparison then uses the transient value left by
                // the last edit.
                base.OnDropDownControlClosed(sender, e);

                // The fields are compared one by one, so an indent that was changed and then
                // changed back counts as unchanged.
                bool changed = _dataTransient.Indent != _dataCurrent.Indent ||
                               _dataTransient.IncludeFirstParagraph != _dataCurrent.IncludeFirstParagraph;
                // The value is committed before the event fires, so handlers that call GetData see
                // the new value.
                _dataCurrent.CopyFrom(_dataTransient);

                if (changed)
                {
                    FireEvent(DataChanged);
                }
                else
                {
                    FireEvent(DataUnchanged);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnContentChanged(object sender, EventArgs e)
        {
            try
            {
                if (_changeByCode)
                {
                    return;
                }
                // Both values are read again from the controls, so an event from either control
                // updates the whole transient value.
                _dataTransient.Indent = (double)_spinIndent.Value;
                _dataTransient.IncludeFirstParagraph = _chkIncludeFirstParagraph.Checked;
                // Raised on every spin step or check toggle while open, so handlers may run many
                // times before the drop-down closes.
                FireEvent(TransientDataChanged);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FireEvent(EventHandler handler)
        {
            if (handler != null)
            {
                // Each event gets a new, empty EventArgs; a null handler means nobody subscribed.
                handler(this, new EventArgs());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The menu and panel are disposed and set to null, so a second Dispose(true) skips
                // them.
                if (_menu != null)
                {
                    _menu.Dispose();
                    _menu = null;
                }
                if (_panel != null)
                {
                    _panel.Dispose();
                    _panel = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
