/*
 * Checks shapes through their drawing, hit-testing, persistence and editing helpers. Drawing tests
 * clear a bitmap to white and draw with an ImageSpaceConverter of the bitmap's own size. They then
 * sample single pixels whose expected colour follows from the shape's extent and effect settings.
 * Other tests save a shape into an XmlNode with ShapePersister and read it back, or compare
 * outlines built by two different setup orders. The rest call the static helpers directly.
 * RedRectangle gives most tests a solid red rectangle, whose fill settings some tests then change
 * before drawing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Render
{
    /// <summary>
    /// Shapes are drawn onto the image, hit-tested by the editor and saved into the document.
    /// </summary>
    public class RenderShapeTests
    {
        /// <summary>
        /// Builds a rectangle at the given extent with a solid red colour fill; tests that set
        /// another FillType afterwards keep the red colour in the settings.
        /// </summary>
        private static ShapeRectangle RedRectangle(RectangleF r)
        {
            ShapeRectangle shape = new ShapeRectangle();
            shape.SetData(r);
            shape.StyleSettings.FillSettings.FillType = FillType.Color;
            shape.StyleSettings.FillSettings.Color = SimpleColor.FromDotNetColor(Color.Red);
            return shape;
        }

        [Fact]
        public void DrawnRectangleFillsOnlyItsArea()
        {
            using (Bitmap bmp = new Bitmap(100, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // The converter is given the bitmap's own size, and the pixel checks below
                    // assume shape coordinates land on the same pixel coordinates.
                    RedRectangle(new RectangleF(20, 20, 40, 40)).Draw(g, new ImageSpaceConverter(100, 100));
                }
                Color inside = bmp.GetPixel(40, 40);
                // Loose thresholds accept any strongly red pixel rather than requiring exactly
                // Color.Red.
                Assert.True(inside.R > 200 && inside.G < 60 && inside.B < 60, "inside: " + inside);
                // (80, 80) lies outside the 20..60 square on both axes, so it must keep the white
                // background.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(80, 80).ToArgb());
            }
        }

        [Fact]
        public void SettingsWithNewTextResizeAnAutoSizedTextShape()
        {
            ShapeText text = new ShapeText();
            text.BlockText.Text = "A";
            ShapeText longer = new ShapeText();
            longer.BlockText.Text = "A much longer line of text";
            // The settings bucket taken from the longer text is applied to the one-letter shape;
            // its extent width is then expected to match the measured width of the longer text
            // within 1 unit, so applying settings must re-measure rather than keep the old width.
            ShapePropertiesHelper.UpdateShapeWithSettings(text, ShapePropertiesHelper.GetSettingBucketFromShape(longer));
            Assert.Equal(UtilText.DetermineTextSize(longer.BlockText.Text, text.StyleSettings).Width, text.Extent.Width, 1);
        }

        [Fact]
        public void HorizontalFlipKeepsTheTopRadiusOfSameSideRectanglesOnTop()
        {
            ShapeSameSideRoundRectangle shape = new ShapeSameSideRoundRectangle();
            // The radius is set on one side only; after a horizontal flip RoundCornerRadius must
            // still hold 0.3, and after a following vertical flip the value must have moved to
            // RoundCornerRadius2.
            shape.SetCornerRadius(0.3, 0);
            shape.FlipShape(FlipResult.Horizontal);
            Assert.Equal(0.3, shape.RoundCornerRadius, 3);
            shape.FlipShape(FlipResult.Vertical);
            Assert.Equal(0.3, shape.RoundCornerRadius2, 3);
            // The snip variant is held to the same horizontal-flip rule.
            ShapeSameSideSnipRectangle snip = new ShapeSameSideSnipRectangle();
            snip.SetCornerRadius(0.3, 0);
            snip.FlipShape(FlipResult.Horizontal);
            Assert.Equal(0.3, snip.RoundCornerRadius, 3);
        }

        [Fact]
        public void SolidShadowOfACurrentImageFillIsFilled()
        {
            ShapeRectangle shape = RedRectangle(new RectangleF(30, 30, 30, 30));
            // With the fill switched to CurrentImage, the test still expects the shadow to be
            // painted in its solid colour.
            shape.StyleSettings.FillSettings.FillType = FillType.CurrentImage;
            ShadowSettings shadow = shape.StyleSettings.EffectSettings.ShadowSettings;
            shadow.UseShadow = true;
            shadow.BlurLevel = 0;
            // Angle 0 with offset 20 moves the shadow 20 units to the right: the shape spans x
            // 30..60, so the shadow spans 50..80 and pixel (70, 45) lies in shadow but outside the
            // shape.
            shadow.Angle = 0;
            shadow.Offset = 20;
            shadow.Color = SimpleColor.FromDotNetColor(Color.Black);
            using (Bitmap bmp = new Bitmap(120, 120))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    shape.Draw(g, new ImageSpaceConverter(120, 120));
                }
                // A red component under 100 rules out both the white background and the red shape
                // body, leaving only the black shadow.
                Assert.True(bmp.GetPixel(70, 45).R < 100, "shadow: " + bmp.GetPixel(70, 45));
            }
        }

        [Fact]
        public void IndentedTextWithoutLineSpacingIsDrawn()
        {
            ShapeRectangle shape = RedRectangle(new RectangleF(0, 0, 100, 60));
            shape.StyleSettings.FillSettings.FillType = FillType.None;
            shape.BlockText.Text = "Hello world";
            // Combines a first-line indent with a null LineSpacing; the test only requires that
            // drawing puts some text on the image.
            shape.BlockText.FirstLineIndent.Indent = 10;
            shape.BlockText.LineSpacing = null;
            int dark = 0;
            using (Bitmap bmp = new Bitmap(100, 60))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    shape.Draw(g, new ImageSpaceConverter(100, 60));
                }
                // Scans the interior 5 pixels in from each border, counting pixels darker than 0.5
                // brightness; with no fill on white, dark pixels come from the text, and the
                // margin keeps anything drawn along the edges out of the count.
                for (int x = 5; x < 95; x++)
                    for (int y = 5; y < 55; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
            }
            Assert.True(dark > 0);
        }

        [Fact]
        public void DrawnOvalLeavesBoxCornersUntouched()
        {
            ShapeOval oval = new ShapeOval();
            oval.SetData(new RectangleF(10, 10, 80, 80));
            oval.StyleSettings.FillSettings.FillType = FillType.Color;
            oval.StyleSettings.FillSettings.Color = SimpleColor.FromDotNetColor(Color.Blue);
            using (Bitmap bmp = new Bitmap(100, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    oval.Draw(g, new ImageSpaceConverter(100, 100));
                }
                // The oval's centre is (50, 50) with radius 40; (14, 14) is inside the bounding
                // box but about 50.9 from the centre, so it must stay white.
                Assert.True(bmp.GetPixel(50, 50).B > 200);
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(14, 14).ToArgb());
            }
        }

        [Fact]
        public void HitTestFindsShapeAtItsPointAndNotBeside()
        {
            ShapeOval oval = new ShapeOval();
            oval.SetData(new RectangleF(10, 10, 80, 40));
            RectangleF r = oval.Extent;
            // The oval spans x 10..90 and y 10..50, centred at (50, 30). For (12, 12),
            // ((12-50)/40)² + ((12-30)/20)² = 0.90 + 0.81 = 1.71, which is outside the ellipse yet
            // inside its rectangle. (95, 30) is 5 beyond the right edge, more than the tolerance
            // of 2.
            Assert.True(HitTester.HitTestOval(r, new PointF(50, 30), 2));
            Assert.False(HitTester.HitTestOval(r, new PointF(12, 12), 2));
            Assert.True(HitTester.HitTestRectangle(r, new PointF(12, 12), 2));
            Assert.False(HitTester.HitTestRectangle(r, new PointF(95, 30), 2));

            // The triangle's long side is x + y = 100: (20, 20) sums to 40 and is inside, (80, 80)
            // sums to 160 and is outside. For the diagonal line the distance is |x - y| / √2:
            // about 0.71 for (51, 50), within 2, and about 14.1 for (60, 40).
            List<PointF> triangle = new List<PointF> { new PointF(0, 0), new PointF(100, 0), new PointF(0, 100) };
            Assert.True(HitTester.HitTestPolygon(triangle, new PointF(20, 20), 1));
            Assert.False(HitTester.HitTestPolygon(triangle, new PointF(80, 80), 1));
            Assert.True(HitTester.HitTestLine(new PointF(0, 0), new PointF(100, 100), new PointF(51, 50), 2));
            Assert.False(HitTester.HitTestLine(new PointF(0, 0), new PointF(100, 100), new PointF(60, 40), 2));
        }

        [Fact]
        public void PersistedRectangleReadsBackWithTypeBoundsAndSettings()
        {
            // A fractional coordinate, a rotation and a line thickness are set so the round trip
            // is checked on values it could lose.
            ShapeRectangle saved = RedRectangle(new RectangleF(12.5f, 20, 64, 33));
            saved.Rotation = 30;
            saved.StyleSettings.LineSettings.Thickness = 3;

            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateElement("Shape");
            doc.AppendChild(node);
            // SaveShape writes into the given element and ReadShape builds a new shape from it,
            // whose concrete class must again be ShapeRectangle.
            ShapePersister.SaveShape(node, saved);

            IShape read = ShapePersister.ReadShape(node);
            Assert.IsType<ShapeRectangle>(read);
            Assert.Equal(saved.Type, read.Type);
            // Extent is compared exactly, so 12.5 must survive writing and reading without
            // rounding.
            Assert.Equal(saved.Extent, read.Extent);
            Assert.Equal(30, read.Rotation, 3);
            Assert.Equal(FillType.Color, read.StyleSettings.FillSettings.FillType);
            Assert.Equal(Color.Red.ToArgb(), SimpleColor.ToDotNetColor(read.StyleSettings.FillSettings.Color).ToArgb());
            Assert.Equal(3, read.StyleSettings.LineSettings.Thickness, 3);
        }

        [Fact]
        public void PersistedPolygonKeepsItsPoints()
        {
            ShapePolygon saved = new ShapePolygon();
            // Points are assigned directly; Extent is compared too, so whatever extent the saved
            // polygon reports for these points must be reproduced after reading.
            saved.Points = new List<PointF> { new PointF(1, 2), new PointF(30, 4), new PointF(15, 40) };

            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.CreateElement("Shape");
            doc.AppendChild(node);
            ShapePersister.SaveShape(node, saved);

            ShapePolygon read = Assert.IsType<ShapePolygon>(ShapePersister.ReadShape(node));
            Assert.Equal(saved.Points, read.Points);
            Assert.Equal(saved.Extent, read.Extent);
        }

        [Fact]
        public void CardinalSplinePassesThroughItsPointsAndMapsThem()
        {
            List<PointF> pts = new List<PointF> { new PointF(0, 0), new PointF(50, 40), new PointF(100, 0) };
            Dictionary<int, int> mappings;
            // The call returns the interpolated curve and fills mappings with, for each input
            // index, the index in the curve where that input point sits. The loop requires each
            // input point to appear unchanged at its mapped index.
            List<PointF> curve = new CardinalSpline().CalcLineInterPoints(pts, out mappings);
            Assert.Equal(3, mappings.Count);
            for (int i = 0; i < pts.Count; i++)
            {
                Assert.Equal(pts[i], curve[mappings[i]]);
            }
            Assert.True(curve.Count > pts.Count);
        }
        [Fact]
        public void SoftShadowAndGlowDarkenAroundTheShape()
        {
            ShapeRectangle shape = RedRectangle(new RectangleF(30, 30, 30, 30));
            ShadowSettings shadow = shape.StyleSettings.EffectSettings.ShadowSettings;
            shadow.UseShadow = true;
            shadow.BlurLevel = 3;
            shadow.Angle = 0;
            shadow.Offset = 20;
            shadow.Color = SimpleColor.FromDotNetColor(Color.Black);
            // The blurred case refreshes the shadow resource after changing its settings and
            // before drawing; the glow below does the same with UpdateGlowResource.
            shape.UpdateShadowResource();
            using (Bitmap bmp = new Bitmap(120, 120))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    shape.Draw(g, new ImageSpaceConverter(120, 120));
                }
                // The shadow lies 20 pixels to the right of the shape, blurred at its edges.
                Assert.True(bmp.GetPixel(70, 45).R < 100, "shadow: " + bmp.GetPixel(70, 45));
                // The offset is horizontal only, so (45, 100), 40 pixels below the shape's bottom
                // edge, must stay untouched by the level-3 blur.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(45, 100).ToArgb());
            }

            ShapeRectangle glowing = RedRectangle(new RectangleF(30, 30, 30, 30));
            GlowSettings glow = glowing.StyleSettings.EffectSettings.GlowSettings;
            glow.UseGlow = true;
            glow.BlurLevel = 2;
            // A thickness of 8 with blur level 2 is expected to colour (28, 45), 2 pixels outside
            // the left edge, but not (5, 45), 25 pixels out.
            glow.Thickness = 8;
            glow.Color = SimpleColor.FromDotNetColor(Color.Blue);
            glowing.UpdateGlowResource();
            using (Bitmap bmp = new Bitmap(120, 120))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    glowing.Draw(g, new ImageSpaceConverter(120, 120));
                }
                // The glow reaches a few pixels beyond the left edge (x = 30), and not far beyond it.
                Color near = bmp.GetPixel(28, 45);
                // Comparing B with R accepts a blue glow blended with the white background, where
                // both channels may stay high but blue must lead by more than 40.
                Assert.True(near.B > near.R + 40, "glow: " + near);
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(5, 45).ToArgb());
            }
        }

        [Fact]
        public void BlurPixelationAndHighlighterRegionsGetADragPreviewOfTheirOutline()
        {
            // the editors drag a plain copy of these regions (SpecialShapeHelper.CreateDummyShape)
            var rect = new RectangleF(10, 20, 60, 40);
            // Each rectangular or oval region type must yield a drag preview with exactly the
            // region's extent.
            var regions = new List<IShape> { new ShapeRectangularPixelation(), new ShapeRectangularBlur(), new ShapeRectangularHighlighter(),
                                             new ShapeOvalPixelation(), new ShapeOvalBlur() };
            foreach (IShape region in regions)
            {
                region.Extent = rect;
                // The preview is disposable and is disposed on each pass through the loop.
                using (IShape preview = SpecialShapeHelper.CreateDummyShape(region))
                {
                    Assert.NotNull(preview);
                    Assert.Equal(rect, preview.Extent);
                }
            }
            var polygon = new ShapePolygonBlur();
            polygon.Points = new List<PointF> { new PointF(0, 0), new PointF(50, 0), new PointF(25, 40) };
            // The polygon blur is given points, not an extent, so only the existence of its
            // preview is asserted.
            Assert.NotNull(SpecialShapeHelper.CreateDummyShape(polygon));
        }

        [Fact]
        public void GroupOfRotatableShapesCanBeRotated()
        {
            ShapeGroup group = new ShapeGroup();
            group.AddShape(RedRectangle(new RectangleF(10, 10, 20, 20)));
            group.AddShape(RedRectangle(new RectangleF(40, 10, 20, 20)));
            // The group holds two rectangles, and SupportRotation is expected to report true for
            // the group as a whole.
            Assert.True(ShapeTypeInfo.SupportRotation(group));
        }

        [Fact]
        public void JaggedRectangleOutlineFollowsAssignedJagData()
        {
            // Both shapes get the same straight-bottomed jag data in different ways. One goes
            // through SetData before its extent is set, the other through the JaggedRectData
            // property afterwards. Equal outline points show that assigning the property rebuilds
            // the outline just as SetData does.
            JaggedRectData straight = new JaggedRectData();
            straight.BottomSide.PatternType = JaggedEdgeType.None;
            ShapeJaggedRectangle expected = new ShapeJaggedRectangle();
            expected.SetData(straight);
            expected.SetData(new RectangleF(10, 10, 80, 60));

            ShapeJaggedRectangle shape = new ShapeJaggedRectangle();
            shape.SetData(new RectangleF(10, 10, 80, 60));
            shape.JaggedRectData = straight;
            Assert.Equal(expected.GetOutlinePoints(null), shape.GetOutlinePoints(null));
        }
    }
}
