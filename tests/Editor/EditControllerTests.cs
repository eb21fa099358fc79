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
using static valsaVia.Tests.Editor.EditorHarness;

namespace valsaVia.Tests.Editor
{
    /// <summary>
    /// Drives the edit controller the way the main window does: a document, the image view
    /// (PicBoxControl) and the toolbox, with the mouse pressed, moved and released on the view.
    /// </summary>
    public class EditControllerTests
    {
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

        [Theory]
        [InlineData(valsaVia.Interface.ArrowDirection.Left, 220, 210)]
        [InlineData(valsaVia.Interface.ArrowDirection.Right, 180, 190)]
        public void ArrowHead2ShoulderDragMovesTheBaseCurveWithTheHandle(valsaVia.Interface.ArrowDirection direction, int xHandle, int xTo)
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                EditController editor = OpenEditor(picBox, doc, toolbox);

                // a 200 x 100 arrow head; its shoulder handle sits 0.4 of the width in from the base side
                ShapeArrowHead2 arrow = new ShapeArrowHead2(direction);
                arrow.SetData(100, 100, 300, 200);
                doc.AddShape(arrow);
                toolbox.PushDefaultButton();
                editor.SelectAll();

                // the handle dragged 10 toward the tip puts the base curve 0.45 of the width in
                Drag(picBox, xHandle, 150, xTo, 150);
                Assert.Equal(0.45, arrow.BaseCurvePointPosition, 6);
            }
        }

        [Fact]
        public void JaggedRectangleIrregularSideHeightHandleDragSetsTheHeight()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                EditController editor = OpenEditor(picBox, doc, toolbox);

                // a 200 x 100 jagged rectangle whose top side is irregular, with automatic height
                ShapeJaggedRectangle jagged = new ShapeJaggedRectangle();
                jagged.SetData(new RectangleF(100, 100, 200, 100));
                JaggedRectData data = new JaggedRectData();
                data.TopSide.PatternType = JaggedEdgeType.IrregularLine1;
                jagged.SetData(data);
                doc.AddShape(jagged);
                toolbox.PushDefaultButton();
                editor.SelectAll();

                // the top side's height handle sits at its middle, just above it; dragged 20 above
                // the side it sets a height of its own, taller than those 20; the pattern keeps
                // its way up and its top, where the handle sits, is where the handle was let go
                Drag(picBox, 200, 94, 200, 80);
                IrregularLineSettings top = jagged.JaggedRectData.TopSide.IrregularLineData;
                Assert.False(top.AutoHeight);
                Assert.True(top.Height > 20);
                Assert.False(top.VerticalFlip);
                Assert.Equal(80, jagged.Extent.Top, 1);
            }
        }

        [Fact]
        public void UndoUnsetShadowRestoresShapesInsideANestedGroup()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                var doc = NewDocument();
                var toolbox = new Toolbox();
                EditController editor = OpenEditor(picBox, doc, toolbox);

                // a group holding a group of two rectangles and a third rectangle, all with shadow
                List<IShape> rects = new List<IShape>();
                foreach (int x in new[] { 20, 100, 250 })
                {
                    ShapeRectangle rect = new ShapeRectangle();
                    rect.SetData(new RectangleF(x, 40, 60, 60));
                    rect.StyleSettings.EffectSettings.ShadowSettings.UseShadow = true;
                    rects.Add(rect);
                }
                ShapeGroup inner = new ShapeGroup();
                inner.AddShape(rects[0]);
                inner.AddShape(rects[1]);
                ShapeGroup outer = new ShapeGroup();
                outer.AddShape(inner);
                outer.AddShape(rects[2]);
                doc.AddShape(outer);

                editor.SelectAll();
                editor.UnsetShadowForSelectedShapes();
                foreach (IShape rect in rects)
                {
                    Assert.False(rect.StyleSettings.EffectSettings.ShadowSettings.UseShadow);
                }

                editor.Undo();
                foreach (IShape rect in rects)
                {
                    Assert.True(rect.StyleSettings.EffectSettings.ShadowSettings.UseShadow);
                }
            }
        }
    }
}
