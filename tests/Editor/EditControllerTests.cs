using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using valsaVia.Editor;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;

namespace valsaVia.Tests.Editor
{
    /// <summary>
    /// Drives the edit controller the way the main window does: a document, the image view
    /// (PicBoxControl) and the toolbox, with the mouse pressed, moved and released on the view.
    /// </summary>
    public class EditControllerTests
    {
        /// <summary>
        /// Toolbox of the test: PushDefaultButton selects Edit and tells the editor, as the main
        /// window's toolbox and DomainController do.
        /// </summary>
        private class Toolbox : IToolBoxManager
        {
            public event SelectedButtonChangedEventHandler SelectedButtonChanged;

            public ImageActionType CurrentAction { get; set; }
            public bool Enabled { get { return true; } }
            public IExtendedButtonsProvider ExtendedButtonsManager { set { } }
            public Color ToolboxBackColor { get; set; }

            public void Select(ImageActionType action)
            {
                CurrentAction = action;
                if (SelectedButtonChanged != null)
                {
                    SelectedButtonChanged(this, new SelectedButtonChangedEventArgs(action));
                }
            }

            public void PushDefaultButton() { Select(ImageActionType.Edit); }
            public void UpdateButtons() { }
            public void InitButtons() { }
            public List<ButtonCategoryAction> GetDefaultActions() { return new List<ButtonCategoryAction>(); }
            public void UpdateWithDefaultActions(List<ButtonCategoryAction> vActions) { }
            public void UpdateExtendedButtons() { }
            public void SetStatus(bool hasImage, IShape selectedShape) { }
        }

        /// <summary>
        /// No grid and no guide lines: positions stay where the mouse put them.
        /// </summary>
        private class NoGridGuides : IPositioningController
        {
            public void Draw(Graphics g) { }
            public void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage) { }
            public void GetSuggestedHorizontalPosition(ref float xImage) { }
            public void GetSuggestedVerticalPosition(ref float yImage) { }
            public void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta) { }
            public bool HitTestGuideLines(float xImage, float yImage, out LineOrientation lineOrientation)
            {
                lineOrientation = default(LineOrientation);
                return false;
            }
            public bool HitTestBoundary(float xImage, float yImage, out EightWayDirection direction)
            {
                direction = default(EightWayDirection);
                return false;
            }
            public int GridSpacing { get { return 0; } }
            public double HorizontalGuideLinePosition { get; set; }
            public double VerticalGuideLinePosition { get; set; }
            public RectangleF Boundary { get; set; }
        }

        private class NoShapeDialogs : IConfigShapeProperties
        {
            public IShapeProvider ShapeProvider { get; set; }
            public bool ConfigLeaderLine(IDataSettings data) { return false; }
            public bool ConfigScaleBar(IDataSettings data) { return false; }
            public bool ConfigAngularDimension(IDataSettings data, IAngularDimensionProvider provider) { return false; }
            public bool ConfigHighlighter(IDataSettings data, IHighlighterProvider provider) { return false; }
        }

        private static void Mouse(PicBoxControl picBox, string what, MouseButtons button, int x, int y)
        {
            // the view's inner image control raises the mouse events that PicBoxControl hands on
            Control imageControl = picBox.Controls[0].Controls[0];
            Assert.IsType<ImageControl>(imageControl);
            MethodInfo raise = typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic);
            raise.Invoke(imageControl, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private static void Drag(PicBoxControl picBox, int x0, int y0, int x1, int y1)
        {
            Mouse(picBox, "MouseMove", MouseButtons.None, x0, y0);
            Mouse(picBox, "MouseDown", MouseButtons.Left, x0, y0);
            Mouse(picBox, "MouseMove", MouseButtons.Left, (x0 + x1) / 2, (y0 + y1) / 2);
            Mouse(picBox, "MouseMove", MouseButtons.Left, x1, y1);
            Mouse(picBox, "MouseUp", MouseButtons.Left, x1, y1);
        }

        private static EditController OpenEditor(PicBoxControl picBox, valsaVia.Document.Document doc, Toolbox toolbox)
        {
            picBox.Init();
            picBox.Size = new Size(400, 300);
            // 400 x 300 in the 400 x 300 view: zoom 1, so view and image points are the same
            picBox.SetImage(new Bitmap(400, 300), null, null);

            var settings = new EditorFacadeSettings(new DrawingSettings(null, null, null), new EditSettings(),
                new ShapeAsPictureSettings(), null, new NumberStampSettings(), new LetterStampSettings(),
                new UnitSettings(), new GeneralSettings());
            var editor = new EditController(picBox, toolbox, doc, null, null, settings, new NoGridGuides(), new NoShapeDialogs());
            toolbox.SelectedButtonChanged += (s, e) => editor.CurrentActionChanged(e.Data);
            return editor;
        }

        private static valsaVia.Document.Document NewDocument()
        {
            return new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());
        }

        [Fact]
        public void ToolboxStarAndRightArrowToolsDrawTheirShapes()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                OpenEditor(picBox, doc, toolbox);

                var tools = new Dictionary<ImageActionType, Type> {
                    { ImageActionType.Star8, typeof(ShapeStar8Polygon) }, { ImageActionType.Star64, typeof(ShapeStar64Polygon) },
                    { ImageActionType.BlockArrowRight, typeof(ShapeBlockArrow) }, { ImageActionType.ArrowCalloutRight, typeof(ShapeArrowCallout) } };
                foreach (var tool in tools)
                {
                    toolbox.Select(tool.Key);
                    Drag(picBox, 50, 40, 150, 120);
                    IShape shape = doc.ActiveLayerShapes[doc.ActiveLayerShapeCount - 1];
                    Assert.IsType(tool.Value, shape);
                    // the toolbox's right arrows point right
                    if (shape is ShapeBlockArrow)
                    {
                        Assert.Equal(valsaVia.Interface.ArrowDirection.Right, ((ShapeBlockArrow)shape).Direction);
                    }
                }
                Assert.Equal(tools.Count, doc.ActiveLayerShapeCount);
            }
        }

        [Fact]
        public void DrawRectangleThenMoveItUndoAndRedo()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                EditController editor = OpenEditor(picBox, doc, toolbox);

                toolbox.Select(ImageActionType.Rectangle);
                Drag(picBox, 50, 40, 150, 120);

                Assert.Equal(1, doc.ActiveLayerShapeCount);
                IShape rect = doc.ActiveLayerShapes[0];
                Assert.IsType<ShapeRectangle>(rect);
                Assert.Equal(new RectangleF(50, 40, 100, 80), rect.BodyBox);
                // a finished shape puts the toolbox back to Edit
                Assert.Equal(ImageActionType.Edit, toolbox.CurrentAction);

                // drag the rectangle by its inside 30 to the right and 20 down
                Drag(picBox, 100, 80, 130, 100);
                Assert.Equal(new RectangleF(80, 60, 100, 80), doc.ActiveLayerShapes[0].BodyBox);

                editor.Undo();
                Assert.Equal(new RectangleF(50, 40, 100, 80), doc.ActiveLayerShapes[0].BodyBox);
                editor.Undo();
                Assert.Equal(0, doc.ActiveLayerShapeCount);

                editor.Redo();
                Assert.Equal(1, doc.ActiveLayerShapeCount);
                editor.Redo();
                Assert.Equal(new RectangleF(80, 60, 100, 80), doc.ActiveLayerShapes[0].BodyBox);
            }
        }

        [Fact]
        public void OrderCommandsMoveTheSelectedShapeInTheDrawingOrder()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                EditController editor = OpenEditor(picBox, doc, toolbox);

                // three overlapping rectangles; the one drawn last lies on top (the highest index)
                foreach (int x in new[] { 20, 60, 100 })
                {
                    toolbox.Select(ImageActionType.Rectangle);
                    Drag(picBox, x, 40, x + 100, 140);
                }
                Assert.Equal(3, doc.ActiveLayerShapeCount);
                IShape first = doc.ActiveLayerShapes[0];

                // select the first one where no other covers it
                Mouse(picBox, "MouseDown", MouseButtons.Left, 30, 90);
                Mouse(picBox, "MouseUp", MouseButtons.Left, 30, 90);

                editor.MoveShapesForward();
                Assert.Equal(1, doc.GetShapeIndex(first));
                editor.MoveShapesToFont();
                Assert.Equal(2, doc.GetShapeIndex(first));
                editor.MoveShapesBackward();
                Assert.Equal(1, doc.GetShapeIndex(first));
                editor.MoveShapesToBack();
                Assert.Equal(0, doc.GetShapeIndex(first));

                editor.Undo();
                Assert.Equal(1, doc.GetShapeIndex(first));
            }
        }
    }
}
