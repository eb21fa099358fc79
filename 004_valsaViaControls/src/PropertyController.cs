/*
 * Connects three style panels (font, line and fill) to an edit controller, so that the edited
 * shape's style and the panels stay in step. When the edit controller reports a new current
 * object, the shape's style is cloned three times: the last committed values, the working values
 * and the preview values. The panels then raise three events: a commit, a preview change, and a
 * revert of the preview. Each event is handled only for the sending panel's section. Selection
 * changes arrive only after Init has been given an edit controller.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class PropertyController
    {
        /// <summary>
        /// Null until Init is called with a non-null edit controller; UpdateControlStatus and
        /// OnTransientDataChanged check for this.
        /// </summary>
        private IEditController _edtController;

        /// <summary>
        /// Holds the same three panels as the typed fields below, in the order font, line, fill; it
        /// is used for event subscription and for clearing disabled panels.
        /// </summary>
        private readonly List<SettingsControl> _vSettingsControl;
        private readonly FontSettingsControl _fntSettingsControl;
        private readonly LineSettingsControl _lineSettingsControl;
        private readonly FillSettingsControl _fillSettingsControl;
        /// <summary>
        /// Values as last committed to the edit controller; each commit reads its "before" settings
        /// from here and then catches this up to _currentData.
        /// </summary>
        private StyleSettings _originalData;
        /// <summary>
        /// Working copy the panels are filled from and committed into; null means no shape is
        /// selected, which makes OnDataChanged return early.
        /// </summary>
        private StyleSettings _currentData;
        /// <summary>
        /// Preview copy that receives live panel input; it also receives each commit, so the next
        /// preview starts from the committed values.
        /// </summary>
        private StyleSettings _transientData;

        public PropertyController(IFileService fileService, FontSettingsControl fntSettingsControl, LineSettingsControl lineSettingsControl, FillSettingsControl fillSettingsControl)
        {
            _vSettingsControl = new List<SettingsControl>();
            _vSettingsControl.Add(fntSettingsControl);
            _vSettingsControl.Add(lineSettingsControl);
            _vSettingsControl.Add(fillSettingsControl);

            // All three panels share the same three handlers, which tell the panels apart by
            // comparing the sender with the typed fields.
            foreach (SettingsControl settingsControl in _vSettingsControl)
            {
                settingsControl.DataChanged += OnDataChanged;
                settingsControl.TransientDataChanged += OnTransientDataChanged;
                settingsControl.DataUnchanged += OnDataUnchanged;
            }

            _fntSettingsControl = fntSettingsControl;
            _lineSettingsControl = lineSettingsControl;
            _fillSettingsControl = fillSettingsControl;

            // Only the fill panel is given the file service.
            _fillSettingsControl.Init(fileService);
        }

        public void Init(IEditController edtController)
        {
            _edtController = edtController;
            if (edtController != null)
            {
                edtController.CurrentEditObjectChanged += OnCurrentEditObjectChanged;
            }
        }

        /// <summary>
        /// Enables each panel only when the current shape supports its section of the style. Panels
        /// that end up disabled are cleared. Without an edit controller, a null shape is passed to
        /// the lookup.
        /// </summary>
        public void UpdateControlStatus()
        {
            IShape shape = null;
            if (_edtController != null)
            {
                shape = _edtController.CurrentShape;
            }

            ShapeSettingsType type = ShapeTypeInfo.GetSupportedSettings(shape);

            // A flag test of the form (type & X) == X is true only when every bit of X is set; for
            // example, Font | Fill enables the font and fill panels and disables the line panel.
            _fntSettingsControl.Enabled      = ((type & ShapeSettingsType.Font) == ShapeSettingsType.Font);
            _lineSettingsControl.Enabled     = ((type & ShapeSettingsType.Outline) == ShapeSettingsType.Outline);
            _fillSettingsControl.Enabled     = ((type & ShapeSettingsType.Fill) == ShapeSettingsType.Fill);

            // Clearing runs after all three Enabled flags are set, so a panel that was disabled
            // just now is emptied in this same call.
            foreach (SettingsControl settingsControl in _vSettingsControl)
            {
                if (!settingsControl.Enabled)
                {
                    settingsControl.Clear();
                }
            }
        }

        // Observer Pattern - Is called by Subject (Must be subscribed)
        public void OnCurrentEditObjectChanged(object sender, CurrentEditObjectChangedEventArgs e )
        {
            // Any exception is shown through LogHelper and not passed back to the code that raised
            // the event.
            try
            {
                IShape shape = e.CurrentObject;
                // A shape without StyleSettings is handled the same as no selection.
                if (shape != null && shape.StyleSettings != null)
                {
                    UpdatePropertiesForShape(shape);
                }
                else
                {
                    ClearProperties();
                }
            }
            catch( Exception ex )
            {
                LogHelper.ShowError( ex );
            }
        }

        // Observer Pattern - Is called by Subject (Must be subscribed)
        private void OnDataChanged(object sender, EventArgs e)
        {
            // With no selection there is no working copy to write into.
            if (_currentData == null)
            {
                return;
            }

            ShapeDataSettings newSettings = null;
            ShapeDataSettings currSettings = null;
            try
            {
                if (sender == _lineSettingsControl)
                {
                    // The panel's values go into both the working and the preview copy. The
                    // preview then matches what was committed.
                    _lineSettingsControl.GetData(_currentData.LineSettings);
                    _lineSettingsControl.GetData(_transientData.LineSettings);

                    // The before settings come from the last committed copy and the after settings
                    // come from the working copy. They are passed to the edit controller as (new,
                    // current).
                    currSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_originalData.LineSettings);
                    newSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_currentData.LineSettings);
                }
                else if (sender == _fillSettingsControl)
                {
                    _fillSettingsControl.GetData(_currentData.FillSettings);
                    _fillSettingsControl.GetData(_transientData.FillSettings);

                    currSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_originalData.FillSettings);
                    newSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_currentData.FillSettings);

                }
                else if (sender == _fntSettingsControl)
                {
                    _fntSettingsControl.GetData(_currentData.FontSettings);
                    _fntSettingsControl.GetData(_transientData.FontSettings);

                    currSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_originalData.FontSettings);
                    newSettings = ShapeDataSettingsHelper.CreateShapeDataSettings(_currentData.FontSettings);
                }

                // An unrecognized sender leaves newSettings null, so the edit controller is not
                // told, although the copy on the next line still runs.
                if (newSettings != null)
                {
                    _edtController.OnDataChanged(newSettings, currSettings);
                }

                // Bringing the committed copy up to date means the next commit's "before" equals
                // this commit's "after"; without it, every later commit would be compared with the
                // values loaded at selection time.
                _originalData.CopyFrom(_currentData);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError( ex );
            }
        }

        // Observer Pattern - Is called by Subject (Must be subscribed)
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            // The preview copy is null after ClearProperties, so previews made with nothing
            // selected are dropped here.
            if (_transientData == null)
            {
                return;
            }

            try
            {
                if (sender == _lineSettingsControl)
                {
                    // Only the sender's section of the preview copy is overwritten; the other
                    // sections keep their last committed values.
                    _lineSettingsControl.GetTransientData(_transientData.LineSettings);
                }
                else if (sender == _fillSettingsControl)
                {
                    _fillSettingsControl.GetTransientData(_transientData.FillSettings);
                }
                else if (sender == _fntSettingsControl)
                {
                    _fntSettingsControl.GetTransientData(_transientData.FontSettings);
                }

                // The settings are built from the same section that was just updated, because both
                // steps branch on the sender in the same way.
                ShapeDataSettings transientSettings = CreateShapeDataSettings(sender, _transientData);
                if (_edtController != null && transientSettings != null)
                {
                    _edtController.OnTransientDataChanged(transientSettings, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError( ex );
            }
        }
        // Observer Pattern - Is called by Subject (Must be subscribed)
        private void OnDataUnchanged(object sender, EventArgs e)
        {
            try
            {
                // _currentData is null here when nothing is selected; then there is nothing to
                // restore. Otherwise the preview of the sender's section goes back to the
                // committed values.
                ShapeDataSettings currentSettings = CreateShapeDataSettings(sender, _currentData);
                if (currentSettings != null)
                {
                    _edtController.OnTransientDataChanged(currentSettings, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError( ex );
            }
        }

        /// <summary>
        /// The section of data that belongs to the sending panel, as settings for the edit
        /// controller; null for no data or an unknown sender.
        /// </summary>
        private ShapeDataSettings CreateShapeDataSettings(object sender, StyleSettings data)
        {
            if (data == null)
                return null;
            if (sender == _lineSettingsControl)
                return ShapeDataSettingsHelper.CreateShapeDataSettings(data.LineSettings);
            if (sender == _fillSettingsControl)
                return ShapeDataSettingsHelper.CreateShapeDataSettings(data.FillSettings);
            if (sender == _fntSettingsControl)
                return ShapeDataSettingsHelper.CreateShapeDataSettings(data.FontSettings);
            return null;
        }

        /// <summary>
        /// Dropping the working and preview copies makes the commit and preview handlers return
        /// early until a new shape is selected; the committed copy is left as it was.
        /// </summary>
        private void ClearProperties()
        {
            _currentData = null;
            _transientData = null;
        }

        private void UpdatePropertiesForShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // The supported sections are read from the shape before the clones are made, so only
            // those panels are loaded.
            ShapeSettingsType supported = ShapeTypeInfo.GetSupportedSettings(shape);

            // Three separate clones keep the committed, working and preview roles in distinct
            // objects that start out equal.
            _originalData = (StyleSettings)shape.StyleSettings.Clone();
            _currentData = (StyleSettings)shape.StyleSettings.Clone();
            _transientData = (StyleSettings)shape.StyleSettings.Clone();
            // The panels are filled from the working copy, not from the shape's own StyleSettings.
            UpdatePropertiesForShape(supported, _currentData);
        }

        /// <summary>
        /// Loads each supported section into its panel and then calls StartInput on that panel. The
        /// order is fill, then outline, then font. If a section is null, UpdateData is skipped but
        /// StartInput is still called.
        /// </summary>
        private void UpdatePropertiesForShape(ShapeSettingsType properties, StyleSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            if ((properties & ShapeSettingsType.Fill) == ShapeSettingsType.Fill)
            {
                UpdateFillSettings(settings.FillSettings);
                _fillSettingsControl.StartInput();
            }
            if ((properties & ShapeSettingsType.Outline) == ShapeSettingsType.Outline)
            {
                UpdateOutlineSettings(settings.LineSettings);
                _lineSettingsControl.StartInput();
            }
            if ((properties & ShapeSettingsType.Font) == ShapeSettingsType.Font)
            {
                UpdateFontSettings(settings.FontSettings);
                _fntSettingsControl.StartInput();
            }
        }

        /// <summary>
        /// A null section leaves the panel showing its previous data.
        /// </summary>
        private void UpdateOutlineSettings(OutlineSettings settings)
        {
            if (settings != null)
            {
                _lineSettingsControl.UpdateData(settings);
            }
        }

        /// <summary>
        /// A null section leaves the panel showing its previous data.
        /// </summary>
        private void UpdateFillSettings(FillSettings settings)
        {
            if (settings != null)
            {
                _fillSettingsControl.UpdateData(settings);
            }
        }

        /// <summary>
        /// A null section leaves the panel showing its previous data.
        /// </summary>
        private void UpdateFontSettings(FontSettings settings)
        {
            if (settings != null)
            {
                _fntSettingsControl.UpdateData(settings);
            }
        }
    }
}
