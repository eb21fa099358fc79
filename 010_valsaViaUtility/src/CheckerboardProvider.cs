/*
 * Shares one checkerboard bitmap across the whole process through a lazily created single
 * instance. Settings passed to UpdateData are stored. The bitmap is built on the first read of
 * Bitmap, or at once if a bitmap already exists and the settings changed. ReleaseResources frees
 * the bitmap, and the next read builds it again from the stored settings.
 */
using System;
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// 单例类，提供当前选择的位图信息
    /// </summary>
    public class CheckerboardProvider
    {
        private Bitmap _bmp = null;
        private CheckerboardSettings _data = null;

        private CheckerboardProvider()
        {
            _data = new CheckerboardSettings();
        }

        public static CheckerboardProvider GetInstance()
        {
            // The lock makes sure two threads calling at once get the same instance.
            lock (_objSync)
            {
                if (_instance == null)
                {
                    _instance = new CheckerboardProvider();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 释放内部占用的资源
        /// </summary>
        public void ReleaseResources()
        {
            if (_bmp != null)
            {
                _bmp.Dispose();
                _bmp = null;
            }
        }

        public void UpdateData(CheckerboardSettings data)
        {
            // With no bitmap yet, only the settings are stored, and building waits for the next
            // read of Bitmap.
            if (_bmp == null)
            {
                _data.CopyFrom(data);
                return;
            }

            // 是否已有，或者是否是同一个值
            if (!_data.Equals(data))
            {
                _data.CopyFrom(data);
                _bmp = UtilCheckboard.CreateBitmap(_data);
            }
        }

        public Bitmap Bitmap
        {
            get
            {
                // Lazy creation: the first read, and the first read after ReleaseResources, build
                // from the stored settings. The result is null if the size is 0 or less.
                if (_bmp == null)
                {
                    _bmp = UtilCheckboard.CreateBitmap(_data);
                }

                return _bmp;
            }
        }



        private static object _objSync = new object();
        private static CheckerboardProvider _instance = null;
    }
}
