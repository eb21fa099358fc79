/*
 * Chooses what is cached: nothing, the image, or image plus shape.
 */
namespace valsaVia.Controls
{
	internal enum ImageCacheType { NoCache, Image, ImageAndShape }
}
