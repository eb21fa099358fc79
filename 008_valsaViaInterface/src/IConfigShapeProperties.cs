/*
 * Property editors for several shape kinds, each returning a bool; angular dimensions and
 * highlighters also take a provider for their shape-specific values.
 */
namespace valsaVia.Interface
{
    public interface IConfigShapeProperties
    {
        /// <summary>
        /// ShapeProvider is settable, so the editors can reach shapes beyond the settings passed
        /// in.
        /// </summary>
        IShapeProvider ShapeProvider { get; set; }

        bool ConfigLeaderLine(IDataSettings data);
        bool ConfigScaleBar(IDataSettings data);
        bool ConfigAngularDimension(IDataSettings data, IAngularDimensionProvider angularDimensionProvider);
        bool ConfigHighlighter(IDataSettings data, IHighlighterProvider highlighterProvider);
    }
}
