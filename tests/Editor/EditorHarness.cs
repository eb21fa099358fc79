using System.Collections.Generic;
using System.Drawing;

using valsaVia.Editor;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Tests.Editor
{
    /// <summary>
    /// The edit controller as the tests open it: a 400 x 300 image in the view (PicBoxControl),
    /// a document, the test's toolbox, and no grid, guides or shape dialogs.
    /// </summary>
    internal static class EditorHarness
    {
        /// <summary>
        /// Toolbox of the test: PushDefaultButton selects Edit and tells the editor, as the main
        /// window's toolbox and DomainController do.
        /// </summary>
        internal class Toolbox : IToolBoxManager
        {
            /// <summary>
            /// The editor learns of a tool change only through this event, which OpenEditor hooks
            /// up.
            /// </summary>
            public event SelectedButtonChangedEventHandler SelectedButtonChanged;

            public ImageActionType CurrentAction { get; set; }
            public bool Enabled { get { return true; } }
            public IExtendedButtonsProvider ExtendedButtonsManager { set { } }
            public Color ToolboxBackColor { get; set; }

            public void Select(ImageActionType action)
            {
                CurrentAction = action;
                // There is no handler before OpenEditor has run, so Select only sets
                // CurrentAction.
                if (SelectedButtonChanged != null)
                {
                    SelectedButtonChanged(this, new SelectedButtonChangedEventArgs(action));
                }
            }

            /// <summary>
            /// This goes through Select, so the editor is told of Edit too. The asserts that expect
            /// Edit after a finished shape rely on this.
            /// </summary>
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
        internal class NoGridGuides : IPositioningController
        {
            public void Draw(Graphics g) { }
            /// <summary>
            /// The references are left untouched, so a position is never snapped.
            /// </summary>
            public void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage) { }
            public void GetSuggestedHorizontalPosition(ref float xImage) { }
            public void GetSuggestedVerticalPosition(ref float yImage) { }
            public void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta) { }
            /// <summary>
            /// No guide line is ever hit, so a press always goes to the shapes.
            /// </summary>
            public bool HitTestGuideLines(float xImage, float yImage, out LineOrientation lineOrientation)
            {
                lineOrientation = default(LineOrientation);
                return false;
            }
            /// <summary>
            /// No boundary is ever hit either.
            /// </summary>
            public bool HitTestBoundary(float xImage, float yImage, out EightWayDirection direction)
            {
                direction = default(EightWayDirection);
                return false;
            }
            /// <summary>
            /// A grid spacing of 0 stands for no grid.
            /// </summary>
            public int GridSpacing { get { return 0; } }
            public double HorizontalGuideLinePosition { get; set; }
            public double VerticalGuideLinePosition { get; set; }
            public RectangleF Boundary { get; set; }
        }

        /// <summary>
        /// Each configuration call returns false without showing a dialog.
        /// </summary>
        internal class NoShapeDialogs : IConfigShapeProperties
        {
            public IShapeProvider ShapeProvider { get; set; }
            /// <summary>
            /// The answer is always false.
            /// </summary>
            public bool ConfigLeaderLine(IDataSettings data) { return false; }
            public bool ConfigScaleBar(IDataSettings data) { return false; }
            public bool ConfigAngularDimension(IDataSettings data, IAngularDimensionProvider provider) { return false; }
            public bool ConfigHighlighter(IDataSettings data, IHighlighterProvider provider) { return false; }
        }

        internal static EditController OpenEditor(PicBoxControl picBox, valsaVia.Document.Document doc, Toolbox toolbox)
        {
            picBox.Init();
            picBox.Size = new Size(400, 300);
            // 400 x 300 in the 400 x 300 view: zoom 1, so view and image points are the same
            picBox.SetImage(new Bitmap(400, 300), null, null);

            var settings = new EditorFacadeSettings(new DrawingSettings(null, null, null), new EditSettings(),
                new ShapeAsPictureSettings(), null, new NumberStampSettings(), new LetterStampSettings(),
                new UnitSettings(), new GeneralSettings());
            var editor = new EditController(picBox, toolbox, doc, null, null, settings, new NoGridGuides(), new NoShapeDialogs());
            // Without this handler, toolbox.Select would change CurrentAction but not the editor's
            // current action.
            toolbox.SelectedButtonChanged += (s, e) => editor.CurrentActionChanged(e.Data);
            return editor;
        }

        internal static valsaVia.Document.Document NewDocument()
        {
            // Each document gets its own new stamp settings, so no test sees another test's stamp
            // values.
            return new valsaVia.Document.Document(new NumberStampSettings(), new LetterStampSettings());
        }
    }
}
