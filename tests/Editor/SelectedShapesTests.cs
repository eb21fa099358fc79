using System.Collections.Generic;

using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;
using static valsaVia.Tests.Editor.EditorHarness;

namespace valsaVia.Tests.Editor
{
    public class SelectedShapesTests
    {
        [Fact]
        public void SelectingFewerOfTheSelectedShapesNarrowsTheSelection()
        {
            var doc = NewDocument();
            IShape a = new ShapeRectangle(), b = new ShapeRectangle(), c = new ShapeRectangle();
            doc.AddShape(a);
            doc.AddShape(b);
            doc.AddShape(c);
            var selection = new SelectedShapes(doc);
            // The result of the first selection is not checked.
            selection.SetSelection(new List<IShape> { a, b, c });

            // Narrowing three selected shapes to one counts as a change and returns true.
            Assert.True(selection.SetSelection(new List<IShape> { b }));
            Assert.Equal(new List<IShape> { b }, selection.SelecedShapes);
        }

        [Fact]
        public void StoreOrderFollowsTheDocumentNotTheSelection()
        {
            var doc = NewDocument();
            IShape a = new ShapeRectangle(), b = new ShapeRectangle(), c = new ShapeRectangle();
            doc.AddShape(a);
            doc.AddShape(b);
            doc.AddShape(c);
            var selection = new SelectedShapes(doc);
            // The shapes are selected in the order c, a, b, but the store order is the order in
            // which they were added: a, b, c.
            selection.SetSelection(new List<IShape> { c, a, b });

            Assert.Equal(new List<IShape> { a, b, c }, selection.GetShapesListInStoreOrder());
        }
    }
}
