/*
 * Carries the shape type to create and whether a linear dimension should be added automatically.
 * New instances start at ShapeType.Unknown with auto-dimension off.
 */
namespace valsaVia.Interface
{
    public class CreateShapeOptions
    {
        public CreateShapeOptions()
        {
            this.ShapeType = ShapeType.Unknown;

            this.AutoCreateLinearDimension = false;
        }

        public ShapeType ShapeType
        {
            get;
            set;
        }

        public bool AutoCreateLinearDimension
        {
            get;
            set;
        }
    } 
}
