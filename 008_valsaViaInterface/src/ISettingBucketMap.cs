/*
 * Declares a cloneable mapping from each IShape to its ISettingBucket; Data is a Dictionary, so
 * each shape key holds at most one bucket there.
 */
using System;
using System.Collections.Generic;

namespace valsaVia.Interface
{
    public interface ISettingBucketMap:IEnumerable<KeyValuePair<IShape,ISettingBucket>>,ICloneable
    {
        void Add(IShape shape, ISettingBucket bucket);
        void Add(ISettingBucketMap map);
        void Clear();
        ISettingBucket GetSettingBucket(IShape shape);
        void CopyFrom(ISettingBucketMap data);
        int Count { get;}
        Dictionary<IShape, ISettingBucket> Data { get;}
    }
}
