using System;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The image property (EXIF) tags the program knows: those named in ImagePropertyType. Only
    /// these are carried over to exported images.
    /// </summary>
    public class SupportedExif
    {
        private static SupportedExif s_instance;
        private static readonly object s_sync = new object();
        private readonly HashSet<int> _supported = new HashSet<int>();

        public static SupportedExif GetInstance()
        {
            lock (s_sync)
            {
                if (s_instance == null)
                {
                    s_instance = new SupportedExif();
                }
                return s_instance;
            }
        }

        private SupportedExif()
        {
            foreach (object value in Enum.GetValues(typeof(ImagePropertyType)))
            {
                _supported.Add(Convert.ToInt32(value));
            }
        }

        public bool IsSupported(ImagePropertyType type)
        {
            return _supported.Contains((int)type);
        }
    }
}
