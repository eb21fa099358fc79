/*
 * Supplies the built-in line end shapes. Each of fourteen presets comes from a CreateArrow_
 * factory. The factory sets up a shape's size, fill, line join and rotation, then wraps the shape
 * in a LineArrowHead with rotation, fill and offset settings. One shared instance, reached through
 * GetInstance, builds one template of each preset in its private constructor and keeps them in
 * fields, and the GetArrowData_ methods pass those templates to callers through CopyFrom.
 * GetSystemLineArrows instead builds fresh presets on each call and pairs them with resource names
 * as StyleItems, which InitWithSystemLineArrows pushes into a style collection.
 */
using valsaVia.Curve;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render.Properties;

namespace valsaVia.Render
{
    /// <summary>
    /// The constructor is private, so outside this class GetInstance is the only way to get an
    /// instance. CreateNewData and DefaultNewName serve the IStyleDataProvider side when a new
    /// arrow is added.
    /// </summary>
    public class LineArrowHeadsProvider : IStyleDataProvider
    {
        /// <summary>
        /// Cached templates, one per preset. The constructor fills them once, and afterwards each
        /// is read only as the CopyFrom source in its matching GetArrowData_ method.
        /// GetSystemLineArrows and the CreateArrow_ factories never touch them.
        /// </summary>
        private LineArrowHead _arrowCircle;
        private LineArrowHead _arrowWhiteCircle;
        private LineArrowHead _arrowRing;
        private LineArrowHead _arrowSquare;
        private LineArrowHead _arrowDiamond;
        private LineArrowHead _arrowTriangle;
        private LineArrowHead _arrowWhiteTriangle;
        private LineArrowHead _arrowArrowHead;
        private LineArrowHead _arrowArrowHead2;
        private LineArrowHead _arrowArrowHead3;
        private LineArrowHead _arrowWhiteArrowHead;
        private LineArrowHead _arrowThickHeadedArrow;
        private LineArrowHead _arrowThinHeadedArrow;
        private LineArrowHead _arrowHalfArrow;

        /// <summary>
        /// Created lazily by GetInstance under the s_synObject lock and never reset in this class.
        /// </summary>
        private static LineArrowHeadsProvider s_instance;

        public static LineArrowHeadsProvider GetInstance()
        {
            // The null check runs inside the lock, so two threads calling at the same moment
            // cannot both see null and build two instances.
            lock (s_synObject)
            {
                if (s_instance == null)
                {
                    s_instance = new LineArrowHeadsProvider();
                }
            }

            // Read outside the lock. Once set, s_instance is never cleared here, so every call
            // after the first returns the same object.
            return s_instance;
        }

        /// <summary>
        /// Builds the fourteen templates once. Each field gets the result of its own factory call,
        /// and every factory creates a new shape and a new LineArrowHead, so no two fields share an
        /// object.
        /// </summary>
        private LineArrowHeadsProvider()
        {
            _arrowCircle = CreateArrow_Circle();
            _arrowWhiteCircle = CreateArrow_WhiteCircle();
            _arrowRing = CreateArrow_Ring();
            _arrowSquare = CreateArrow_Square();
            _arrowDiamond = CreateArrow_Diamond();
            _arrowTriangle = CreateArrow_Triangle();
            _arrowWhiteTriangle = CreateArrow_WhiteTriangle();
            _arrowArrowHead = CreateArrow_ArrowHead();
            _arrowArrowHead2 = CreateArrow_ArrowHead2();
            _arrowArrowHead3 = CreateArrow_ArrowHead3();
            _arrowWhiteArrowHead = CreateArrow_WhiteArrowHead();
            _arrowThickHeadedArrow = CreateArrow_ThickHeadedArrow();
            _arrowThinHeadedArrow = CreateArrow_ThinHeadedArrow();
            _arrowHalfArrow = CreateArrow_HalfArrow();
        }

        /// <summary>
        /// Returns a new list on every call, filled with fresh presets from the factories rather
        /// than the cached fields. Callers can therefore change the items without touching the
        /// templates or one another's lists. The order of the calls fixes the list order: fourteen
        /// items, triangle first and diamond last, which differs from the field order.
        /// </summary>
        public List<StyleItem> GetSystemLineArrows()
        {
            var items = new List<StyleItem>();

            AddTriangle(items);
            AddWhiteTriangle(items);
            AddArrowHead(items);
            AddWhiteArrowHead(items);
            AddArrowHead3(items);
            AddArrowHead2(items);
            AddThickHeadedArrow(items);
            AddThinHeadedArrow(items);
            AddHalfArrow(items);
            AddCircle(items);
            AddWhiteCircle(items);
            AddRing(items);
            AddSquare(items);
            AddDiamond(items);

            return items;
        }

        /// <summary>
        /// Null data is ignored. The list comes from GetInstance rather than this, which is the
        /// same object because the constructor is private. The freshly built list is then handed to
        /// UpdateWithDataReference.
        /// </summary>
        public void InitWithSystemLineArrows(IStyleItemCollection data)
        {
            if (data != null)
            {
                var items = GetInstance().GetSystemLineArrows();
                data.UpdateWithDataReference(items);
            }
        }

        /// <summary>
        /// Each GetArrowData_ method fills a LineArrowHead supplied by the caller, by calling its
        /// CopyFrom with the matching cached template. A null argument is skipped silently and
        /// nothing is returned, so the caller must create the target first.
        /// </summary>
        public void GetArrowData_Circle(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowCircle);
            }
        }

        public void GetArrowData_WhiteCircle(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowWhiteCircle);
            }
        }

        public void GetArrowData_Ring(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowRing);
            }
        }

        public void GetArrowData_Square(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowSquare);
            }
        }

        public void GetArrowData_Diamond(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowDiamond);
            }
        }

        /// <summary>
        /// Copies the triangle template. CreateNewData relies on this method to seed every new
        /// arrow.
        /// </summary>
        public void GetArrowData_Tiangle(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowTriangle);
            }
        }

        public void GetArrowData_WhiteTiangle(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowWhiteTriangle);
            }
        }

        public void GetArrowData_ArrowHead(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowArrowHead);
            }
        }

        public void GetArrowData_WhiteArrowHead(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowWhiteArrowHead);
            }
        }

        public void GetArrowData_ArrowHead2(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowArrowHead2);
            }
        }

        public void GetArrowData_ArrowHead3(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowArrowHead3);
            }
        }

        public void GetArrowData_ThickHeadedArrow(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowThickHeadedArrow);
            }
        }

        public void GetArrowData_ThinHeadedArrow(LineArrowHead data)
        {
            if (data != null)
            {
                data.CopyFrom(this._arrowThinHeadedArrow);
            }
        }

        public void GetArrowData_HalfArrow(LineArrowHead data)
        {

            if (data != null)
            {
                data.CopyFrom(this._arrowHalfArrow);
            }
        }

        /// <summary>
        /// Starts from whatever CopyFrom brings over from the triangle template, then zeroes the
        /// three offsets. A new arrow therefore loses the triangle's XCenterOffset of -50 and
        /// EndPointOffset of 10. It is returned as IStyleData to satisfy the provider interface.
        /// </summary>
        public IStyleData CreateNewData()
        {
            var data = new LineArrowHead();
            GetArrowData_Tiangle(data);
            data.XCenterOffset = 0;
            data.YCenterOffset = 0;
            data.EndPointOffset = 0;
            return data;
        }

        /// <summary>
        /// Name offered for a newly added arrow, read from the resources on every access.
        /// </summary>
        public string DefaultNewName
        {
            get { return Resources.LineArrowHeadsProvider_NewArrow; }
        }

        #region 用于生成要显示在“线条端点”ComboBox控件中的Item

        /// <summary>
        /// Each Add method builds a fresh preset through its factory and appends it under a
        /// resource name. GetSystemLineArrows calls them in a fixed order, which sets the item
        /// order.
        /// </summary>
        private void AddCircle(List<StyleItem> items)
        {
            var data = CreateArrow_Circle();
            AddToItems(items, Resources.LineArrowHeadsProvider_Circle, data);
        }

        private void AddWhiteCircle(List<StyleItem> items)
        {
            var data = CreateArrow_WhiteCircle();
            AddToItems(items, Resources.LineArrowHeadsProvider_WhiteCircle, data);
        }

        private void AddRing(List<StyleItem> items)
        {
            var data = CreateArrow_Ring();
            AddToItems(items, Resources.LineArrowHeadsProvider_Ring, data);
        }

        private void AddSquare(List<StyleItem> items)
        {
            var data = CreateArrow_Square();
            AddToItems(items, Resources.LineArrowHeadsProvider_Square, data);
        }

        private void AddDiamond(List<StyleItem> items)
        {
            var data = CreateArrow_Diamond();
            AddToItems(items, Resources.LineArrowHeadsProvider_Diamond, data);
        }

        private void AddTriangle(List<StyleItem> items)
        {
            var data = CreateArrow_Triangle();
            AddToItems(items, Resources.LineArrowHeadsProvider_Triangle, data);
        }

        private void AddWhiteTriangle(List<StyleItem> items)
        {
            var data = CreateArrow_WhiteTriangle();
            AddToItems(items, Resources.LineArrowHeadsProvider_WhiteTriangle, data);
        }

        private void AddArrowHead(List<StyleItem> items)
        {
            var data = CreateArrow_ArrowHead();
            AddToItems(items, Resources.LineArrowHeadsProvider_ArrowHead, data);
        }

        private void AddWhiteArrowHead(List<StyleItem> items)
        {
            var data = CreateArrow_WhiteArrowHead();
            AddToItems(items, Resources.LineArrowHeadsProvider_WhiteArrowHead, data);
        }

        private void AddArrowHead2(List<StyleItem> items)
        {
            var data = CreateArrow_ArrowHead2();
            AddToItems(items, Resources.LineArrowHeadsProvider_ArrowHead2, data);
        }

        private void AddArrowHead3(List<StyleItem> items)
        {
            var data = CreateArrow_ArrowHead3();
            AddToItems(items, Resources.LineArrowHeadsProvider_ArrowHead3, data);
        }

        private void AddThickHeadedArrow(List<StyleItem> items)
        {
            var data = CreateArrow_ThickHeadedArrow();
            AddToItems(items, Resources.LineArrowHeadsProvider_ThickHeadedArrow, data);
        }

        private void AddThinHeadedArrow(List<StyleItem> items)
        {
            var data = CreateArrow_ThinHeadedArrow();
            AddToItems(items, Resources.LineArrowHeadsProvider_ThinHeadedArrow, data);
        }

        private void AddHalfArrow(List<StyleItem> items)
        {
            var data = CreateArrow_HalfArrow();
            AddToItems(items, Resources.LineArrowHeadsProvider_HalfArrow, data);
        }


        /// <summary>
        /// Wraps one preset in a StyleItem whose Name is the display text and whose Data is the
        /// LineArrowHead itself. items is not checked for null.
        /// </summary>
        private void AddToItems(List<StyleItem> items, string name, LineArrowHead data)
        {
            var item = new StyleItem();
            item.Name = name;
            item.Data = data;
            items.Add(item);
        }

        #endregion

        #region 生成默认的箭头

        /// <summary>
        /// Black-filled 8 by 8 oval with FilledWithLineColor set, the flag the white variant
        /// clears. All offsets are zero. RotateWithLine is false, which loses nothing because a
        /// circle looks the same at any line angle.
        /// </summary>
        public LineArrowHead CreateArrow_Circle()
        {
            var shape = new ShapeOval();
            shape.SetData(new RectangleF(0, 0, 8, 8));
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = false;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = 0;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 0;

            return arrow;
        }

        /// <summary>
        /// Same 8 by 8 oval as the circle; only the white fill and FilledWithLineColor false
        /// differ.
        /// </summary>
        public LineArrowHead CreateArrow_WhiteCircle()
        {
            var shape = new ShapeOval();
            shape.SetData(new RectangleF(0, 0, 8, 8));
            shape.StyleSettings.FillSettings.Color = SimpleColor.White;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = false;
            arrow.FilledWithLineColor = false;
            arrow.XCenterOffset = 0;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 0;

            return arrow;
        }

        /// <summary>
        /// A 9 by 9 oval with transparent fill and a 2-unit outline, the only preset here that sets
        /// Thickness. Unlike the circles it has EndPointOffset 5, while both centre offsets stay at
        /// zero.
        /// </summary>
        public LineArrowHead CreateArrow_Ring()
        {
            var shape = new ShapeOval();
            shape.SetData(new RectangleF(0, 0, 9, 9));
            shape.StyleSettings.FillSettings.Color = SimpleColor.Transparent;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;
            shape.StyleSettings.LineSettings.Thickness = 2;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = false;
            arrow.FilledWithLineColor = false;
            arrow.XCenterOffset = 0;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 5;

            return arrow;
        }

        /// <summary>
        /// A 7 by 7 rectangle with mitered joins, which keep its corners sharp. RotateWithLine is
        /// false, so unlike the diamond it does not follow the line direction.
        /// </summary>
        public LineArrowHead CreateArrow_Square()
        {
            var shape = new ShapeRectangle();
            shape.SetData(new RectangleF(0, 0, 7, 7));
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Miter;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = false;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = 0;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 0;

            return arrow;
        }

        /// <summary>
        /// A 9 by 9 diamond, sized through BodyBox rather than SetData. It turns with the line and
        /// keeps all offsets at zero.
        /// </summary>
        public LineArrowHead CreateArrow_Diamond()
        {
            var shape = new ShapeDiamond();
            shape.BodyBox = new RectangleF(0, 0, 9, 9);
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Miter;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = 0;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 0;

            return arrow;
        }

        /// <summary>
        /// Triangle with Rotation 90 in a 7 by 11 box, turning with the line. Every pointed preset
        /// from here on shares XCenterOffset -50 and YCenterOffset 0. This one and its white
        /// variant use EndPointOffset 10, while the arrow head presets use 5.
        /// </summary>
        public LineArrowHead CreateArrow_Triangle()
        {
            var shape = new ShapeTriangle();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 7, 11);
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 10;

            return arrow;
        }

        /// <summary>
        /// Same as the triangle except for the white fill and FilledWithLineColor false.
        /// </summary>
        public LineArrowHead CreateArrow_WhiteTriangle()
        {
            var shape = new ShapeTriangle();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 7, 11);
            shape.StyleSettings.FillSettings.Color = SimpleColor.White;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = false;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 10;

            return arrow;
        }

        /// <summary>
        /// ShapeArrowHead in the same rotated 7 by 11 box as the triangle, with HeadWidth 0.7 and
        /// EndPointOffset 5 instead of 10.
        /// </summary>
        public LineArrowHead CreateArrow_ArrowHead()
        {
            var shape = new ShapeArrowHead();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 7, 11);
            shape.HeadWidth = 0.7;                     //头宽度
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 5;

            return arrow;
        }

        /// <summary>
        /// Same geometry as the black arrow head with HeadWidth 0.7; only the white fill and the
        /// cleared FilledWithLineColor differ.
        /// </summary>
        public LineArrowHead CreateArrow_WhiteArrowHead()
        {
            var shape = new ShapeArrowHead();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 7, 11);
            shape.HeadWidth = 0.7;                   //头宽度是0.7
            shape.StyleSettings.FillSettings.Color = SimpleColor.White;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = false;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 5;

            return arrow;
        }

        /// <summary>
        /// Uses the separate ShapeArrowHead2 class and sets no HeadWidth, so that part of its
        /// outline comes from that class's own state. Its offsets match the arrow head's.
        /// </summary>
        public LineArrowHead CreateArrow_ArrowHead2()
        {
            var shape = new ShapeArrowHead2();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 7, 11);
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 5;
            return arrow;
        }

        /// <summary>
        /// Same class, box and offsets as the arrow head; HeadWidth 0.92 instead of 0.7 is the only
        /// difference.
        /// </summary>
        public LineArrowHead CreateArrow_ArrowHead3()
        {
            var shape = new ShapeArrowHead();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 7, 11);
            shape.HeadWidth = 0.92; //将头宽度设置为0.92，可以得到一个更细长的箭头
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 5;
            return arrow;
        }

        /// <summary>
        /// Chevron with Direction Left and Rotation 90 in an 11 by 13 box. headWidth is held in a
        /// local because it drives both the shape and the end point offset below, so changing it
        /// moves both together.
        /// </summary>
        public LineArrowHead CreateArrow_ThickHeadedArrow()
        {
            var headWidth = 0.6;

            var shape = new ShapeChevron();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 11, 13);
            shape.HeadWidth = headWidth;                                    //头宽度
            shape.Direction = ArrowDirection.Left;
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            // The offset is derived from the 11-unit box width and the head width. With 0.6 this
            // gives 11 - 6.6 - 2 = 2.4, and the int cast truncates it to 2. With 0.4 it would be
            // 11 - 4.4 - 2 = 4.6, cast to 4.
            arrow.EndPointOffset = (int)(11 - headWidth * 11 - 2);
            return arrow;
        }

        /// <summary>
        /// Chevron like the thick-headed arrow, but in an 11 by 9 box with HeadWidth 1. Its
        /// EndPointOffset is fixed at 1 rather than derived from the head width.
        /// </summary>
        public LineArrowHead CreateArrow_ThinHeadedArrow()
        {
            var shape = new ShapeChevron();
            shape.Rotation = 90;
            shape.BodyBox = new RectangleF(0, 0, 11, 9);
            shape.HeadWidth = 1;                 //箭头成0度角(不闭合的V字)，比如>，车床刀具形状
            shape.Direction = ArrowDirection.Left;
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = 0;
            arrow.EndPointOffset = 1;
            return arrow;
        }

        /// <summary>
        /// A single 12-unit segment from (0,0) to (12,0) drawn as a ShapeLine. Rotation is assigned
        /// twice, and the later assignment sets 30 after the points are added. This is the only
        /// preset that sets OutlineSameColorAsLine, IncreasedWithLineThickness with IncreaseRate
        /// 100, and a nonzero YCenterOffset of -50. EndPointOffset is not set, so it keeps the
        /// LineArrowHead default.
        /// </summary>
        public LineArrowHead CreateArrow_HalfArrow()
        {
            var shape = new ShapeLine();
            shape.Rotation = 90;
            shape.AddPoint(new Point(0, 0));
            shape.AddPoint(new PointF(12, 0));
            shape.StyleSettings.FillSettings.Color = SimpleColor.Black;
            shape.StyleSettings.LineSettings.Join = LineJoin.Round;
            shape.Rotation = 30;

            var arrow = new LineArrowHead();
            arrow.AssignShape(shape);
            arrow.RotateWithLine = true;
            arrow.FilledWithLineColor = true;
            arrow.OutlineSameColorAsLine = true;
            arrow.IncreasedWithLineThickness = true;
            arrow.IncreaseRate = 100;
            arrow.XCenterOffset = -50;
            arrow.YCenterOffset = -50;

            return arrow;
        }

        /// <summary>
        /// Returns a new triangle preset on each call. It uses the same factory as the first item
        /// of GetSystemLineArrows and the template behind GetArrowData_Tiangle.
        /// </summary>
        public LineArrowHead CreateDefaultEndArrow()
        {
            return CreateArrow_Triangle();
        }
        #endregion

        /// <summary>
        /// Static lock object for GetInstance, initialised with its declaration so it exists before
        /// the first call takes the lock.
        /// </summary>
        private static object s_synObject = new object();
    }
}
