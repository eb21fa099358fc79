namespace valsaVia.Editor
{
    /// <summary>
    ///     由点构成的形状的新增控制器，确保已经有一个形状完成创建且停止在独立状态或EditVertex状态
    /// </summary>
    public interface IVertexShapeCreator
    {
        /// <summary>
        /// Tells whether enough has been entered for FinishOperation.
        /// </summary>
        bool CanFinish { get; }

        /// <summary>
        ///     中断操作，丢弃创建的形状
        /// </summary>
        void CancelOperation();

        /// <summary>
        ///     完成整个操作
        /// </summary>
        void FinishOperation();

        /// <summary>
        ///     增加一个点到xView和yView的图像坐标上
        /// </summary>
        /// <param name="xView"></param>
        /// <param name="yView"></param>
        void AddVertexAt(double xView, double yView);
    }
}
