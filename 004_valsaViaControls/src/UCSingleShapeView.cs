/*
 * Paints the current shape of an IShapeProvider given through Init, filling the control inside a
 * margin. Paint computes the area left after the margin, the four-argument DrawShape picks a zoom
 * and prefers an icon from the IShapeIconProvider when one is returned, and the five-argument
 * DrawShape renders the shape itself. With no provider or no current shape nothing is drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls;

public class UCSingleShapeView : UserControl
{
    private IShapeProvider _shapeProvider;

    private IShapeIconProvider _iconProvider;

    private Margin _margin;

    private IContainer components;

    private bool _autoZoom = true;

    public UCSingleShapeView()
    {
        InitializeComponent();
        // Repaints the whole control on each resize, since the zoom depends on the size.
        base.ResizeRedraw = true;
        _margin = new Margin(4f);
    }

    public void Init(IShapeProvider shapeProvider, IShapeIconProvider iconProvider)
    {
        _shapeProvider = shapeProvider;
        _iconProvider = iconProvider;
    }

    public Margin Margin
    {
        get { return _margin; }
        set { _margin = value; }
    }

    public bool AutoZoom
    {
        get { return _autoZoom; }
        set { _autoZoom = value; }
    }

    private void DrawShape(Graphics g, IShape shape, int width, int height, float zoomFactor)
    {
        if (shape == null)
        {
            return;
        }

        if (SpecialShapeHelper.IsSpecialShape(shape))
        {
            using IShape obj = SpecialShapeHelper.CreateDummyShape(shape);
            // Special shapes are drawn through a dummy shape from SpecialShapeHelper, which the
            // using statement disposes once drawn.
            UtilShape.DrawShapeWithZoomFactor(
                g,
                (int)_margin.Left,
                (int)_margin.Top,
                width,
                height,
                obj, zoomFactor);
        }
        else
        {
            UtilShape.DrawShapeWithZoomFactor(
                g,
                (int)_margin.Left,
                (int)_margin.Top,
                width,
                height,
                shape, zoomFactor);
        }
    }

    private void UCSingleShapeView_Paint(object sender, PaintEventArgs e)
    {
        try
        {
            Graphics graphics = e.Graphics;
            if (_shapeProvider == null || _shapeProvider.CurrentShape == null)
            {
                return;
            }

            using (new AutoRestoreGraphics(graphics, GraphicsQuality.High))
            {
                // At the designer size of 194x215 with 4 on every side, this gives a 186x207
                // drawing area.
                int width = (int)(Width - _margin.Left - _margin.Right);
                int height = (int)(Height - _margin.Top - _margin.Bottom);
                IShape currentShape = _shapeProvider.CurrentShape;

                DrawShape(graphics, currentShape, width, height);
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception);
        }
    }

    private Bitmap GetIconForShape(IShape shape)
    {
        Bitmap bitmap = null;
        // Without an icon provider this returns null and the shape itself is drawn.
        if (_iconProvider != null)
        {
            bitmap = _iconProvider.GetIconForShape(shape);
        }

        return bitmap;
    }

    private void DrawShape(Graphics g, IShape shape, int width, int height)
    {
        Bitmap iconForShape = null;
        if (shape == null)
        {
            return;
        }

        float zoomFactor = 1f;
        // Without AutoZoom the shape is drawn at zoom 1 whatever the control size.
        if (_autoZoom)
        {
            zoomFactor = UtilShape.DetermineZoomFactorForShape(width, height, shape, 1.0f);
        }

        iconForShape = GetIconForShape(shape);
        // An icon, when the provider returns one, replaces the shape, is centered in the whole
        // control rather than the margin area, and ignores the zoom.
        if (iconForShape != null)
        {
            UtilDrawing.DrawImageAtCenter(g, iconForShape, new Rectangle(0, 0, Width, Height));
        }
        else
        {
            DrawShape(g, shape, width, height, zoomFactor);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        DoubleBuffered = true;
        base.Name = "UCSingleShapeView";
        base.Size = new System.Drawing.Size(194, 215);
        base.Paint += new System.Windows.Forms.PaintEventHandler(UCSingleShapeView_Paint);
        ResumeLayout(false);
    }
}
