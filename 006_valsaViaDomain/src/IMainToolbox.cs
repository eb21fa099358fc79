using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Provides functions for main toolbox 
    /// </summary>
    public interface IMainToolbox
    {
        /// <summary>
        /// Sets the extended button provider
        /// </summary>
        IExtendedButtonsProvider ExtendedButtonsProvider { set; }

        /// <summary>
        /// Sets up extended buttons
        /// </summary>
        void SetupExtendedButtons();

        /// <summary>
        /// Hooks up event for a child button
        /// </summary>
        /// <param name="item"></param>
        void HookupEventForButton(ToolStripItem item);

        /// <summary>
        /// Removes event for a child button
        /// </summary>
        /// <param name="item"></param>
        void RemoveEventForButton(ToolStripItem item);

        /// <summary>
        /// Enables(or disables) buttons with a specific category type
        /// </summary>
        /// <param name="type">Button category type</param>
        /// <param name="bEnabled">Whether enable them or not</param>
        void EnableCategoryButton(ButtonCategoryType type, bool bEnabled);
    }
}
