/*
 * Declares listeners for property edits: committed changes bring new and old settings,
 * OnDataUnchanged brings only the old map, and transient changes carry a group-level flag.
 */
namespace valsaVia.Interface
{
    public interface IPropertyEventListener
    {
        void OnDataChanged(ISettingBucket settingBucketNew, ISettingBucketMap settingBucketOld);
        void OnDataChanged(ShapeDataSettings settingsNew, ShapeDataSettings settingsOld);
        void OnDataUnchanged(ISettingBucketMap settingBucketOld);

        void OnTransientDataChanged(ShapeDataSettings settings, bool bGroupLevel);
        void OnTransientDataChanged(ISettingBucketMap settingBucket, bool bGroupLevel);
    }
}
