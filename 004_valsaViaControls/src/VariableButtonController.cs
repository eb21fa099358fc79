/*
 * Links a ribbon menu button to a text box: picking an entry from the button's drop-down pastes
 * that entry's placeholder token into the text box. The constructor stores the three controls and
 * sets up the menu, the tooltip and the enabled-state link once. After that the controller only
 * reacts to events. The button's Enabled value follows later changes to the text box's Enabled
 * value.
 */
using System;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Controls.Properties;

namespace valsaVia.Controls
{
    public class VariableButtonController
    {
        private TextBox _txtBox = null;
        private RibbonMenuButton _btn = null;
        private ToolTip _tooltip = null;

        public VariableButtonController(RibbonMenuButton btn, TextBox txtBox, ToolTip tooltip)
        {
            _btn = btn;
            _txtBox = txtBox;
            _tooltip = tooltip;

            InitMembers();
        }

        private void InitMembers()
        {
            // With no drop-down strip, no menu is built, but the tooltip and the enabled link are
            // still set up.
            ContextMenuStrip strip = _btn.DropDownControl;

            if (strip != null)
            {
                // The order of this array matters, because the Tag assignments below index it by
                // position.
                ToolStripMenuItem[] items = new ToolStripMenuItem[] { new ToolStripMenuItem(Resources.VariableButtonController_VariableImageName),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableImageSize),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableUserName),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableDomainName),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableMachineName),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableCurrentDate),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableCurrentTime),
																	  new ToolStripMenuItem(Resources.VariableButtonController_VariableCurrentDateTime) };

                // The caption shows the localized resource text, while the Tag holds the literal
                // token that gets pasted.
                items[0].Tag = "<%ImageName%>";
                items[1].Tag = "<%ImageSize%>";
                items[2].Tag = "<%UserName%>";
                items[3].Tag = "<%DomainName%>";
                items[4].Tag = "<%MachineName%>";
                items[5].Tag = "<%CurrentDate%>";
                items[6].Tag = "<%CurrentTime%>";
                items[7].Tag = "<%CurrentDateTime%>";

                foreach (ToolStripMenuItem item in items)
                {
                    item.Click += new EventHandler(OnMenuItemClick);
                }

                // Clearing first replaces whatever items the strip already held.
                strip.Items.Clear();
                strip.Items.AddRange(items);
            }

            if (_tooltip != null)
            {
                _tooltip.SetToolTip(_btn, Resources.VariableButtonController_Tooltip);
            }

            // Only later changes are mirrored; the button's current Enabled value is not synced
            // here. Both _btn and _txtBox must be non-null, since they are used without checks.
            _txtBox.EnabledChanged += new EventHandler(OnTextBox_EnabledChanged);
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem miTemp = sender as ToolStripMenuItem;
                if (_txtBox.Enabled && miTemp != null)
                {
                    // TextBoxBase.Paste(string) replaces the current selection or inserts at the
                    // caret. Clicks are ignored while the text box is disabled.
                    _txtBox.Paste(miTemp.Tag as string);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnTextBox_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                _btn.Enabled = _txtBox.Enabled;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
