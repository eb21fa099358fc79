/*
 * Puts four inherited settings before a property grid with localized category, display name and
 * description attributes, all keyed into Properties.Resources. Each property hides the base one
 * with new and only forwards to it, so the values live in GeneralSettings and the grid edits the
 * same data other code reads. RefreshUI makes the grid read the descriptions and values again.
 */
using System.ComponentModel;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The general settings as the property grid of the general settings page edits them: each
    /// setting with its name, description and category from the resources.
    /// </summary>
    public class CustomGeneralSettings : GeneralSettings
    {
        /// <summary>
        /// The three precision settings share one category key, so the grid files them under the
        /// same category.
        /// </summary>
        [LocalizedCategory("CustomGeneralSettings_CategoryPrecision", typeof(Properties.Resources))]
        [LocalizedDisplayName("CustomGeneralSettings_DistancePrecisionDispName", typeof(Properties.Resources))]
        [LocalizedDescription("CustomGeneralSettings_DistancePrecisionDescription", typeof(Properties.Resources))]
        public new int DistancePrecision
        {
            // Pure forwarding with no storage of its own: code that holds this object as
            // GeneralSettings reaches the base property directly and still sees the same value.
            get { return base.DistancePrecision; }
            set { base.DistancePrecision = value; }
        }

        [LocalizedCategory("CustomGeneralSettings_CategoryPrecision", typeof(Properties.Resources))]
        [LocalizedDisplayName("CustomGeneralSettings_AreaPrecisionDispName", typeof(Properties.Resources))]
        [LocalizedDescription("CustomGeneralSettings_AreaPrecisionDescription", typeof(Properties.Resources))]
        public new int AreaPrecision
        {
            get { return base.AreaPrecision; }
            set { base.AreaPrecision = value; }
        }

        [LocalizedCategory("CustomGeneralSettings_CategoryPrecision", typeof(Properties.Resources))]
        [LocalizedDisplayName("CustomGeneralSettings_AnglePrecisionDispName", typeof(Properties.Resources))]
        [LocalizedDescription("CustomGeneralSettings_AnglePrecisionDescription", typeof(Properties.Resources))]
        public new int AnglePrecision
        {
            get { return base.AnglePrecision; }
            set { base.AnglePrecision = value; }
        }

        /// <summary>
        /// This setting is filed under a separate image view category; its name and description
        /// keys carry a different prefix from the others.
        /// </summary>
        [LocalizedCategory("CustomGeneralSettings_CategoryImageView", typeof(Properties.Resources))]
        [LocalizedDisplayName("GeneralSettingsPropertyDescriptor_ZoomAroundMouse", typeof(Properties.Resources))]
        [LocalizedDescription("GeneralSettingsPropertyDescriptor_ZoomAroundMouseDesc", typeof(Properties.Resources))]
        public new bool ZoomAroundMousePosition
        {
            get { return base.ZoomAroundMousePosition; }
            set { base.ZoomAroundMousePosition = value; }
        }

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
