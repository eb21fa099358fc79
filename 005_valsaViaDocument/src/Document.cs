using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Document
{
    /// <summary>
    /// The document of one picture: the shapes drawn over the image in layers, the watermarks, the
    /// image display settings and metadata, the length scale, the grid overlay, the export settings,
    /// the stamp counters and the snapshots. Shapes are kept per layer in draw order (index 0 is
    /// drawn first); new shapes go to the active layer, on top of the others.
    /// Enumerating the document yields every shape in draw order.
    /// </summary>
    public class Document : IPicDocument
    {
        #region Fields

        /// <summary>
        /// Name of the layer that a new or cleared document holds.
        /// </summary>
        public const string DefaultLayerName = "Layer1";

        /// <summary>
        /// File version that a new document is written with.
        /// </summary>
        public const string CurrentVersion = "1.0";

        private List<Layer> _layers;
        private Layer _activeLayer;

        private string _version;
        private WatermarkInfoGroup _watermarks;
        private IImageDisplaySettings _imageSettings;
        private ImageBasicMetaData _basicMetaData;
        private ExportImageSettings _exportImageSettings;
        private ImageLengthScaleInfo _scaleInfo;
        private ImageGridOverlay _gridOverlay;
        private DocSnapshots _snapshots;

        private NumberStampSettings _numberStampSettings;
        private LetterStampSettings _letterStampSettings;
        private NumberStampCounter _nextNumberStampValue;
        private char _nextLetterStampValue;

        private Rectangle _imageCopyRegion;
        private IPicBox _picBox;
        private Func<bool> _shapesVisible;
        private WatermarkDrawer _watermarkDrawer;

        #endregion

        #region Constructor

        /// <summary>
        /// The stamp settings give the values the stamp counters start from; shapesVisible tells
        /// whether the shapes are shown (null: always shown).
        /// </summary>
        public Document(NumberStampSettings numberStampSettings, LetterStampSettings letterStampSettings,
            Func<bool> shapesVisible = null)
        {
            _numberStampSettings = numberStampSettings;
            _letterStampSettings = letterStampSettings;
            _shapesVisible = shapesVisible;

            _layers = new List<Layer>();
            _watermarks = new WatermarkInfoGroup();
            _imageSettings = new ImageDisplaySettings();
            _basicMetaData = new ImageBasicMetaData();
            _exportImageSettings = new ExportImageSettings();
            _scaleInfo = new ImageLengthScaleInfo();
            _gridOverlay = new ImageGridOverlay();
            _snapshots = new DocSnapshots();
            _nextNumberStampValue = new NumberStampCounter();
            _watermarkDrawer = new WatermarkDrawer();

            Clear();
        }

        #endregion

        #region Layers

        /// <summary>
        /// Setting the layers replaces them all; the layer of the active layer's name stays
        /// active, else the first one. An empty list leaves one empty default layer.
        /// </summary>
        public List<Layer> Layers
        {
            get { return _layers; }
            set
            {
                string activeName = _activeLayer == null ? DefaultLayerName : _activeLayer.Name;
                _layers = value ?? new List<Layer>();
                if (_layers.Count <= 0)
                {
                    _layers.Add(new Layer(DefaultLayerName));
                }
                _activeLayer = FindLayer(activeName) ?? _layers[0];
                AssignPictureBoxToShapes();
            }
        }

        public Layer ActiveLayer
        {
            get { return _activeLayer; }
        }

        /// <summary>
        /// Makes the layer of the name the one that new shapes go to; a name that no layer has
        /// adds a new layer of that name on top of the others.
        /// </summary>
        public void SetActiveLayer(string layerName)
        {
            Layer layer = FindLayer(layerName);
            if (layer == null)
            {
                layer = new Layer(layerName);
                _layers.Add(layer);
            }
            _activeLayer = layer;
        }

        public DocSnapshots Snapshots
        {
            get { return _snapshots; }
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the grid overlay, the shapes of the visible layers from bottom to top and the
        /// watermarks. Hidden shapes are drawn only when force is set.
        /// </summary>
        public void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter, bool force = false)
        {
            DrawContent(g, imageSpaceConverter, force, false);
        }

        /// <summary>
        /// Same as Draw, but the active layer is drawn last, over every other layer.
        /// </summary>
        public void DrawWithActiveLayerTopMost(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawContent(g, imageSpaceConverter, false, true);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, bool force, bool activeLayerTopMost)
        {
            if (g == null || imageSpaceConverter == null)
            {
                return;
            }

            bool drawShapes = force || ShapesVisible;
            if (_gridOverlay.HasGrid && _gridOverlay.ZOrder == GridOverlayZOrder.UnderneathShapes)
            {
                DrawGridOverlay(g, imageSpaceConverter);
            }

            if (drawShapes)
            {
                foreach (Layer layer in _layers)
                {
                    if (layer.Visible && !(activeLayerTopMost && layer == _activeLayer))
                    {
                        layer.Draw(g, imageSpaceConverter);
                    }
                }
                if (activeLayerTopMost && _activeLayer != null)
                {
                    _activeLayer.Draw(g, imageSpaceConverter);
                }
            }

            if (_gridOverlay.HasGrid && _gridOverlay.ZOrder != GridOverlayZOrder.UnderneathShapes)
            {
                DrawGridOverlay(g, imageSpaceConverter);
            }

            if (HasWatermark)
            {
                _watermarkDrawer.DrawWatermark(_watermarks, g, imageSpaceConverter);
            }
        }

        /// <summary>
        /// Draws the grid lines over the canvas at the grid spacing, laid out from the corner (or
        /// the centre) that the alignment names, and the border around the canvas.
        /// </summary>
        private void DrawGridOverlay(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            Size size = WatermarkDrawer.GetCanvasSize(imageSpaceConverter);
            if (size.Width <= 0 || size.Height <= 0)
            {
                return;
            }

            using (Pen pen = DrawHelper.CreatePen(_gridOverlay.LineSettings, imageSpaceConverter))
            {
                if (_gridOverlay.ShowVerticalLines)
                {
                    foreach (double x in CalcGridLinePositions(size.Width, _gridOverlay.VerticalLineSpacing, IsGridAlignedToFarSide(true), IsGridAlignedToCenter()))
                    {
                        DrawCanvasLine(g, imageSpaceConverter, pen, x, 0, x, size.Height);
                    }
                }
                if (_gridOverlay.ShowHorizontalLines)
                {
                    foreach (double y in CalcGridLinePositions(size.Height, _gridOverlay.HorizontalLineSpacing, IsGridAlignedToFarSide(false), IsGridAlignedToCenter()))
                    {
                        DrawCanvasLine(g, imageSpaceConverter, pen, 0, y, size.Width, y);
                    }
                }
                if (_gridOverlay.HasBorder)
                {
                    float x0, y0, x1, y1;
                    imageSpaceConverter.CanvasToView(0, 0, out x0, out y0);
                    imageSpaceConverter.CanvasToView(size.Width, size.Height, out x1, out y1);
                    // Inset by half the pen's width, so that all four sides lie on the canvas; GDI+ draws a pen under 1 px as 1 px.
                    float penWidth = Math.Max(pen.Width, 1);
                    float inset = penWidth / 2;
                    g.DrawRectangle(pen, Math.Min(x0, x1) + inset, Math.Min(y0, y1) + inset, Math.Abs(x1 - x0) - penWidth, Math.Abs(y1 - y0) - penWidth);
                }
            }
        }

        private bool IsGridAlignedToFarSide(bool vertical)
        {
            switch (_gridOverlay.Align)
            {
                case GridOverlayAlignType.RightTop:
                    return vertical;
                case GridOverlayAlignType.RightBottom:
                    return true;
                case GridOverlayAlignType.LeftBottom:
                    return !vertical;
                default:
                    return false;
            }
        }

        private bool IsGridAlignedToCenter()
        {
            return _gridOverlay.Align == GridOverlayAlignType.Center || _gridOverlay.Align == GridOverlayAlignType.CenterOnCrossing;
        }

        /// <summary>
        /// Positions of the inner grid lines along a length. Lines run at the spacing from the near
        /// edge, from the far edge, or from the centre: with CenterOnCrossing a line crosses the
        /// centre, with Center the centre falls between two lines.
        /// </summary>
        private List<double> CalcGridLinePositions(double length, double spacing, bool fromFarSide, bool fromCenter)
        {
            List<double> positions = new List<double>();
            if (spacing <= 0 || length <= 0)
            {
                return positions;
            }

            double start;
            if (fromCenter)
            {
                double center = length / 2.0;
                if (_gridOverlay.Align == GridOverlayAlignType.Center)
                {
                    center -= spacing / 2.0;
                }
                start = center - Math.Floor(center / spacing) * spacing;
            }
            else if (fromFarSide)
            {
                start = length - Math.Floor(length / spacing) * spacing;
            }
            else
            {
                start = spacing;
            }

            for (double pos = start; pos < length; pos += spacing)
            {
                if (pos > 0)
                {
                    positions.Add(pos);
                }
            }
            return positions;
        }

        private static void DrawCanvasLine(Graphics g, IImageSpaceConverter imageSpaceConverter, Pen pen,
            double xCanvas0, double yCanvas0, double xCanvas1, double yCanvas1)
        {
            float x0, y0, x1, y1;
            imageSpaceConverter.CanvasToView((float)xCanvas0, (float)yCanvas0, out x0, out y0);
            imageSpaceConverter.CanvasToView((float)xCanvas1, (float)yCanvas1, out x1, out y1);
            g.DrawLine(pen, x0, y0, x1, y1);
        }

        #endregion

        #region Shapes

        /// <summary>
        /// Adds the shape on top of the active layer. False when the shape is null or already in
        /// the document.
        /// </summary>
        public bool AddShape(IShape shape)
        {
            if (shape == null || FindLayerOfShape(shape) != null)
            {
                return false;
            }
            AssignPictureBox(shape);
            return _activeLayer.AddShape(shape);
        }

        /// <summary>
        /// Inserts the shape at the draw position of the active layer.
        /// </summary>
        public bool AddShapeAt(IShape shape, int index)
        {
            if (shape == null || FindLayerOfShape(shape) != null)
            {
                return false;
            }
            AssignPictureBox(shape);
            return _activeLayer.AddShapeAt(shape, index);
        }

        public void AddShapes(List<IShape> shapes)
        {
            if (shapes == null)
            {
                return;
            }
            foreach (IShape shape in shapes)
            {
                AddShape(shape);
            }
        }

        public bool DeleteShape(IShape shape)
        {
            Layer layer = FindLayerOfShape(shape);
            return layer != null && layer.DeleteShape(shape);
        }

        public bool DeleteShapesByType(int shapeType)
        {
            bool deleted = false;
            foreach (IShape shape in GetShapesByType(shapeType))
            {
                deleted |= DeleteShape(shape);
            }
            return deleted;
        }

        /// <summary>
        /// The draw position of the shape in its layer, or -1.
        /// </summary>
        public int GetShapeIndex(IShape shape)
        {
            Layer layer = FindLayerOfShape(shape);
            return layer == null ? -1 : layer.FindShape(shape);
        }

        public bool SetShapeIndex(IShape shape, int index)
        {
            Layer layer = FindLayerOfShape(shape);
            return layer != null && layer.SetShapeIndex(shape, index);
        }

        /// <summary>
        /// Moves the shape over every other shape of its layer.
        /// </summary>
        public bool BringShape2Front(IShape shape)
        {
            Layer layer = FindLayerOfShape(shape);
            return layer != null && layer.SetShapeIndex(shape, layer.ShapesCount - 1);
        }

        /// <summary>
        /// Moves the shape under every other shape of its layer.
        /// </summary>
        public bool SendShape2Back(IShape shape)
        {
            Layer layer = FindLayerOfShape(shape);
            return layer != null && layer.SetShapeIndex(shape, 0);
        }

        public IShape GetShapeByIndex(int index)
        {
            return _activeLayer.GetShape(index);
        }

        public List<IShape> GetShapesByType(int shapeType)
        {
            List<IShape> shapes = new List<IShape>();
            foreach (IShape shape in this)
            {
                if ((int)shape.Type == shapeType)
                {
                    shapes.Add(shape);
                }
            }
            return shapes;
        }

        public bool HasShapeType(int shapeType)
        {
            foreach (IShape shape in this)
            {
                if ((int)shape.Type == shapeType)
                {
                    return true;
                }
            }
            return false;
        }

        public void UpdateFilterResourceForShapes()
        {
            foreach (IShape shape in this)
            {
                shape.UpdateFilterResource();
            }
        }

        /// <summary>
        /// The active layer's shapes in draw order, bottom first.
        /// </summary>
        public List<IShape> GetActiveLayerShapesInNormalOrder()
        {
            return _activeLayer.Shapes;
        }

        public int ActiveLayerShapeCount
        {
            get { return _activeLayer.ShapesCount; }
        }

        public List<IShape> ActiveLayerShapes
        {
            get { return _activeLayer.Shapes; }
        }

        public void SetActiveLayerLockedShapes(List<IShape> shapes)
        {
            _activeLayer.SetLockedShapes(shapes);
        }

        public List<IShape> GetActiveLayerLockedShapes()
        {
            return _activeLayer.GetLockedShapes();
        }

        /// <summary>
        /// The union of the extents of all shapes; an empty rectangle when there are none.
        /// </summary>
        public RectangleF ShapesExtent
        {
            get { return UtilShape.CalcShapesExtents(new List<IShape>(this)); }
        }

        public bool ShapesVisible
        {
            get { return _shapesVisible == null || _shapesVisible(); }
        }

        public void SetPictureBox(IPicBox picBox)
        {
            _picBox = picBox;
            AssignPictureBoxToShapes();
        }

        /// <summary>
        /// Every shape of every layer, layers and shapes in draw order.
        /// </summary>
        public IEnumerator<IShape> GetEnumerator()
        {
            foreach (Layer layer in _layers.ToArray())
            {
                foreach (IShape shape in layer.Shapes)
                {
                    yield return shape;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Clear

        /// <summary>
        /// Returns the document to the state of a new one: one empty layer, no watermarks, no
        /// snapshots, no scale, no grid, no copy region, no export file name, default image settings and metadata, and
        /// stamp counters back at their start values.
        /// </summary>
        public void Clear()
        {
            ClearLayers();
            RemoveWatermark();
            _version = CurrentVersion;
            _imageSettings.Init();
            _basicMetaData.Clear();
            _scaleInfo.Reset();
            _gridOverlay.Reset();
            _snapshots.Clear();
            _imageCopyRegion = Rectangle.Empty;
            _exportImageSettings.Clear();
            ResetStampCounters();
        }

        public void RemoveWatermark()
        {
            _watermarks.Clear();
            _watermarks.IsValid = false;
        }

        /// <summary>
        /// Removes every layer and its shapes, leaving one empty default layer active.
        /// </summary>
        public void ClearLayers()
        {
            _layers = new List<Layer>();
            _activeLayer = new Layer(DefaultLayerName);
            _layers.Add(_activeLayer);
        }

        #endregion

        #region Watermarks

        public WatermarkInfoGroup Watermarks
        {
            get { return _watermarks; }
        }

        /// <summary>
        /// True when the document holds watermarks that are to be applied.
        /// </summary>
        public bool HasWatermark
        {
            get { return _watermarks.IsValid && _watermarks.Count > 0; }
            set { _watermarks.IsValid = value; }
        }

        public void SetWatermarks(WatermarkInfoGroup watermarks)
        {
            if (watermarks == null)
            {
                RemoveWatermark();
                return;
            }
            _watermarks.CopyFrom(watermarks);
        }

        /// <summary>
        /// Takes the watermarks as read from a file: they apply when there is at least one.
        /// </summary>
        public void AssignWatermarks(List<WatermarkInfo> watermarks)
        {
            _watermarks.SetWatermarks(watermarks ?? new List<WatermarkInfo>());
            _watermarks.IsValid = _watermarks.Count > 0;
        }

        public void SetWatermark(WatermarkInfoGroup watermark, IWatermarkTextSubstituter textSubstituter)
        {
            SetWatermarks(watermark);
            if (textSubstituter != null && watermark != null)
            {
                textSubstituter.ProcessTextVariables(_watermarks);
            }
        }

        #endregion

        #region Image settings and metadata

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public IImageDisplaySettings ImageSettings
        {
            get { return _imageSettings; }
            set { _imageSettings = value; }
        }

        public ImageBasicMetaData BasicMetaData
        {
            get { return _basicMetaData; }
            set { _basicMetaData = value; }
        }

        public ExifImageOrientation ImageOrientation
        {
            get { return _basicMetaData == null ? ExifImageOrientation.Unknown : _basicMetaData.ImageExifOrientation; }
        }

        public bool HasGPSData
        {
            get { return _basicMetaData != null && _basicMetaData.HasGPSData; }
        }

        public ExportImageSettings ExportImageSettings
        {
            get { return _exportImageSettings; }
            set { _exportImageSettings = value; }
        }

        public void InitWithExportImageSettings(CommonExportImageSettings defaultExportImageSettings)
        {
            _exportImageSettings.UpdateExportImageSettings(defaultExportImageSettings);
        }

        public ImageLengthScaleInfo ScaleInfo
        {
            get { return _scaleInfo; }
        }

        public bool HasDefinedScale
        {
            get { return _scaleInfo.Enabled; }
        }

        public void UpdateWithScaleInfo(ImageLengthScaleInfo data)
        {
            _scaleInfo.CopyFrom(data);
        }

        public ImageGridOverlay GridOverlay
        {
            get { return _gridOverlay; }
        }

        public void UpdateWithGridOverlay(ImageGridOverlay data)
        {
            _gridOverlay.CopyFrom(data);
        }

        public bool HasImageCopyRegionDefined
        {
            get { return _imageCopyRegion.Width > 0 && _imageCopyRegion.Height > 0; }
        }

        public Rectangle ImageCopyRegion
        {
            get { return _imageCopyRegion; }
        }

        public void UpdateImageCopyRegion(Rectangle region)
        {
            _imageCopyRegion = region;
        }

        #endregion

        #region Stamps

        public NumberStampCounter NextNumberStampValue
        {
            get { return _nextNumberStampValue; }
            set { _nextNumberStampValue.CopyFrom(value); }
        }

        public string NextNumberStampStringValue
        {
            get { return _nextNumberStampValue.ConvertToString(GetSecondLevelNumberSettings()); }
        }

        public char NextLetterStampValue
        {
            get { return _nextLetterStampValue; }
            set { _nextLetterStampValue = value; }
        }

        public void IncreaseNextNumberStampValue()
        {
            _nextNumberStampValue.AdvanceNumber(GetSecondLevelNumberSettings());
        }

        public void FastIncreaseNextNumberStampValue()
        {
            _nextNumberStampValue.FastAdvanceNumber(GetSecondLevelNumberSettings());
        }

        /// <summary>
        /// Moves to the next letter; past the last letter of the stamp settings it starts again at
        /// the first.
        /// </summary>
        public void IncreaseNextLetterStampValue()
        {
            char startChar = _letterStampSettings == null ? LetterStampSettings.DefaultStartChar : _letterStampSettings.StartChar;
            char endChar = _letterStampSettings == null ? LetterStampSettings.DefaultEndChar : _letterStampSettings.EndChar;
            if (_nextLetterStampValue >= endChar)
            {
                _nextLetterStampValue = startChar;
            }
            else
            {
                _nextLetterStampValue++;
            }
        }

        private SecondLevelNumberSettings GetSecondLevelNumberSettings()
        {
            return _numberStampSettings == null ? null : _numberStampSettings.SecondLevelNumberSettings;
        }

        private void ResetStampCounters()
        {
            if (_numberStampSettings == null)
            {
                _nextNumberStampValue.Reset();
            }
            else
            {
                _nextNumberStampValue.SetData(_numberStampSettings.StartNumber, _numberStampSettings.SecondLevelNumberSettings.StartNumber);
            }
            _nextLetterStampValue = _letterStampSettings == null ? LetterStampSettings.DefaultStartChar : _letterStampSettings.StartChar;
        }

        #endregion

        #region Helpers

        private Layer FindLayer(string name)
        {
            foreach (Layer layer in _layers)
            {
                if (string.Equals(layer.Name, name, StringComparison.Ordinal))
                {
                    return layer;
                }
            }
            return null;
        }

        private Layer FindLayerOfShape(IShape shape)
        {
            if (shape == null)
            {
                return null;
            }
            foreach (Layer layer in _layers)
            {
                if (layer.FindShape(shape) >= 0)
                {
                    return layer;
                }
            }
            return null;
        }

        private void AssignPictureBox(IShape shape)
        {
            if (_picBox != null && shape != null)
            {
                shape.PicBox = _picBox;
            }
        }

        private void AssignPictureBoxToShapes()
        {
            if (_picBox == null)
            {
                return;
            }
            foreach (IShape shape in this)
            {
                shape.PicBox = _picBox;
            }
        }

        #endregion
    }
}
