/*
 * Reports whether the current thread's UI culture has the two-letter language code "en", ignoring
 * case, re-read on every access.
 */
using System.Threading;

namespace valsaVia.Utility
{
    public class UtilCulture
    {
        public static bool IsCurrentLanguageEnglish
        {
            get
            {
                return System.String.Equals(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName, "en",System.StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }
}
