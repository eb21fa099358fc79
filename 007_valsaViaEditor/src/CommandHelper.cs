/*
 * Refreshes the picture box image after shape changes, but only when an image-region modifier is
 * involved.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class CommandHelper
    {
        public static void CheckUpdateImageForModifiers(IEnumerable<IShape> shapes)
        {
            if (ShapeHelper.ContainsImageRegionModifier(shapes))
            {
                SystemEnv.GetInstance().PicBox.UpdateImage();
            }
        }

        /// <summary>
        /// Tests just this one shape against IImageRegionModifier, whereas the set version leaves
        /// the search to ShapeHelper.
        /// </summary>
        public static void CheckUpdateImageForModifier(IShape shape)
        {
            if (shape is IImageRegionModifier)
            {
                SystemEnv.GetInstance().PicBox.UpdateImage();
            }
        }
    }
}
