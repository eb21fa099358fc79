/*
 * Keeps two ShapePropertySettings sets side by side, one for individual shapes and one for group
 * rendering, and routes reads and edits to whichever set is active. The active set is chosen by
 * the GroupRenderingType stored in the misc settings of the group set's current bucket, so
 * CurrentSettings, OriginalSettings and IsGroupRendering all hang on that one value. SetData fills
 * both sets. The ConstructDataChange methods turn an edit into a map from each shape to a new
 * change bucket, and they also write the same edit into the original buckets.
 */
using System.Collections.Generic;
using System.Linq;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Controls
{
    public class ShapePropertySettingsController
    {
        /// <summary>
        /// Settings for individual rendering, used whenever IsGroupRendering is false.
        /// </summary>
        ShapePropertySettings _settingsNormal;
        /// <summary>
        /// Group-level settings. Its current bucket also carries the GroupRenderingType flag that
        /// decides which of the two sets is active.
        /// </summary>
        ShapePropertySettings _settingsGroupRendering;

        public ShapePropertySettingsController()
        {
            _settingsNormal = new ShapePropertySettings();
            _settingsGroupRendering = new ShapePropertySettings();            
        }

        /// <summary>
        /// Always fills the individual set. A null groupBucket clears the group set instead of
        /// keeping what an earlier call left there, and groupOrgSettings is then ignored.
        /// </summary>
        public void SetData(ISettingBucket bucket, ISettingBucketMap orgSettings, ISettingBucket groupBucket, ISettingBucketMap groupOrgSettings) 
        {
            _settingsNormal.SetData(bucket, orgSettings);

            //group rendering optional
            if (null == groupBucket)
            {
                _settingsGroupRendering.Clear();
                return;
            }

            _settingsGroupRendering.SetData(groupBucket, groupOrgSettings);
        }

        /// <summary>
        /// Overwrites the group current bucket with the individual one and marks it group-level.
        /// The flag is read first and written back last because CopyFrom brings over the individual
        /// bucket's misc settings, which can carry a different GroupRenderingType.
        /// </summary>
        public void CopyPropertiesForGroupRender() 
        {
            //copy all data from normal to group rendering, keeping the current group rendering type
            GroupRenderingType oldType = this.GroupRenderingType;
            ISettingBucket groupData = _settingsGroupRendering.CurrentSettings;
            ISettingBucket normalData = _settingsNormal.CurrentSettings;
            groupData.CopyFrom(normalData);
            groupData.IsGroupLevel = true;
            this.GroupRenderingType = oldType;
        }

        /// <summary>
        /// always use when user switch the radio button between Group & individual
        /// </summary>
        public void SetGroupRendering(bool isGroupRendering)
        {            
            GroupRenderingType type = isGroupRendering ? GroupRenderingType.Group : GroupRenderingType.Individual;
            // The setter only writes into existing misc settings of the group bucket. If there are
            // none, the call has no effect and IsGroupRendering stays false.
            this.GroupRenderingType = type;            
        }

        /// <summary>
        /// only use for group rendering when click on Group button. (rather than individual radio button).         
        /// </summary>
        public ISettingBucketMap ConstructDataChange(bool bGroupRendering) 
        {
            // Unlike the other overload, the map is picked by the argument, not by the active
            // mode. Switching to Group therefore reads the group originals even while Individual
            // is still active.
            ISettingBucketMap originalDatas = this.GetOriginalSettings(bGroupRendering);
                        // if user didn't draw any shapes
            if (null == originalDatas)
            {
                return null;
            }

            // create the new settings
            ShapeMiscSettings data = new ShapeMiscSettings();
            data.GroupRendering = bGroupRendering ? GroupRenderingType.Group : GroupRenderingType.Individual;

            SettingBucketMap changeMap = new SettingBucketMap();
            DataSettingType dataSettingType = DataSettingType.MiscSettings;            
            
            
            foreach (KeyValuePair<IShape, ISettingBucket> pair in originalDatas)
            {
                IShape shape = pair.Key;
                ISettingBucket originalData = pair.Value;

                // Shapes without a bucket are skipped, so the change map can hold fewer entries
                // than the original map.
                if (null == originalData)
                {
                    continue;
                }

                originalData.SetDataSettings((int)dataSettingType, data);

                ISettingBucket changedData = new SettingBucket();
                // For Group, the change starts as a full copy of the group current bucket, so each
                // shape gets every group property. For Individual it carries only the misc
                // settings.
                if (bGroupRendering)
                {
                    changedData.CopyFrom(_settingsGroupRendering.CurrentSettings);
                }
                
                changedData.SetDataSettings((int)dataSettingType, data);
                changedData.IsGroupLevel = bGroupRendering;
                changeMap.Add(shape, changedData);
            }

            return changeMap;  
        }

        /// <summary>
        /// only use for group rendering when user did NOT modify the data for any time, still need to update shape on canvas
        /// </summary>
        public ISettingBucketMap ConstructDataChangeForGroupRendering(bool bGroupRendering)
        {
            // Always uses the group originals and marks every change group-level, even when
            // bGroupRendering is false. Each change bucket holds only the misc settings.
            ISettingBucketMap originalDatas = _settingsGroupRendering.OriginalSettings;
            if (null == originalDatas)
            {
                return null;
            }

            // create the new settings
            ShapeMiscSettings data = new ShapeMiscSettings();
            data.GroupRendering = bGroupRendering ? GroupRenderingType.Group : GroupRenderingType.Individual;

            SettingBucketMap changeMap = new SettingBucketMap();
            DataSettingType dataSettingType = DataSettingType.MiscSettings;

            foreach (KeyValuePair<IShape, ISettingBucket> pair in originalDatas)
            {
                IShape shape = pair.Key;
                ISettingBucket originalData = pair.Value;

                if (null == originalData)
                {
                    continue;
                }

                originalData.SetDataSettings((int)dataSettingType, data);

                ISettingBucket changedData = new SettingBucket();
                changedData.SetDataSettings((int)dataSettingType, data);
                changedData.IsGroupLevel = true;
                changeMap.Add(shape, changedData);
            }

            return changeMap;  
        }

        /// <summary>
        /// data change raised by property settings. NOT use this to construct data change for group rendering
        /// </summary>
        public ISettingBucketMap ConstructDataChange(IDataSettings data, DataSettingType settingType) 
        {
            // Follows the active mode. For example, with the group flag at Group, the group
            // originals are edited and each change bucket gets IsGroupLevel true.
            ISettingBucketMap originalDatas = this.OriginalSettings;
            // if user didn't draw any shapes
            if (null == originalDatas)
            {
                return null;
            }

            ISettingBucketMap changeMap = new SettingBucketMap();
            bool bGroupRendering = this.IsGroupRendering;
            foreach (KeyValuePair<IShape, ISettingBucket> pair in originalDatas) 
            {
                IShape shape = pair.Key;
                ISettingBucket originalData = pair.Value;

                if (null == originalData) 
                {
                    continue;
                }

                originalData.SetDataSettings((int)settingType, data);

                ISettingBucket changedData = new SettingBucket();
                // Each change bucket holds only the one edited setting type, not the shape's other
                // settings.
                changedData.SetDataSettings((int)settingType, data);
                changedData.IsGroupLevel = bGroupRendering;
                changeMap.Add(shape, changedData);
            }
                        
            return changeMap; 
        }

        public ISettingBucketMap GetOriginalSettings(bool bGroupRendering) 
        {
            return bGroupRendering ? _settingsGroupRendering.OriginalSettings : _settingsNormal.OriginalSettings;            
        }

        public void Clear() 
        {
            _settingsGroupRendering.Clear();
            _settingsNormal.Clear();
        }

        public void SetOriginalData(ISettingBucketMap originalNormalData, ISettingBucketMap originalGroupRenderingData) 
        {
            // Copies only into maps that already exist. When a set has no original map, the
            // matching argument is ignored.
            if (null != _settingsNormal.OriginalSettings)
            {
                _settingsNormal.OriginalSettings.CopyFrom(originalNormalData);
            }

            if (null != _settingsGroupRendering.OriginalSettings)
            {
                _settingsGroupRendering.OriginalSettings.CopyFrom(originalGroupRenderingData);
            }
        }

        public void UpdateCurrentSettingsWithData(DataSettingType settingType, IDataSettings settings) 
        {
            // Writes into the current bucket of the active mode, so the mode must be set before an
            // edit meant for it.
            this.CurrentSettings.SetDataSettings((int)settingType, settings);
        }

        public ISettingBucket CurrentSettings
        {
            get 
            {
                return IsGroupRendering ? _settingsGroupRendering.CurrentSettings : _settingsNormal.CurrentSettings;
            }
        }

        public ISettingBucketMap OriginalSettings 
        {            
            get 
            {
                return IsGroupRendering ? _settingsGroupRendering.OriginalSettings : _settingsNormal.OriginalSettings;            
            }
        }

        public bool IsGroupRenderingAvailable 
        {
            get 
            {
                return _settingsGroupRendering.HasData;
            }
        }

        public GroupRenderingType GroupRenderingType 
        {
            get 
            {
                // -1 is returned when the group bucket or its misc settings are missing. It
                // matches neither Group nor Individual, so IsGroupRendering is then false.
                GroupRenderingType type = (GroupRenderingType)(-1);
                ISettingBucket current = _settingsGroupRendering.CurrentSettings;
                ShapeMiscSettings data = null == current ? null : current.GetDataSettings((int)DataSettingType.MiscSettings) as ShapeMiscSettings;
                if (null != data) 
                {
                    type = data.GroupRendering;
                }
                return type;
            }

            set 
            {
                // When the group bucket has no misc settings, the value is dropped.
                ShapeMiscSettings data =  _settingsGroupRendering.CurrentSettings.GetDataSettings((int)DataSettingType.MiscSettings) as ShapeMiscSettings;
                if (null != data) 
                {
                    data.GroupRendering = value;
                }
            }
        }

        public bool IsGroupRendering 
        {
            get 
            {
                return GroupRenderingType.Group == this.GroupRenderingType;
            }
        }       
    }    
}
