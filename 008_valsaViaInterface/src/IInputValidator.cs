namespace valsaVia.Interface
{
    /// <summary>
    /// Provide a validation mechanism on user's interactive input. For example,
    /// a Numeric input validator to ensure the input is a valid real number.
    /// </summary>
    public interface IInputValidator
    {
        /// <summary>
        /// When false is returned, strErr holds a message for the user.
        /// </summary>
        bool IsDataValid(string strInput, out string strErr);
    }

}
