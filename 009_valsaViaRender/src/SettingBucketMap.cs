/*
 * Maps shapes to their setting buckets. The Add overloads store a bucket per shape, replacing any
 * earlier entry, merge another map, or give every child of a group the same bucket. CopyFrom and
 * Clone make a map whose keys are the same shape objects but whose buckets are fresh copies made
 * through SettingBucket.CopyFrom.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using System.Collections;
using System.Windows.Forms;

namespace valsaVia.Render
{
    /// <summary>
    /// Contains the setting information of multiple child shapes in a shape group.
    /// </summary>
    public class SettingBucketMap : ISettingBucketMap
    {
        //主体数据容器
        private Dictionary<IShape, ISettingBucket> _vBuckets;


        public SettingBucketMap()
        {
            _vBuckets = new Dictionary<IShape, ISettingBucket>();
        }

        public void Clear()
        {
            _vBuckets.Clear();
        }

        /// <summary>
        /// A null shape is ignored, since a dictionary key cannot be null. An existing key gets its
        /// bucket replaced instead of throwing as Dictionary.Add would.
        /// </summary>
        public void Add(IShape shape, ISettingBucket bucket)
        {
            if (shape == null)
                return;

            if (_vBuckets.ContainsKey(shape))
            {
                _vBuckets[shape] = bucket;
                return;
            }

            _vBuckets.Add(shape, bucket);
        }

        /// <summary>
        /// Merges another map entry by entry; for shapes present in both, the incoming bucket wins.
        /// </summary>
        public void Add(ISettingBucketMap map)
        {
            if (map == null)
                return;

            foreach (KeyValuePair<IShape, ISettingBucket> kvp in map)
            {
                this.Add(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Every child receives the same bucket instance, so a change made through one child's
        /// bucket is seen by all of them.
        /// </summary>
        public void Add(ShapeGroup shape, ISettingBucket bucket)
        {
            if (shape == null)
                return;

            foreach (ChildShapeInfo sinfo in shape)
            {
                this.Add(sinfo.Shape, bucket);
            }
        }

        /// <summary>
        /// Returns null for a shape that has no entry.
        /// </summary>
        public ISettingBucket GetSettingBucket(IShape shape)
        {
            if (_vBuckets.ContainsKey(shape))
            {
                return _vBuckets[shape];
            }

            return null;
        }


        #region Implementation of IEnumerable<KeyValuePair<IShape,ISettingBucket>>
        /// <summary>
        /// IEnumerable支持
        /// </summary>
        /// <returns></returns>
        public IEnumerator<KeyValuePair<IShape, ISettingBucket>> GetEnumerator()
        {
            foreach (KeyValuePair<IShape, ISettingBucket> kvp in _vBuckets)
            {
                yield return kvp;
            }
        }
        #endregion





        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// 数目
        /// </summary>
        public int Count
        {
            get
            {
                if (_vBuckets != null)
                {
                    return _vBuckets.Count;
                }
                else
                {
                    return 0;
                }
            }
        }


        /// <summary>
        /// Clears first, then fills the map with fresh SettingBucket copies of the source's
        /// buckets, so the source's own bucket objects are not shared.
        /// </summary>
        public void CopyFrom(ISettingBucketMap data)
        {
            Clear();

            if (data == null)
                return;

            Dictionary<IShape, ISettingBucket> dataMap = data.Data;
            if (dataMap == null)
                return;



            foreach (KeyValuePair<IShape, ISettingBucket> kvp in dataMap)
            {
                //拷贝数据
                ISettingBucket bucket = new SettingBucket();
                bucket.CopyFrom(kvp.Value);
                _vBuckets.Add(kvp.Key, bucket);
            }

        }


        /// <summary>
        /// 数据
        /// </summary>
        public Dictionary<IShape, ISettingBucket> Data
        {
            // Exposes the live dictionary, so callers that change it change this map.
            get { return _vBuckets; }
        }



        #region ICloneable Member

        /// <summary>
        /// Copies through CopyFrom, so the clone shares the shape keys but has its own buckets.
        /// </summary>
        public object Clone()
        {
            SettingBucketMap sbm1 = new SettingBucketMap();
            sbm1.CopyFrom(this);

            return sbm1;
        }

        #endregion
    }
}
