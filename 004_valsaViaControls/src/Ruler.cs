/*
 * A Windows Forms UserControl that paints a horizontal and a vertical ruler by delegating to a
 * Controller built on its own RulerConfiguration. The public properties read and write that
 * configuration directly. Because the Controller and both ruler strips hold the same instance, the
 * next paint picks up the new values. Callers supply the picture box through Init, then ranges,
 * display unit and current position, all forwarded to the Controller. Among those calls only
 * SetRulerCurrentValues requests a repaint, while resizing repaints through ResizeRedraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Base class for user ruler
    /// </summary>
    public class Ruler : UserControl
    {
        private RulerConfiguration _configuration;
        private Controller _controller;
        private IContainer components;

        /// <summary>
        /// Ctor
        /// </summary>
        public Ruler()
        {
            // InitializeComponent hooks Paint and turns on double buffering before InitMembers
            // builds the configuration and controller.
            InitializeComponent();
            InitMembers();
            // redraw when resize
            ResizeRedraw = true;
        }

        private void InitMembers()
        {
            // The same configuration object is handed to the Controller, which shares it with both
            // ruler strips.
            _configuration = new RulerConfiguration();
            _controller = new Controller(_configuration);             
        }

        #region Public Properties

        /// <summary>
        /// Get/Set VerticalRulerWidth
        /// </summary>
        public int VerticalRulerWidth
        {
            get { return _configuration.VerticalRulerWidth; }
            // The Controller reads this as RulerLeftPadding, so changing it moves the horizontal
            // ruler's left edge; no repaint is requested here.
            set { _configuration.VerticalRulerWidth = value; }
        }

        /// <summary>
        /// Get/Set HorizontalRulerHeight
        /// </summary>
        public int HorinzontalRulerHeight
        {
            get { return _configuration.HorizontalRulerHeight; }
            // The Controller reads this as RulerTopPadding, which sets the top strip's height and
            // the vertical ruler's start.
            set { _configuration.HorizontalRulerHeight = value; }
        }

        /// <summary>
        /// Ruler foreground color
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color RulerForeColor
        {
            get { return _configuration.RulerForeColor; }
            set { _configuration.RulerForeColor = value; }
        }

        /// <summary>
        /// Ruler background color
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color RulerBackColor
        {
            get { return _configuration.RulerBackColor; }
            set { _configuration.RulerBackColor = value; }
        }

        /// <summary>
        /// Highlight Color
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color HighLightColor
        {
            get { return _configuration.HighLightColor; }
            set { _configuration.HighLightColor = value; }
        }

        /// <summary>
        /// indicate if sessions have data source
        /// current position, curret page's width and height...
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool HasDataSource
        {
            // Setting this switches the rulers between the picture box mapping and their own
            // linear scale.
            set { _controller.HasDataSource = value; }
            get { return _controller.HasDataSource; }
        }
        #endregion

        #region Private event handler

        private void Ruler_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Painting is skipped until the window handle exists.
                if (!IsHandleCreated)
                {
                    return;
                }

                // draw size
                Size sz = new Size(Width, Height);
                // draw
                _controller.DrawRuler(e.Graphics, sz, Font);
            }
            catch (Exception ex)
            {
                // Any exception while drawing is logged and swallowed, so a ruler failure does not
                // propagate out of the paint handler.
                LogHelper.LogError(ex);
            }
        }
        #endregion

        /// <summary>
        ///  init data
        /// </summary>
        /// <param name="picBox"></param>
        public void Init(IPicBox picBox)
        {
            // Must run before rulers draw with a data source or a non-pixel unit, since the
            // Controller then reads the picture box.
            _controller.Init(picBox);
        }

        /// <summary>
        /// Set vertical value's range for vertical ruler
        /// </summary>
        /// <param name="valueFrom"></param>
        /// <param name="valueTo"></param>
        public void SetRangeForVerticalRuler(double valueFrom, double valueTo)
        {
            _controller.SetRangeForVerticalRuler(valueFrom, valueTo);
        }

        /// <summary>
        /// Set horizontal value's range for horizontal ruler
        /// </summary>
        /// <param name="valueFrom"></param>
        /// <param name="valueTo"></param>
        public void SetRangeForHorizontalRuler(double valueFrom, double valueTo)
        {
            _controller.SetRangeForHorizontalRuler(valueFrom, valueTo);
        }

        /// <summary>
        /// Set current position
        /// </summary>
        /// <param name="valueHRuler"></param>
        /// <param name="valueVRuler"></param>
        public void SetRulerCurrentValues(double valueHRuler, double valueVRuler)
        {
            _controller.SetCurrentValueForRulers(valueHRuler, valueVRuler);
            // Invalidate schedules a repaint so the highlight moves to the new position.
            Invalidate();
        }

        public void SetDisplayUnit(DisplayUnit unit)
        {
            // Also switches the shared tic density between the default and high-density minimum
            // spacing.
            _controller.DisplayUnit = unit;
        }

        public void GetDisplayUnit(out DisplayUnit unit)
        {
            unit = _controller.DisplayUnit;
        }

        #region Dispose Method
        protected override void Dispose(bool disposing)
        {
            // The Controller is disposed inside the same branch as components.
            if (disposing && (components != null))
            {
                components.Dispose();
                _controller.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Ruler));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "Ruler";
            Paint += new PaintEventHandler(Ruler_Paint);
            ResumeLayout(false);
        }
    }
}
