using System;
using System.Text;

namespace valsaVia.Utility
{
    /// <summary>
    /// Whenever you need to handle a series of operations and record the errors
    /// you can use this helper class
    /// This helper class is useful when you don't want to interrupt the batch operation
    /// (for example, batch process many images) and you want to show the final error message later
    /// like a review, instead of the exception prompt.
    /// </summary>
    public class SeriesErrorHandler
    {
        /// <summary>
        /// The builder is created on the first AddError, so a null builder doubles as the "no
        /// errors" state that HasErrors reads.
        /// </summary>
        private StringBuilder _strError = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public SeriesErrorHandler()
        {

        }

        /// <summary>
        /// Add error message
        /// </summary>
        /// <param name="strErr">descriiption of error</param>
        /// <param name="ex">exception information</param>
        public void AddError(string strErr, Exception ex)
        {
            if (_strError == null)
            {
                _strError = new StringBuilder();
            }

            _strError.Append(strErr);
            // Each entry is the caller's text followed directly by the full exception text, ending
            // with one line break. No separator is added between the message and the exception.
            _strError.Append(ex.ToString());
            _strError.AppendLine();
        }

        /// <summary>
        /// Get all the error
        /// </summary>
        /// <returns></returns>
        public string GetAllErrors()
        {
            return _strError == null ? string.Empty : _strError.ToString();
        }

        /// <summary>
        /// Whether we have any errors
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return (_strError != null);
            }
        }
    }
}
