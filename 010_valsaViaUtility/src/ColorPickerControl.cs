/*
 * Combines three colour grids (theme, standard and recent) in one UserControl and reports the
 * colour the user hovers over or picks. Each grid's TransientColorChanged and ColorChanged events
 * go to two handlers. These keep _currentColor (the last click, or the value set from outside)
 * apart from _transientColor (what the pointer is over now), and re-raise the events as
 * TransientDataChanged and DataChanged. Only one grid shows a hover mark at a time:
 * _panelSelectedColor remembers the grid that reported last, and its mark is cleared when another
 * grid reports. SetColors supplies the palettes and recent colours, then ArrangeLayout sizes the
 * control to the sections that are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ColorPickerControl : UserControl
    {
        const int COLOR_PANEL_NUM = 3;
        const int BASIC_PALETTE_WIDTH = 176;
        const int DEFAULT_THEME_PANEL_HEIGHT = 84;

        public delegate DialogResult ColorPaletteSelectedHandler(ref Color color);

        public event EventHandler DataChanged;
        public event EventHandler TransientDataChanged;

        ThemeColorPanel _crPanelTheme;
        StandardColorPanel _crPanelStandard;
        CustomColorPanel _crPanelCustom;

        Color _currentColor;
        Color _transientColor;

        /// <summary>
        /// The grid that last reported a hover change, or null before any has. Used to clear that
        /// grid's mark when the pointer moves to another grid.
        /// </summary>
        ColorPanel _panelSelectedColor;
        /// <summary>
        /// Fixed order: theme, standard, custom. SetInitialColor and ContainColor search in this
        /// order.
        /// </summary>
        ColorPanel[] _colorPanels;

        private IContainer components;
        private Panel _panelThemeColors;
        private Panel _panelTheme;
        private Panel _panelThemeTitle;
        private Label labelThemeCr;
        private Panel _panelStandardColors;
        private Panel _panelStandard;
        private Panel _panelStandardTitle;
        private Label labelStandardCr;
        private Panel _panelRecentColors;
        private Panel _panelCustom;
        private Panel _panelRecentTitle;
        private Label labelRecentCr;

        private ColorPalettes _systemColorPalettes;

        /// <summary>
        /// InitializeComponent must run first, because the grids wrap panels it creates. Both
        /// colours start as Black.
        /// </summary>
        public ColorPickerControl()
        {
            InitializeComponent();
            _currentColor = Color.Black;
            _transientColor = _currentColor;

            _crPanelTheme = new ThemeColorPanel(_panelTheme, BASIC_PALETTE_WIDTH, DEFAULT_THEME_PANEL_HEIGHT);
            _crPanelStandard = new StandardColorPanel(_panelStandard);
            _crPanelCustom = new CustomColorPanel(_panelCustom);

            _colorPanels = new ColorPanel[COLOR_PANEL_NUM];
            _colorPanels[0] = _crPanelTheme;
            _colorPanels[1] = _crPanelStandard;
            _colorPanels[2] = _crPanelCustom;

            for (int i = 0; i < COLOR_PANEL_NUM; i++)
            {
                _colorPanels[i].TransientColorChanged += OnTransientColorChanged;
                _colorPanels[i].ColorChanged += OnSelectedColorChanged;
            }
        }

        #region event-handlers
        /// <summary>
        /// When the pointer moves from one grid to another, the old grid's hover index is cleared
        /// and that grid is redrawn, so its mark disappears before the new grid is remembered. If
        /// the new grid reports -1, the transient colour falls back to the current colour.
        /// </summary>
        private void OnTransientColorChanged(object sender, EventArgs e)
        {
            ColorPanel panelCurrent = (ColorPanel)sender;
            if (panelCurrent == null) return;

            try
            {
                if (_panelSelectedColor == panelCurrent)
                {
                    _panelSelectedColor.Redraw();
                }
                else
                {
                    if (_panelSelectedColor != null)
                    {
                        _panelSelectedColor.ClearSelectedColor();
                        _panelSelectedColor.Redraw();
                    }
                    panelCurrent.Redraw();
                    _panelSelectedColor = panelCurrent;
                }
                UpdateTransientColorFromPanel(panelCurrent);
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// A click makes the clicked cell's colour current, resets the transient colour to it, then
        /// raises DataChanged.
        /// </summary>
        private void OnSelectedColorChanged(object sender, EventArgs e)
        {
            ColorPanel panelCurrent = (ColorPanel)sender;
            if (panelCurrent == null) return;

            try
            {
                UpdateCurrentColorFromPanel(panelCurrent);
                _transientColor = _currentColor;
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region application-layer properties
        public Color CurrentColor
        {
            get { return _currentColor; }
            // Sets both colours without raising an event, so TransientColor matches until the
            // pointer next moves over a grid.
            set
            {
                _currentColor = value;
                _transientColor = value;
            }
        }

        public Color TransientColor { get { return _transientColor; } }

        /// <summary>
        /// Falls back to STANDARD when no palettes were set or they have no default palette.
        /// </summary>
        ColorPaletteType CurrentPaletteType
        {
            get
            {
                MyColorPalette palette = _systemColorPalettes == null ? null : _systemColorPalettes.DefaultPalette;
                return (palette == null) ? ColorPaletteType.STANDARD : palette.PaletteType;
            }
        }

        bool IsStandardColorPanelVisible
        {
            get { return CurrentPaletteType == ColorPaletteType.STANDARD; }
        }
        #endregion

        #region application-layer methods
        /// <summary>
        /// Clears every grid's mark first, then marks the colour only in the first grid that holds
        /// it. This way at most one grid shows an initial mark, even when several contain the
        /// colour. The standard grid is searched even while its section is hidden.
        /// </summary>
        public void SetInitialColor(Color initialColor)
        {
            for (int i = 0; i < COLOR_PANEL_NUM; i++)
            {
                _colorPanels[i].ClearInitialColor();
            }

            for (int i = 0; i < COLOR_PANEL_NUM; i++)
            {
                if (_colorPanels[i].SetInitialColor(initialColor))
                {
                    break;
                }
            }
        }

        public bool ContainColor(Color cr)
        {
            for (int i = 0; i < COLOR_PANEL_NUM; i++)
            {
                if (_colorPanels[i].ContainColor(cr))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The theme grid must update its layout before its preferred width and height are read.
        /// Hidden sections add no height, so the total is the theme section's top offset, plus its
        /// title and grid, plus whichever other sections are visible.
        /// </summary>
        public void ArrangeLayout()
        {
            _crPanelTheme.UpdateLayout();
            this.Width = _crPanelTheme.PreferredWidth;

            bool bShowStandardColors = IsStandardColorPanelVisible;
            // The recent section is shown only when there is at least one recent colour; the same
            // value feeds the height sum below.
            bool bShowRecentColors = _panelRecentColors.Visible = _crPanelCustom.ColorNumbers > 0;
            _panelStandardColors.Visible = bShowStandardColors;

            int marginTop = _panelThemeColors.Top;

            int nHeightStandard = bShowStandardColors ? _panelStandardColors.Height : 0;
            int nHeightRecent = bShowRecentColors ? _panelRecentColors.Height : 0;
            int nHeightTheme = _panelThemeTitle.Height + _crPanelTheme.PreferredHeight;
            this.Height = marginTop + nHeightTheme + nHeightStandard + nHeightRecent;
        }

        /// <summary>
        /// The size ArrangeLayout gave. The menu that hosts the picker lays it out at its preferred
        /// size (under Mono), and the docked panels alone would leave out the theme area, which
        /// fills the rest.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return this.Size;
        }

        /// <summary>
        /// ArrangeLayout runs last because the recent section's visibility depends on the colour
        /// count just set.
        /// </summary>
        public void SetColors(ColorPalettes systemColorPalettes, List<Color> recentColors)
        {
            _systemColorPalettes = systemColorPalettes;
            _crPanelTheme.ColorPalettes = systemColorPalettes;
            _crPanelCustom.SetRecentColors(recentColors);
            ArrangeLayout();
        }

        /// <summary>
        /// Reads the pointer's screen position once and converts it into each grid panel's own
        /// coordinates. The first grid with a cell under the pointer wins, in the order theme,
        /// standard, custom. Returns false with Black when none has one.
        /// </summary>
        public bool GetColorAtMousePosition(out Color cr)
        {
            // Convert the current screen position of the mouse to client position
            Point posScreen = MousePosition;

            Point posClient = _panelTheme.PointToClient(posScreen);
            if (_crPanelTheme.GetColorAtMousePosition(posClient.X, posClient.Y, out cr))
            {
                return true;
            }

            posClient = _panelStandard.PointToClient(posScreen);
            if (_crPanelStandard.GetColorAtMousePosition(posClient.X, posClient.Y, out cr))
            {
                return true;
            }

            posClient = _panelCustom.PointToClient(posScreen);
            if (_crPanelCustom.GetColorAtMousePosition(posClient.X, posClient.Y, out cr))
            {
                return true;
            }

            cr = Color.Black;
            return false;
        }
        #endregion

        #region misc private methods
        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// With no hovered cell, the transient colour reverts to the current colour.
        /// </summary>
        private void UpdateTransientColorFromPanel(ColorPanel panelColor)
        {
            Color cr;
            if (panelColor.HasSelectedColor)
            {
                cr = panelColor.SelectedColor;
            }
            else
            {
                cr = _currentColor;
            }
            _transientColor = cr;
        }

        /// <summary>
        /// Leaves the current colour unchanged when the grid has no selection.
        /// </summary>
        private void UpdateCurrentColorFromPanel(ColorPanel panelColor)
        {
            Color cr;
            if (panelColor.HasSelectedColor)
            {
                cr = panelColor.SelectedColor;
            }
            else
            {
                cr = _currentColor;
            }
            _currentColor = cr;
        }
        #endregion

        #region Designer methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. It builds three sections, each an outer panel holding a title
        /// bar with a label and the panel a grid draws into. Positions, sizes and text come from
        /// the resource file through ApplyResources.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerControl));
            this._panelThemeColors = new System.Windows.Forms.Panel();
            this._panelTheme = new System.Windows.Forms.Panel();
            this._panelThemeTitle = new System.Windows.Forms.Panel();
            this.labelThemeCr = new System.Windows.Forms.Label();
            this._panelStandardColors = new System.Windows.Forms.Panel();
            this._panelStandard = new System.Windows.Forms.Panel();
            this._panelStandardTitle = new System.Windows.Forms.Panel();
            this.labelStandardCr = new System.Windows.Forms.Label();
            this._panelRecentColors = new System.Windows.Forms.Panel();
            this._panelCustom = new System.Windows.Forms.Panel();
            this._panelRecentTitle = new System.Windows.Forms.Panel();
            this.labelRecentCr = new System.Windows.Forms.Label();
            this._panelThemeColors.SuspendLayout();
            this._panelThemeTitle.SuspendLayout();
            this._panelStandardColors.SuspendLayout();
            this._panelStandardTitle.SuspendLayout();
            this._panelRecentColors.SuspendLayout();
            this._panelRecentTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelThemeColors
            // 
            this._panelThemeColors.Controls.Add(this._panelTheme);
            this._panelThemeColors.Controls.Add(this._panelThemeTitle);
            resources.ApplyResources(this._panelThemeColors, "_panelThemeColors");
            this._panelThemeColors.Name = "_panelThemeColors";
            // 
            // _panelTheme
            // 
            this._panelTheme.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this._panelTheme, "_panelTheme");
            this._panelTheme.Name = "_panelTheme";
            // 
            // _panelThemeTitle
            // 
            this._panelThemeTitle.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this._panelThemeTitle.Controls.Add(this.labelThemeCr);
            resources.ApplyResources(this._panelThemeTitle, "_panelThemeTitle");
            this._panelThemeTitle.Name = "_panelThemeTitle";
            // 
            // labelThemeCr
            // 
            resources.ApplyResources(this.labelThemeCr, "labelThemeCr");
            this.labelThemeCr.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelThemeCr.Name = "labelThemeCr";
            // 
            // _panelStandardColors
            // 
            this._panelStandardColors.Controls.Add(this._panelStandard);
            this._panelStandardColors.Controls.Add(this._panelStandardTitle);
            resources.ApplyResources(this._panelStandardColors, "_panelStandardColors");
            this._panelStandardColors.Name = "_panelStandardColors";
            // 
            // _panelStandard
            // 
            this._panelStandard.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this._panelStandard, "_panelStandard");
            this._panelStandard.Name = "_panelStandard";
            // 
            // _panelStandardTitle
            // 
            this._panelStandardTitle.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this._panelStandardTitle.Controls.Add(this.labelStandardCr);
            resources.ApplyResources(this._panelStandardTitle, "_panelStandardTitle");
            this._panelStandardTitle.Name = "_panelStandardTitle";
            // 
            // labelStandardCr
            // 
            resources.ApplyResources(this.labelStandardCr, "labelStandardCr");
            this.labelStandardCr.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelStandardCr.Name = "labelStandardCr";
            // 
            // _panelRecentColors
            // 
            this._panelRecentColors.Controls.Add(this._panelCustom);
            this._panelRecentColors.Controls.Add(this._panelRecentTitle);
            resources.ApplyResources(this._panelRecentColors, "_panelRecentColors");
            this._panelRecentColors.Name = "_panelRecentColors";
            // 
            // _panelCustom
            // 
            this._panelCustom.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            resources.ApplyResources(this._panelCustom, "_panelCustom");
            this._panelCustom.Name = "_panelCustom";
            // 
            // _panelRecentTitle
            // 
            this._panelRecentTitle.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            this._panelRecentTitle.Controls.Add(this.labelRecentCr);
            resources.ApplyResources(this._panelRecentTitle, "_panelRecentTitle");
            this._panelRecentTitle.Name = "_panelRecentTitle";
            // 
            // labelRecentCr
            // 
            resources.ApplyResources(this.labelRecentCr, "labelRecentCr");
            this.labelRecentCr.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            this.labelRecentCr.Name = "labelRecentCr";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelThemeColors);
            this.Controls.Add(this._panelStandardColors);
            this.Controls.Add(this._panelRecentColors);
            this.Name = "ColorPickerControl";
            this._panelThemeColors.ResumeLayout(false);
            this._panelThemeTitle.ResumeLayout(false);
            this._panelStandardColors.ResumeLayout(false);
            this._panelStandardTitle.ResumeLayout(false);
            this._panelRecentColors.ResumeLayout(false);
            this._panelRecentTitle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
