/*
 * Holds shapes in a list together with a map from list position to a drawing order value, plus a
 * separately tracked current shape. SetData, GetData and CopyFrom replace or copy the list and map
 * as a whole. The order-based getters pair each shape with its map value through
 * ConstructStoreOrderList and sort with ShapeIndex comparers, while GetShapesListInSelectionOrder
 * and the enumerator follow the list as stored. The map is keyed by position, so it only fits the
 * shapes while list positions are unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// 视图数据集合.
    /// </summary>
    public class ShapesCollection : IEnumerable<IShape>
    {
        /// <summary>
        /// 图形列表.
        /// </summary>
       private List<IShape> _shapes;

        /// <summary>
        /// 图形绘制顺序字典. 
        /// Key 是图形在图形列表_shapes中的索引, 值是绘制顺序值. 
        /// </summary>
       private Dictionary<int, int> _vStoreOrder;

        /// <summary>
        /// 当前（最后一个）选择的图形（可以为 null）.
        /// </summary>
       private IShape _currentShape;

        public ShapesCollection()
        {
            _shapes = new List<IShape>();
            _vStoreOrder = new Dictionary<int, int>();
            _currentShape = null;
        }

        /// <summary>
        /// The single shape sits at list index 0, so its order goes under key 0; SetData(s, 7)
        /// leaves the list [s], the map {0: 7}, and s current.
        /// </summary>
        public void SetData(IShape shape, int storeOrder)
        {
            _shapes.Clear();
            _vStoreOrder.Clear();

            _shapes.Add(shape);
            _vStoreOrder.Add(0, storeOrder);

            _currentShape = shape;
        }

        /// <summary>
        /// Both containers are cleared before the null check, so a null argument leaves the
        /// collection empty. Entries are copied, so later changes to the caller's containers do not
        /// reach this one; CurrentShape is left as it was.
        /// </summary>
        public void SetData(List<IShape> shapes, Dictionary<int, int> vStoreOrders)
        {
            _shapes.Clear();
            _vStoreOrder.Clear();

            if (shapes == null || vStoreOrders == null)
            {
                return;
            }

            foreach (IShape s in shapes)
            {
                _shapes.Add(s);
            }

            foreach (KeyValuePair<int, int> kv in vStoreOrders)
            {
                _vStoreOrder.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// A null argument leaves both untouched; otherwise both are cleared and refilled with
        /// copies that share only the shape objects.
        /// </summary>
        public void GetData(List<IShape> shapes, Dictionary<int, int> vStoreOrders)
        {
            if (shapes == null || vStoreOrders == null)
            {
                return;
            }

            shapes.Clear();
            vStoreOrders.Clear();

            foreach (IShape s in _shapes)
            {
                shapes.Add(s);
            }

            foreach (KeyValuePair<int, int> kv in _vStoreOrder)
            {
                vStoreOrders.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// 获得整个列表中所有的图形, 以存储顺序排序.
        /// </summary>
        /// <returns>
        /// 所有的图形.
        /// </returns>
        public List<ShapeIndex> GetShapesInStoreOrder()
        {
            List<ShapeIndex> shapesInfo = ConstructStoreOrderList();
            // List.Sort is not stable, so shapes with equal order values, such as several without
            // a map entry that all get -1, can come out in any relative order.
            shapesInfo.Sort(ShapeIndex.AscendCompareShapeIndex);
            return shapesInfo;
        }

        /// <summary>
        /// 获得整个列表中所有的图形, 以 Z 序排序(从后到前).
        /// </summary>
        /// <returns>
        /// 所有的图形.
        /// </returns>
        public List<ShapeIndex> GetShapesInZOrder()
        {
            List<ShapeIndex> shapesInfo = ConstructStoreOrderList();
            // The same pairs as GetShapesInStoreOrder, sorted with the descending comparer
            // instead.
            shapesInfo.Sort(ShapeIndex.DescendCompareShapeIndex);
            return shapesInfo;
        }

        /// <summary>
        /// 获得整个列表中所有的图形, 以存储顺序排序, 只取图形的指针, 不包括绘制顺序.
        /// </summary>
        /// <returns>
        /// 所有的图形.
        /// </returns>
        public List<IShape> GetShapesListInStoreOrder()
        {
            List<ShapeIndex> shapesInfo = ConstructStoreOrderList();
            shapesInfo.Sort(ShapeIndex.AscendCompareShapeIndex);

            List<IShape> shapes = new List<IShape>();
            shapes.Capacity = shapesInfo.Count;
            foreach (ShapeIndex si in shapesInfo)
            {
                shapes.Add(si.Shape);
            }

            return shapes;
        }

        /// <summary>
        /// 获得整个列表中所有的图形, 以 Z 序排序(从后到前), 只取图形的指针, 不包括绘制顺序.
        /// </summary>
        /// <returns>
        /// 所有的图形.
        /// </returns>
        public List<IShape> GetShapesListInZOrder()
        {
            List<ShapeIndex> shapesInfo = ConstructStoreOrderList();
            shapesInfo.Sort(ShapeIndex.DescendCompareShapeIndex);

            List<IShape> shapes = new List<IShape>();
            shapes.Capacity = shapesInfo.Count;
            foreach (ShapeIndex si in shapesInfo)
            {
                shapes.Add(si.Shape);
            }

            return shapes;
        }

        /// <summary>
        /// 获得整个列表中所有的图形, 以图形的选择顺序排序. 旨在用于 Z 序的再处理， 例如图形组合.
        /// 图形组中的图形必须要保持 Z 序的不变性，所以图形组中的图形只能以图形的选择顺序作为排序顺序.
        /// </summary>
        /// <returns>
        /// 所有的图形.
        /// </returns>
        public List<IShape> GetShapesListInSelectionOrder()
        {
            // Copies the list in its stored order; the map is not consulted, and callers may
            // change the result freely.
            List<IShape> shapes = new List<IShape>();

            foreach (IShape s in _shapes)
            {
                shapes.Add(s);
            }

            return shapes;
        }

        /// <summary>
        /// 图形列表中是否包含指定的图形
        /// </summary>
        /// <param name="shape">
        /// 要检查的图形.
        /// </param>
        /// <returns>
        /// 返回图形列表中是否包含指定的图形. 
        /// 如果返回 true ,表示 图形列表中包含参数 shape指定的图形.
        /// </returns>
        public bool ContainShape(IShape shape)
        {
            if (_shapes == null)
            {
                return false;
            }

            // List.Contains uses the default equality comparer, which is reference identity unless
            // the shape type overrides Equals.
            return _shapes.Contains(shape);
        }

        public void CopyFrom(ShapesCollection data)
        {
            if (data == null)
            {
                return;
            }

            // GetData clears and refills this collection's own list and map from data; the current
            // shape is shared by reference.
            data.GetData(_shapes, _vStoreOrder);
            _currentShape = data.CurrentShape;
        }

        /// <summary>
        /// 计算图形列表的包围盒.
        /// </summary>
        /// <returns>
        /// 返回包围盒.
        /// </returns>
        public RectangleF CalcBodyBox()
        {
            return UtilShape.CalcShapesBodyBox(_shapes);
        }

        /// <summary>
        /// 获得图形的个数.
        /// </summary>
        public int Count
        {
            get { return _shapes.Count; }
        }

        /// <summary>
        /// 获得并设置图形列表中指定索引处的图形.
        /// </summary>
        /// <param name="index">
        /// 要设置和获得图形的索引.
        /// </param>
        /// <returns>
        /// 返回图形列表中指定索引处的图形.
        /// </returns>
        public IShape this[int index]
        {
            get
            {
                return _shapes[index];
            }

            // Replaces only the list entry, so the new shape inherits the map value at that index;
            // CurrentShape is not updated.
            set
            {
                _shapes[index] = value;
            }
        }
        
        /// <summary>
        /// 获得选择的第一个图形.
        /// </summary>
        public IShape FirstSelectedShape
        {
            get
            {
                // Returns null on an empty list.
                if (_shapes != null && _shapes.Count > 0)
                {
                    return _shapes[0];
                }
                else
                { 
                    return null;
                }
            }
        }

        /// <summary>
        /// 获取或设置当前（最后一个）选择的图形（可以为 null）.
        /// </summary>
        public IShape CurrentShape
        {
            get
            {
                return _currentShape;
            }

            // Not checked against the list, so the current shape need not be one of these shapes.
            set
            {
                _currentShape = value;
            }
        }

        #region IEnumerable<IShape> 成员

        public IEnumerator<IShape> GetEnumerator()
        {
            // Enumerates the live list lazily, so changing it during a foreach makes List<T> throw
            // InvalidOperationException.
            foreach(IShape s in _shapes)
            {
                yield return s; 
            }
        }
        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// 构建图形的存储顺序列表.
        /// </summary>
        /// <returns>
        /// 图形的存储顺序列表.
        /// </returns>
        private List<ShapeIndex> ConstructStoreOrderList()
        {
            List<ShapeIndex> shapesInfo = new List<ShapeIndex>();

            int index = 0;
            foreach (IShape s in _shapes)
            {
                // Shapes without a map entry get -1. For a list [A, B, C] and map {0: 5, 1: 2} the
                // result is (5, A), (2, B), (-1, C) in list order; map keys past the list's end
                // are never looked up.
                int order = -1;
                if (_vStoreOrder.ContainsKey(index))
                {
                    order = _vStoreOrder[index];
                }

                ShapeIndex si = new ShapeIndex(order, s);
                shapesInfo.Add(si);
                
                index++;
            }

            return shapesInfo;
        }
    }
}
