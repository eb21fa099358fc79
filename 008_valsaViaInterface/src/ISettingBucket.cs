/*
 * Declares a cloneable, enumerable container of DataSettingsItem entries keyed by an int type,
 * each holding IDataSettings and optionally a specified ShapeElementaryPropertyType.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public interface ISettingBucket:ICloneable,IEnumerable<DataSettingsItem>
    {
        bool IsGroupLevel { get; set;}

        IDataSettings GetDataSettings(int type);

        ShapeElementaryPropertyType GetSpecifiedProperty(int type);
       
        void SetDataSettings(int type, IDataSettings settings);

        /// <summary>
        /// This overload also records the specified property that GetSpecifiedProperty later reads
        /// for the same type.
        /// </summary>
        void SetDataSettings(int type, IDataSettings settings, ShapeElementaryPropertyType specifiedProperty);
       

        bool ContainDataSettings(int type);
        void RemoveDataSettings(int type);

        void Clear();
        
        int Count { get;}
        void CopyFrom(ISettingBucket data);
    }
}
