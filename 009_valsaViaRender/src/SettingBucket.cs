/*
 * Holds a shape's data settings as a list of items keyed by an integer type, plus a flag for
 * whether they apply at group level. Lookups scan the list and use the first item with a matching
 * type. The setters replace an existing item of that type or append a new one, so a bucket filled
 * only through them keeps one item per type. CopyFrom and Clone build deep copies by cloning each
 * settings object, and the bucket can be enumerated item by item.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class SettingBucket : ISettingBucket
    {
        #region Constructor

        public SettingBucket()
        {
            _isAppliedOnGroupLevel = false;

            _vSettings = new List<DataSettingsItem>();
        }
        #endregion
        #region ISettingBucket Member


        /// <summary>
        /// Returns the settings stored for the type, or null when none exists. A request for type 3
        /// with no entry of its own falls back to the type 2 entry and returns its EmbeddedImage
        /// when that entry holds FillSettings.
        /// </summary>
        public IDataSettings GetDataSettings(int type)
        {

            DataSettingsItem item = FindItem(type);
            if (item != null)
               return item.Settings;


            //如果type为fill data type，则从fill settings中取得嵌入图像
            if (type == 3)
            {
                item = FindItem(2);
                if (item != null)
                {
                    FillSettings fillSettings = item.Settings as FillSettings;
                    if (fillSettings != null)
                    {
                        return fillSettings.EmbeddedImage;
                    }
                }

            }




            return null;

        }
        public ShapeElementaryPropertyType GetSpecifiedProperty(int type)
        {
            foreach (DataSettingsItem item in _vSettings)
            {
                if (item.DataType == type)
                {
                    return item.SpecifedProperty;
                }
            }

            // Types with no entry report None rather than failing.
            return ShapeElementaryPropertyType.None;
        }



        /// <summary>
        /// Replaces the settings of the first item with this type and leaves its specified property
        /// as it was; a new item is appended only when no item matches.
        /// </summary>
        public void SetDataSettings(int type, IDataSettings settings)
        {
            foreach (DataSettingsItem item in _vSettings)
            {
                if (item.DataType == type)
                {
                    item.Settings = settings;
                    return;
                }
            }

            DataSettingsItem setitem = new DataSettingsItem(type, settings);
            _vSettings.Add(setitem);
        }

        /// <summary>
        /// Works like the two-argument overload, but also overwrites the specified property of a
        /// matching item.
        /// </summary>
        public void SetDataSettings(int type, IDataSettings settings, ShapeElementaryPropertyType specifiedProperty)
        {
            foreach (DataSettingsItem item in _vSettings)
            {
                if (item.DataType == type)
                {
                    item.Settings = settings;
                    item.SpecifedProperty = specifiedProperty;
                    return;
                }
            }

            DataSettingsItem setitem = new DataSettingsItem(type, settings, specifiedProperty);
            _vSettings.Add(setitem);
        }



        public bool ContainDataSettings(int type)
        {
            foreach (DataSettingsItem gitem in _vSettings)
            {
                if (gitem.DataType == type)
                {
                    return true;
                }
            }

            return false;
        }


        #endregion



        #region Private Variables
        /// <summary>
        /// 成员变量，存储设置
        /// </summary>
        private List<DataSettingsItem> _vSettings;
        /// <summary>
        /// Read and written only through IsGroupLevel, and carried over by CopyFrom and Clone.
        /// </summary>
        private bool _isAppliedOnGroupLevel;
         
        #endregion

        /// <summary>
        /// Group level get/set
        /// </summary>
        public bool IsGroupLevel
        {
            get
            {
                return _isAppliedOnGroupLevel;
            }
            set
            {
                _isAppliedOnGroupLevel = value;
            }
        }
        /// <summary>
        /// setting数目
        /// </summary>
        public int Count
        {
            get
            {
                if (_vSettings != null)
                    return _vSettings.Count;
                else
                    return 0;
            }
        }




        /// <summary>
        /// Removes every item with this type, not just the first.
        /// </summary>
        public void RemoveDataSettings(int type)
        {
            int count = (_vSettings == null) ? 0 : _vSettings.Count;
            // Walking backwards stops RemoveAt from shifting an unvisited item into the current
            // index, which a forward loop would skip.
            for (int i = count - 1; i >= 0; i--)
            {
                if (_vSettings[i].DataType == type)
                {
                    _vSettings.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 清空设置
        /// </summary>
        public void Clear()
        {
            if (_vSettings != null)
            {
                _vSettings.Clear();
            }
        }

         



        /// <summary>
        /// Replaces this bucket's contents with clones of the source's settings. A null source
        /// leaves the bucket empty, with its group flag unchanged.
        /// </summary>
        public void CopyFrom(ISettingBucket data)
        {
             
            // Clearing first means items whose types are absent from the source do not survive the
            // copy.
            Clear();

            if (data == null)
                return;

            IsGroupLevel = data.IsGroupLevel;

            foreach (DataSettingsItem vsi in data)
            {
                int Type = vsi.DataType;

                // The clone gives this bucket its own settings object, so later edits to the
                // source do not reach it.
                IDataSettings ids = (IDataSettings)(vsi.Settings.Clone());
                DataSettingsItem setitem = new DataSettingsItem(vsi.DataType, ids);
                _vSettings.Add(setitem);
            }
        }



        #region ICloneable Member

        /// <summary>
        /// Makes a deep copy holding the group flag and, for each item, its type, a cloned settings
        /// object and its specified property.
        /// </summary>
        public object Clone()
        {
            SettingBucket sb1 = new SettingBucket();
            
            sb1.IsGroupLevel = this.IsGroupLevel;

            foreach (DataSettingsItem vsi in _vSettings)
            {
                // Going through SetDataSettings means two source items of the same type collapse
                // into one, with the later one winning.
                sb1.SetDataSettings(vsi.DataType, (IDataSettings)(vsi.Settings.Clone()), vsi.SpecifedProperty);
            }

            return sb1;
        }

        #endregion

        #region IEnumerable<DataSettings> Member

        /// <summary>
        /// Iterates the live list, so adding or removing items during enumeration makes the list's
        /// enumerator throw.
        /// </summary>
        public IEnumerator<DataSettingsItem> GetEnumerator()
        {
            foreach (DataSettingsItem item in _vSettings)
            {
                yield return item;
            }
        }

        #endregion

        #region IEnumerable Member

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// 寻找类型为type的设置项目
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private DataSettingsItem FindItem(int type)
        {
            // Returns the first item of the type, or null when none matches.
            DataSettingsItem item = null;
            foreach (DataSettingsItem gitem in _vSettings)
            {
                if (gitem.DataType == type)
                {
                    item = gitem;
                    break;
                }
            }

            return item;
        }
    }

    
}
