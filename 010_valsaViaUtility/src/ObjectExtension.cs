namespace valsaVia.Utility
{
    /// <summary>
    /// Null tests written as calls on the value.
    /// </summary>
    public static class ObjectExtension
    {
        public static bool IsNull(this object obj)
        {
            return obj == null;
        }

        public static bool IsNotNull(this object obj)
        {
            return obj != null;
        }
    }
}
