/*
 * Declares an empty controller class whose only member is a parameterless constructor.
 */
namespace valsaVia.Editor
{
    class GridLineController
    {
        public GridLineController()
        {
        }
    }
}
