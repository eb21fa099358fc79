using System.ComponentModel;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The general settings as the property grid of the general settings page edits them.
    /// </summary>
    public class CustomGeneralSettings : GeneralSettings
    {
        /// <summary>
        /// Drops the property grid's cached descriptions, so it shows the values (and texts of
        /// the current culture) anew.
        /// </summary>
        public void RefreshUI()
        {
            TypeDescriptor.Refresh(this);
        }
    }
}
