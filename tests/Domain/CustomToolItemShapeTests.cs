/*
 * Builds a red-filled rectangle shape and stores its serialized form as a toolbox item. It writes
 * the categories to a temporary XML file, reads them into a fresh collection, and builds the
 * button manager from that read-back copy. It then checks for one category carrying the item's
 * name and an icon whose centre is red. The round trip through the file shows that a shape item
 * survives a restart.
 */
using System;
using System.Drawing;
using System.IO;

using valsaVia.Controls;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Render;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// A shape added to the toolbox, as the add-to-toolbox command stores it, is kept in the file
    /// and shows as a toolbox button with an icon drawn from the shape.
    /// </summary>
    public class CustomToolItemShapeTests
    {
        [Fact]
        public void ShapeItemIsKeptWithAnIconDrawnFromItsShape()
        {
            ShapeRectangle shape = new ShapeRectangle();
            shape.SetData(new RectangleF(10, 10, 200, 200));
            shape.StyleSettings.FillSettings.FillType = FillType.Color;
            shape.StyleSettings.FillSettings.Color = SimpleColor.FromDotNetColor(Color.Red);

            CustomToolItemCategories added = new CustomToolItemCategories();
            // The shape travels only as the string from PersistHelper, so the icon later has to be
            // drawn from that text.
            added.CheckCategoryByName("MyTools").AddItem(new CustomToolItem("Red box", PersistHelper.PersistShapeToString(shape)));
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-tool-items-" + Guid.NewGuid().ToString("N") + ".xml");
            CustomToolItemCategories restarted = new CustomToolItemCategories();
            try
            {
                CustomToolItemPersister.SaveItemsToFile(file, added);
                CustomToolItemPersister.ReadItemsFromFile(file, restarted);
            }
            finally
            {
                // The file is removed even if saving or reading throws; the assertions then run on
                // the in-memory collection.
                File.Delete(file);
            }

            CustDrawItemManager manager = new CustDrawItemManager(restarted);
            manager.SetupButtonsResource();

            Assert.Equal(1, manager.CategoryCount);
            Guid idCategory = manager.GetButtonCategory(0).ID;
            Assert.Equal("Red box", manager.GetDisplayTextForCategory(idCategory));
            Bitmap icon = (Bitmap)manager.GetImageForCategory(idCategory);
            Color centre = icon.GetPixel(icon.Width / 2, icon.Height / 2);
            Assert.True(centre.R > 200 && centre.G < 60 && centre.B < 60, "centre: " + centre);
        }
    }
}
