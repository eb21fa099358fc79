namespace valsaVia.Render
{
    /// <summary>
    /// 图元遮罩的类型: 绘制遮罩时按类型生成样式 (见 UtilStyleSettings.CreateStyleSettingsForShapeEffect).
    /// </summary>
    public enum ShapeMaskType
    {
        /// <summary>
        /// 图元本体.
        /// </summary>
        ShapeBody,
        /// <summary>
        /// 投影遮罩: 线条和填充都为不透明黑色.
        /// </summary>
        Shadow,
        /// <summary>
        /// 光晕遮罩: 黑色, 线宽加上光晕宽度.
        /// </summary>
        Glow,
        /// <summary>
        /// 柔化投影生成器使用的黑色遮罩, 与投影遮罩相同.
        /// </summary>
        BLACK = Shadow
    }
}
