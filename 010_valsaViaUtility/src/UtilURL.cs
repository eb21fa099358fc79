/*
 * Resolves relativeUrl against baseUrl after a trailing slash is ensured, so that Uri keeps the
 * base's last path segment.
 */
using System;

namespace valsaVia.Utility
{
public class UtilURL
{

    public static Uri CombineURL(string baseUrl, string relativeUrl)
    {
        baseUrl = UtilPath.IncludeTrailingSlash(baseUrl);
        Uri uriBase = new Uri(baseUrl);

        Uri uri = new Uri(uriBase, relativeUrl);
        return uri;
    }

}
}
