/*
 * Keeps the current set of shapes together with one editor per shape, keyed by the shape object.
 * Shapes come from a single shape or are taken over from another collection, and editors are
 * registered with SetEditorForShape and initialized together through InitEditors. Lookups return
 * shapes or editors in selection, store or Z order. Enumeration walks the stored collection.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using System.Collections;

namespace valsaVia.Editor
{
    /// <summary>
    /// 管理多个形状及多个编辑器。
    /// </summary>
    internal class MultiShapesManager : IEnumerable<IShape>
    {
        #region Variables
        /// <summary>
        /// 被选图形列表。
        /// </summary>
        private ShapesCollection _shapes;

       
        /// <summary>
        /// 图形编辑器列表。
        /// </summary>
        private Dictionary<IShape, ShapeEditor > _vEditors;

        /// <summary>
        /// 存储当前的坐标转换器实例。
        /// </summary>
        private IImageSpaceConverter _imageSpaceConverter;
        #endregion  // Variables

        #region IEnumerable Members
        /// <summary>
        /// 获取枚举器。
        /// </summary>
        /// <returns>形状的枚举对象。</returns>
        public IEnumerator<IShape> GetEnumerator()
        {
            // The iterator is lazy, so it reads _shapes as it is when enumeration runs.
            foreach (IShape vShape in _shapes)
                yield return vShape;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion  // IEnumerable Members

        #region Construction
        /// <summary>
        /// 构造函数。
        /// </summary>
        public MultiShapesManager()
        {
            _shapes = new ShapesCollection();
            _vEditors = new Dictionary<IShape, ShapeEditor>();
        }
        #endregion// Construction

        #region Public Method
       
        /// <summary>
        /// 设置坐标转换器。
        /// </summary>
        /// <param name="imageSpaceConverter">坐标转换器。</param>
        public void Init(IImageSpaceConverter imageSpaceConverter)
        {
            _imageSpaceConverter = imageSpaceConverter;
        }

        /// <summary>
        /// 清除所有的编辑器列表。
        /// </summary>
        public void ClearEditors()
        {
            _vEditors.Clear();
        }

        /// <summary>
        /// 设置图形。
        /// </summary>
        /// <param name="shape">图形。</param>
        public void SetShape(IShape shape)
        {
            _shapes.SetData(shape, 0);
        }

        /// <summary>
        /// 设置图形集合。
        /// </summary>
        /// <param name="shapes">图形集合。</param>
        public void SetShapes(ShapesCollection shapes)
        {
            // The passed collection object is not stored; its contents are taken over through
            // CopyFrom into the existing _shapes.
            _shapes.CopyFrom(shapes);
        }

        /// <summary>
        /// 初始化编辑器。
        /// </summary>
        /// <param name="dragShape">拖动状态。</param>
        /// <param name="gridGuideController">辅助线控制器。</param>
        public void InitEditors(DragShape dragShape,IPositioningController gridGuideController)
        {
            // Only editors registered at this point are initialized; an editor added later through
            // SetEditorForShape is not reached by this call.
            foreach (ShapeEditor item in _vEditors.Values)
            {
                item.Init(dragShape, gridGuideController);
            }
        }

        /// <summary>
        /// 设置形状对应的编辑器集合。
        /// </summary>
        /// <param name="shape">图形形状。</param>
        /// <param name="editor">形状对应的编辑器。</param>
        public void SetEditorForShape(IShape shape, ShapeEditor editor)
        {
            // A second registration for the same shape replaces the earlier editor instead of
            // throwing; a null shape makes the dictionary throw ArgumentNullException.
            if (_vEditors.ContainsKey(shape))
                _vEditors[shape] = editor;
            else
                _vEditors.Add(shape, editor);
        }

        /// <summary>
        /// 获取图形对应的编辑器。
        /// </summary>
        /// <param name="shape">图形形状。</param>
        /// <returns>图形的编辑器。</returns>
        public ShapeEditor GetEditorForShape(IShape shape)
        {
            ShapeEditor vEditor = null;
            
            // Gives null for a shape with no registered editor.
            if(_vEditors != null && _vEditors.ContainsKey(shape))
                vEditor = _vEditors[shape];
            
            return vEditor;
        }

        /// <summary>
        /// 按照选择的顺序获取编辑器集合。
        /// </summary>
        /// <returns>编辑器的集合。</returns>
        public List<ShapeEditor> GetShapeEditors()
        {
            List<ShapeEditor> vResult = new List<ShapeEditor>();

            // Every shape in the selection needs a registered editor, otherwise the dictionary
            // indexer throws KeyNotFoundException.
            foreach (IShape item in _shapes.GetShapesListInSelectionOrder())
                vResult.Add(_vEditors[item]);

            return vResult;
        }


        /// <summary>
        /// 按照选择顺序 获取形状集合。
        /// </summary>
        /// <returns>图形的集合。</returns>
        public List<IShape> GetShapesInSectionOrder()
        {
            return _shapes.GetShapesListInSelectionOrder();
        }

         /// <summary>
        /// 按照顺序 获取形状集合。
        /// </summary>
        /// <returns>图形的集合。</returns>
        public List<IShape> GetShapesInStoreOrder()
        {
            return _shapes.GetShapesListInStoreOrder();
        }

        /// <summary>
        /// 按照Z序 获取形状集合。
        /// </summary>
        /// <returns>图形的集合。</returns>
        public List<IShape> GetShapesInReverseStoreOrder()
        {
            // Returns the list the collection gives in Z order.
            return _shapes.GetShapesListInZOrder();
        }

        /// <summary>
        /// 获取指定索引位置的图形。
        /// </summary>
        /// <param name="index">图形索引。</param>
        /// <returns>图形，索引非法返回空值。</returns>
        public IShape GetShape(int index)
        {
            // Out-of-range indexes, negative ones included, give null instead of throwing.
            if (index >= 0 && index < _shapes.Count)
                return _shapes[index];
            else
                return null;
        }

        /// <summary>
        /// 判断当前图形是否存在于当前集合中
        /// </summary>
        /// <param name="shapes">图形集合。</param>
        /// <returns>结果值。</returns>
        public bool HasSameShapes(ShapesCollection shapes)
        {
            int i;
            // A null collection counts as empty, so it matches a manager holding no shapes.
            int ownCount = _shapes.Count, otherCount = (shapes == null) ? 0 : shapes.Count;
            if (ownCount != otherCount)
                 return false;
            
            // Only membership is checked, not order: own {A, B} matches other {B, A}. Each of the
            // other's shapes is only tested for containment, so other {A, A} also matches own {A,
            // B}.
            for(i = 0; i < ownCount; i++)
            {
                if(!_shapes.ContainShape(shapes[i]))
			        return false;
            }

            return true;
        }

        /// <summary>
        /// 获取形状对应的编辑器。
        /// </summary>
        /// <param name="shape">图形形状。</param>
        /// <returns>编辑器。无则返回空值。</returns>
        public ShapeEditor GetEditor(IShape shape)
        {
            if (_vEditors.ContainsKey(shape))
                return _vEditors[shape];
            else
                return null;
        }

        /// <summary>
        /// 拷贝图形集合。
        /// </summary>
        /// <returns>图形集合。</returns>
        public ShapesCollection GetShapes()
        {
            // Returns a new collection filled from _shapes, unlike the Shapes property, which
            // hands out the stored collection itself.
            ShapesCollection shapes = new ShapesCollection();
            shapes.CopyFrom(_shapes);
            return shapes;
        }
        #endregion // Public Method

        #region Public Properties
        /// <summary>
        /// 获取当前图形的数量。
        /// </summary>
        public int ShapeCount
        {
            get { return _shapes.Count; }
        }

        /// <summary>
        /// 获取当前的图形集合。
        /// </summary>
        public ShapesCollection Shapes
        {
            get { return _shapes; }
        }
        #endregion // Public Properties
    }
}
