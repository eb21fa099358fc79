/*
 * Builds a ShapeLine interactively in image coordinates from mouse and key events. A trailing
 * vertex follows the cursor while editing. The first click starts editing, and every click appends
 * its constrained point twice. The earlier trailing point stays where the cursor last left it, and
 * the new copy becomes the point that follows the cursor. Double-click, Space, or a right click
 * when the settings allow it finish the shape once CanFinish finds enough vertices. Finishing
 * removes redundant vertices and passes the shape to FinishCreatingGraphic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;
using System.Drawing;

namespace valsaVia.Editor
{
    // 优化折线
    internal class PolylineCreator : ShapeCreator, IVertexShapeCreator
    {
        /// <summary>
        /// CanFinish requires at least this many points to remain after redundant vertices are
        /// removed from a copy of the shape's points.
        /// </summary>
        protected int _minRequiredVertices = 2; // 生成图形要求的最少顶点数

        public PolylineCreator()
        {
        }

        public override void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 设置鼠标样式
            System.Windows.Forms.Cursor cur = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cur);

            // The cursor is set on every move, but vertex tracking happens only while a shape is
            // being drawn.
            if (!IsEditing)
                return;

            // 跟踪鼠标事件	
            TrackMouseMovement(e.X, e.Y);

            // 将视坐标转换为图像坐标和画布坐标 
            float xImage, yImage;
            // The cursor point is converted to image space and constrained. It is then written
            // into the trailing vertex before Refresh redraws.
            FromViewToImage(e.X, e.Y, out xImage, out yImage);

            // 约束移动点(对mOriginalPoint按约束方向移动,并将约束后的坐标返回到传入参数上)
            ConstrainMovement(ref xImage, ref yImage);
            // 将最后一个顶点移动到nowX,nowY这个坐标上
            MoveLastPointTo(xImage, yImage);

            // 调用基类ShapeCreator的方法，移动到此坐标，绘制图形
            Refresh();
        }

        public override void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);

            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Left:
                    // 是否是双击
                    if (e.Clicks == 1)
                    {
                        // Only a single click adds a vertex. The second click of a double-click
                        // adds nothing, and OnMouseDoubleClick finishes instead.
                        AddVertexAt(e.X, e.Y);
                    }
                    break;
                case System.Windows.Forms.MouseButtons.Right:
                    // 右键是否结束绘图
                    if (_editSettings.RightClickFinshCreation && IsEditing)
                    {
                        // The right-clicked point is added here first, and OnMouseUp then finishes
                        // if CanFinish allows, so that point ends the line.
                        AddVertexAt(e.X, e.Y);
                    }
                    break;
            }
        }

        public override void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);

            System.Windows.Forms.MouseButtons buttons = e.Button;
            // 右键结束绘图
            if (buttons == System.Windows.Forms.MouseButtons.Right && _editSettings.RightClickFinshCreation && CanFinish)
                FinishOperation();
        }

        public override void OnMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //如果是绘图状态,结束绘图
            if (CanFinish) 
                FinishOperation();
        }

        public override void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            System.Windows.Forms.Keys k = e.KeyCode;

            // 结束编辑	
            if (k == System.Windows.Forms.Keys.Space && CanFinish)
                FinishOperation();
        }

        protected override  void NormalizeMove(ref float xImage, ref float yImage)
        {
            ShapeLine line = _shape as ShapeLine;
            if (line == null)
                return;
            int pointCount = line.PointCount;
            if (pointCount <= 1)
                return;
            // The pivot is the second-to-last point because the last point is the trailing vertex
            // being normalized. With fewer than two points there is nothing to rotate about.
            PointF preVertex = line.GetPoint(pointCount - 2);
            RotationNormalizer.GetInstance().NormalizeRotation(
                preVertex.X, preVertex.Y, ref xImage, ref yImage);
        }

        // 检测数据合法性
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // A shape is created only when none exists yet, and default settings are applied
                // to it.
                _shape = new ShapeLine();
                SetDefaultSettingsForShape();
            }
        }

        // 开始编辑
        protected void StartEdit(float xImage, float yImage)
        {
            IsEditing = true;
            CheckShapeObject();
            // The first point is added twice: one copy stays fixed and the other becomes the
            // trailing vertex.
            AddDualVertices(xImage, yImage);
        }

        // 添加两个顶点
        private void AddDualVertices(float xImage, float yImage)
        {
            // 添加两个顶点
            PointF pt = new PointF(xImage, yImage);

            CheckShapeObject();

            AddPointToShape(pt);
        }

        #region 虚方法

        // 将最后一个顶点移动到x,y这个坐标上
        virtual protected void MoveLastPointTo(float xImage, float yImage)
        {
            int pointCount = (_shape as ShapeLine).PointCount;
            if (pointCount >= 1)
                (_shape as ShapeLine).MovePointTo(pointCount - 1, xImage, yImage);
        }

        // 添加一个顶点
        virtual protected void AddPointToShape(PointF pt)
        {
            (_shape as ShapeLine).AddPoint(pt);
            (_shape as ShapeLine).AddPoint(pt);
        }

        // 移除任何不合格的顶点(例如，重复，或者和前一个顶点距离非常近)
        virtual protected void RemoveRedundantVertices()
        {
            (_shape as ShapeLine).RemoveRedundantVertices();
        }

        #endregion

        #region IVertexShapeCreator 接口实现
        // 取消绘制
        public void CancelOperation()
        {
            if (IsEditing)
                Cancel();
        }

        // 完成绘制
        public virtual void FinishOperation()
        {
            if (IsEditing)
            {
                // Redundant vertices are removed from the real shape only here; CanFinish checks a
                // copy.
                RemoveRedundantVertices();
                FinishCreatingGraphic(_shape, null);
            }
        }

        // 是否有足够的顶点来完成绘制? 
        public virtual bool CanFinish
        {
            get
            {
                ShapeLine line = _shape as ShapeLine;
                if ((!IsEditing) || (line == null)) 
                    return false;

                List<PointF> points = line.GetData();
                if ((points == null) || (points.Count <= 0))
                    return false;

                // 获取分配后点集
                List<PointF> newPoints = new List<PointF>();
                // Working on a copy leaves the shape's own points untouched. Example with the
                // minimum of 2: after one click the points are [p, p], and if removal collapses
                // them to [p], then 1 < 2 and finishing is refused.
                UtilCollections.CopyArray(points, newPoints);

                // 是否有足够的顶点数
                ShapeLine.RemoveRedundantVertices(newPoints);
                if (newPoints.Count < _minRequiredVertices)
                    return false;

                return true;
            }
        }

        // 在指定点添加一个顶点
        public void AddVertexAt(double xView, double yView)
        {
            // 将视坐标转换为图像坐标和画布坐标 
            float xImage, yImage;
            // The point goes through the same image conversion and constraint that OnMouseMove
            // applies.
            FromViewToImage((float)xView, (float)yView, out xImage, out yImage);

            // 约束移动点(对mOriginalPoint按约束方向移动,并将约束后的坐标返回到传入参数上)
            ConstrainMovement(ref xImage, ref yImage);

            if (IsEditing)
            {
                AddDualVertices(xImage, yImage);
            }
            else
            {
                StartEdit(xImage, yImage);
            }
        }

        #endregion
    }
}
