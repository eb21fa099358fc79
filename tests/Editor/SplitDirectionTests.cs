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
    public class SplitDirectionTests
    {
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
                if (SelectedButtonChanged != null) SelectedButtonChanged(this, new SelectedButtonChangedEventArgs(action));
            }
            public void PushDefaultButton() { Select(ImageActionType.Edit); }
            public void UpdateButtons() { }
            public void InitButtons() { }
            public List<ButtonCategoryAction> GetDefaultActions() { return new List<ButtonCategoryAction>(); }
            public void UpdateWithDefaultActions(List<ButtonCategoryAction> vActions) { }
            public void UpdateExtendedButtons() { }
            public void SetStatus(bool hasImage, IShape selectedShape) { }
        }

        private class NoGridGuides : IPositioningController
        {
            public void Draw(Graphics g) { }
            public void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage) { }
            public void GetSuggestedHorizontalPosition(ref float xImage) { }
            public void GetSuggestedVerticalPosition(ref float yImage) { }
            public void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta) { }
            public bool HitTestGuideLines(float xImage, float yImage, out LineOrientation o) { o = default(LineOrientation); return false; }
            public bool HitTestBoundary(float xImage, float yImage, out EightWayDirection d) { d = default(EightWayDirection); return false; }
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
            MethodInfo raise = typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic);
            raise.Invoke(picBox.Controls[0].Controls[0], new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        private static void Click(PicBoxControl picBox, int x, int y)
        {
            Mouse(picBox, "MouseMove", MouseButtons.None, x, y);
            Mouse(picBox, "MouseDown", MouseButtons.Left, x, y);
            Mouse(picBox, "MouseUp", MouseButtons.Left, x, y);
        }

        [Fact]
        public void HorizontalSplitCutsAtTheTwoClickedHeights()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                picBox.Init();
                picBox.Size = new Size(400, 300);
                picBox.SetImage(new Bitmap(400, 300), null, null);
                var doc = new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());
                var toolbox = new Toolbox();
                var settings = new EditorFacadeSettings(new DrawingSettings(null, null, null), new EditSettings(),
                    new ShapeAsPictureSettings(), null, new NumberStampSettings(), new LetterStampSettings(),
                    new UnitSettings(), new GeneralSettings());
                var editor = new EditController(picBox, toolbox, doc, null, null, settings, new NoGridGuides(), new NoShapeDialogs());
                toolbox.SelectedButtonChanged += (s, e) => editor.CurrentActionChanged(e.Data);

                // a rectangle (50, 40) 100 x 80, selected, split horizontally at y = 60 and y = 100
                toolbox.Select(ImageActionType.Rectangle);
                Mouse(picBox, "MouseMove", MouseButtons.None, 50, 40);
                Mouse(picBox, "MouseDown", MouseButtons.Left, 50, 40);
                Mouse(picBox, "MouseMove", MouseButtons.Left, 150, 120);
                Mouse(picBox, "MouseUp", MouseButtons.Left, 150, 120);
                Click(picBox, 100, 80);
                Assert.True(editor.HorizontalSplitCurrentShape(new JaggedLineData()));
                Click(picBox, 100, 60);
                Click(picBox, 100, 100);

                // the middle band is gone: a top piece and a bottom piece, each the full width
                Assert.Equal(2, doc.ActiveLayerShapeCount);
                Assert.Equal(new RectangleF(50, 40, 100, 20), doc.ActiveLayerShapes[0].BodyBox);
                Assert.Equal(new RectangleF(50, 100, 100, 20), doc.ActiveLayerShapes[1].BodyBox);
            }
        }
    }
}
