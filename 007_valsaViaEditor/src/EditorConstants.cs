/*
 * Declares one public integer constant, a distance of 80, for editor code.
 */
namespace valsaVia.Editor
{
    class EditorConstants
    {
        public const int RotatePointDistance = 80;
    }
}
