/*
 * Lazily creates one shared NewImageFileNameProvider; the private constructor leaves GetInstance
 * as the only way to obtain one.
 */
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class NewImageFileNameProvider
    {
        private static object _objSync = new object();
        private static NewImageFileNameProvider _instance;

        private NewImageFileNameProvider()
        { 
        }

        public static NewImageFileNameProvider GetInstance()
        {
            // The lock makes concurrent first callers agree on a single instance.
            lock (_objSync)
            {
                if (_instance == null)
                { 
                    _instance = new NewImageFileNameProvider();
                }
            }
           
            return _instance;
        }
    }
}
