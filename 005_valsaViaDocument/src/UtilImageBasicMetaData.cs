/*
 * Reads image orientation and GPS position from the property items of a System.Drawing Image into
 * an ImageBasicMetaData object. ReadBasicMetaData clears the target and indexes the image's
 * property items by Id once. It then passes that dictionary to the orientation and GPS readers, so
 * every lookup works on the same set of items. Each reader looks up fixed numeric ids, decodes the
 * item through ImagePropertyHelper and converts it to a number. The GPS reader needs both latitude
 * and longitude before writing anything, and reads altitude and image direction only after that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using System.Drawing.Imaging;
using valsaVia.Utility;

namespace valsaVia.Document
{
    /// <summary>
    /// UtilImageBasicMetaData, 图像基础Meta数据处理类
    /// </summary>
    public class UtilImageBasicMetaData
    {
        #region Public Method

        /// <summary>
        /// 从指定的Image中读取基础的Meta数据，
        /// 输出读取到的数据到MetaData对象中
        /// </summary>
        /// <param name="img">指定的图像对象</param>
        /// <param name="metaData">输出的Meta数据</param>
        public static void ReadBasicMetaData(Image img, ImageBasicMetaData metaData)
        {
            //检查对象
            if (img == null || metaData == null)
                return;

            //清空数据
            metaData.Clear();

            //获取属性Item
            Dictionary<int, PropertyItem> vItems = GetPropertyItems(img);

            //读取Image Exif的方向
            metaData.ImageExifOrientation = ReadOrientationInfo(vItems);

            //读取GPS位置信息
            ReadGPSData(vItems, metaData.GPSData);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// 从指定的Image对象中，读取Meta方向信息
        /// </summary>
        /// <param name="vItems">Image中的PropertyItems</param>
        /// <returns>Image的Exif方向信息</returns>
        private static ExifImageOrientation ReadOrientationInfo(Dictionary<int, PropertyItem> vItems)
        {
            // Starts at -1, so a missing item or a decoded value that is not UInt16 returns this
            // marker instead of an orientation; the enum cast accepts -1 even if no member has
            // that value.
            ExifImageOrientation vOrientation = (ExifImageOrientation)(-1);

            // Id of the property item read as the orientation.
            int nTag = 274;

            //如果包含指定的Tag
            if (vItems.ContainsKey(nTag))
            {
                PropertyItem item = vItems[nTag];
                Object value = ImagePropertyHelper.GetValue(item);

                // Only a UInt16 decoded value is accepted; any other decoded type leaves the -1
                // result in place.
                if (value is UInt16)
                {
                    UInt16 orientationValue = (UInt16)value;
                    // The cast does not check the number against the enum members, so an undefined
                    // value passes through unchanged.
                    vOrientation = (ExifImageOrientation)orientationValue;
                }
            }

            return vOrientation;
        }
        /// <summary>
        /// 读取图像的GPS元数据:
        /// 数据输出到data对象中
        /// </summary>
        /// <param name="vItems">需要提取的Item</param>
        /// <param name="data">图像的GPs数据</param>
        /// <returns>是否执行成功</returns>
        private static bool ReadGPSData(Dictionary<int, PropertyItem> vItems, ImageGPSData data)
        {
            //纬度
            double latitude;
            // Latitude and longitude must both resolve; if either fails the method returns before
            // touching data, so a partial position is never written.
            if (GetLatitude(vItems, out latitude) == false)
                return false;

            //经度
            double longitude;
            if (GetLongitude(vItems, out longitude) == false)
                return false;

            data.Latitude = latitude;
            data.Longitude = longitude;

            //高度
            double dAltitude;
            // Altitude is optional: when it cannot be read, data.Altitude keeps whatever value it
            // already held.
            if (GetAltitude(vItems, out dAltitude) == true)
                data.Altitude = dAltitude;

            //方向
            double dDirection;
            if (GetImageDirection(vItems, out dDirection) == true)
            {
                data.ImageDirection = dDirection;
            }
            else
            {
                // Unlike altitude, a missing direction is written explicitly as -361.0. This is
                // the same value GetImageDirection leaves in its out parameter on failure, and it
                // lies outside -360 to 360.
                data.ImageDirection = -361.0;
            }

            return true;
        }

        /// <summary>
        /// 根据System.Drawing.Image对象获取相应的属性Item列表
        /// </summary>
        /// <param name="img">指定的Image</param>
        /// <returns>属性列表</returns>
        private static Dictionary<int, PropertyItem> GetPropertyItems(Image img)
        {
            Dictionary<int, PropertyItem> vItems
                = new Dictionary<int, PropertyItem>();

            if (img == null || img.PropertyItems == null)
                return vItems;

            // Items are keyed by Id. When two items share an Id the first one wins and later ones
            // are skipped, where Add alone would throw on the duplicate key.
            foreach (PropertyItem item in img.PropertyItems)
            {
                if (vItems.ContainsKey(item.Id) == false)
                    vItems.Add(item.Id, item);
            }

            return vItems;
        }

        /// <summary>
        /// 读取Image中的导航方向属性
        /// </summary>
        /// <param name="vItems">Items</param>
        /// <param name="nTag">Tag名称</param>
        /// <returns>导航方向</returns>
        private static NavigationDirection GetNavigationDirection(Dictionary<int, PropertyItem> vItems, int nTag)
        {
            // -1 is returned when the reference item is absent, and the latitude and longitude
            // switches send that to their failing default branch.
            NavigationDirection vNavigation
                 = (NavigationDirection)(-1);

            //如果包含指定的Item
            if (vItems.ContainsKey(nTag))
            {
                PropertyItem item = vItems[nTag];
                vNavigation = ImagePropertyHelper.GetNavigationDirection(item);
            }

            return vNavigation;
        }

        /// <summary>
        /// 获取图像中的纬度值:
        /// 
        /// 注意：如果不存在相应的数据，则返回FALSE
        /// </summary>
        /// <param name="vItems">元素</param>
        /// <param name="latitude">纬度值</param>
        /// <returns>是否获取成功</returns>
        private static bool GetLatitude(Dictionary<int, PropertyItem> vItems, out double latitude)
        {
            PropertyItem item = null;
            // Id 2 holds the degree-minute-second value and id 1 its direction reference; both are
            // needed for success.
            int nTag = 2;
            bool bFind = false;
            latitude = 0.0;

            //如果包含指定的Tag
            if (vItems.ContainsKey(nTag))
            {
                item = vItems[nTag] as PropertyItem;
                //获取度分秒格式的值
                MeasureDMS latValue
                    = ImagePropertyHelper.GetMeasureDMSValue(item);

                //如果不存在度分秒格式的值
                if (latValue == null)
                    return false;

                //获取GPS中的Label
                NavigationDirection navigationDir
                     = GetNavigationDirection(vItems, 1);

                //判断纬度
                switch (navigationDir)
                {
                    // The sign comes from the reference: North keeps the value positive and South
                    // negates it, so a GetValue result of 30.5 with South gives -30.5. East, West
                    // or the -1 marker return false.
                    case NavigationDirection.North:
                        latitude = latValue.GetValue();
                        bFind = true;
                        break;
                    case NavigationDirection.South:
                        latitude = -latValue.GetValue();
                        bFind = true;
                        break;
                    case NavigationDirection.East:
                    case NavigationDirection.West:
                    default:
                        return false;
                }
            }

            // Reached with false only when the id 2 item is absent, leaving latitude at 0.0.
            return bFind;
        }
        /// <summary>
        /// 获取图像中的经度值:
        /// 
        /// 注意：如果不存在相应的数据，则返回FALSE
        /// </summary>
        /// <param name="vItems">元素</param>
        /// <param name="longitude">经度值</param>
        /// <returns>是否获取成功</returns>
        private static bool GetLongitude(Dictionary<int, PropertyItem> vItems, out double longitude)
        {
            PropertyItem item = null;
            // Same scheme as GetLatitude, with id 4 for the value and id 3 for its reference.
            int nTag = 4;
            bool bFind = false;
            longitude = 0.0;

            //如果包含指定的Tag
            if (vItems.ContainsKey(nTag))
            {
                item = vItems[nTag];
                //获取度分秒格式的值
                MeasureDMS longValue
                    = ImagePropertyHelper.GetMeasureDMSValue(item);

                //如果不存在度分秒格式的值
                if (longValue == null)
                    return false;

                //获取GPS中的Label
                NavigationDirection navigationDir
                    = GetNavigationDirection(vItems, 3);

                //判断经度
                switch (navigationDir)
                {
                    // East keeps the value positive and West negates it, so 120.25 with West gives
                    // -120.25; North, South or the -1 marker mean failure with longitude at 0.0.
                    case NavigationDirection.East:
                        longitude = longValue.GetValue();
                        bFind = true;
                        break;
                    case NavigationDirection.West:
                        longitude = -longValue.GetValue();
                        bFind = true;
                        break;
                    case NavigationDirection.North:
                    case NavigationDirection.South:
                    default:
                        return false;
                }
            }

            return bFind;
        }

        /// <summary>
        /// 获取图像中的海拔值:
        /// 
        /// 注意：如果不存在相应的数据，则返回FALSE
        /// </summary>
        /// <param name="vItems">元素</param>
        /// <param name="altitude">海拔值</param>
        /// <returns>是否获取成功</returns>
        private static bool GetAltitude(Dictionary<int, PropertyItem> vItems, out double altitude)
        {
            // Only id 6 is read, and only a Fraction result counts. No reference item is
            // consulted, so the altitude is never negated here.
            int nTag = 6;
            bool bFind = false;
            altitude = 0.0;

            //如果包含指定的Tag
            if (vItems.ContainsKey(nTag))
            {
                PropertyItem item = vItems[nTag];
                Object value = ImagePropertyHelper.GetValue(item);
                Fraction fValue = value as Fraction;

                //如果内容为分数
                if (fValue != null)
                {
                    // The altitude is whatever DoubleValue yields for the decoded fraction.
                    altitude = fValue.DoubleValue;
                    bFind = true;
                }
            }

            return bFind;
        }
        /// <summary>
        /// 获取图像中的图像方向值:
        /// 
        /// 注意：如果不存在相应的数据，则返回FALSE
        /// </summary>
        /// <param name="vItems">元素</param>
        /// <param name="direction">图像方向值</param>
        /// <returns>是否获取成功</returns>
        private static bool GetImageDirection(Dictionary<int, PropertyItem> vItems, out double direction)
        {
            // Id 16 holds a text label and id 17 the direction. The value is read only when the
            // label is present and equals "T" ignoring case, so any other label, including an
            // empty one, fails. Each false return leaves direction at its initial -361.0.
            int nLabelTag = 16;
            int nValueTag = 17;
            bool bFind = false;

            //初始化
            direction = -361.0;

            //查询标签
            if (vItems.ContainsKey(nLabelTag) == false)
                return false;

            PropertyItem item = vItems[nLabelTag];
            Object value = ImagePropertyHelper.GetValue(item);
            // A label that decodes to something other than a string becomes null here and then
            // fails the empty check.
            string strLabelValue = value as string;

            //标签内容为空
            if (string.IsNullOrEmpty(strLabelValue) == true)
                return false;

            if (strLabelValue.Equals("T",
                StringComparison.InvariantCultureIgnoreCase) == false)
                return false;

            //查询方向
            if (vItems.ContainsKey(nValueTag) == false)
                return false;

            item = vItems[nValueTag];
            value = ImagePropertyHelper.GetValue(item);
            // A direction that does not decode to a Fraction leaves bFind false and direction at
            // -361.0.
            Fraction fValue = value as Fraction;

            //如果内容为分数
            if (fValue != null)
            {
                direction = fValue.DoubleValue;
                bFind = true;
            }

            return bFind;
        }

        #endregion
    }
}
