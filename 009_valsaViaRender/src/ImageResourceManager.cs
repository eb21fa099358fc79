/*
 * Owns one ImageStorage and the ImageDrawer bound to it, and keeps that storage in step with one
 * of three sources: embedded image bytes with processing options, a bulleted list's image bullet,
 * or a ready Image. Byte sources are hashed with CRC32 and decoded again only when the hash, and
 * for embedded images the options, differ from what is stored. Missing data or a failed decode
 * clears both storage and options. The stored CRC is the key that the next update compares
 * against.
 */
using System;
using System.IO;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ImageResourceManager
    {
        private ImageDrawer _imgDrawer;
        private ImageStorage _imgStorage;
        private ImageSimpleOptions _options;

        public ImageResourceManager()
        {
            // Storage is created first because the drawer keeps a reference to it.
            _imgStorage = new ImageStorage();
            _imgDrawer = new ImageDrawer(_imgStorage);
            _options = new ImageSimpleOptions();
        }

		public void Clear()
		{
			_imgStorage.Clear();
			_options.Reset();
		}

        public void UpdateImage(EmbeddedImage imgSettings)
        {
            // With no data imgCRC stays 0 and bFlag stays false, which ends in Clear.
            uint imgCRC = 0;
            bool bFlag = false;

            if (imgSettings.ImageData != null && imgSettings.ImageData.Length > 0) {
                imgCRC = CRC32.CalcCrc32(imgSettings.ImageData);

                // Options take part in the match because the stored bitmap is the processed
                // result, which depends on them.
                if (imgCRC == _imgStorage.ImageCRC && _options.Equals(imgSettings.ImageOptions))
                {
					bFlag = true;
                }
                else
                {
                    Bitmap bmp = null;
                    Stream stream = null;

                    if (UtilImage.ReadImageFromBinary(imgSettings.ImageData, out bmp, out stream))
                    {
                        bFlag = true;

                        if (ProcessImageHelper.NeedProcessImage(imgSettings.ImageOptions))
                        {
							// The processed bitmap replaces the decoded one, which is disposed
							// right away.
							Bitmap bmp1 = ProcessImageHelper.ProcessImage(bmp, imgSettings.ImageOptions);
							bmp.Dispose();
							bmp = bmp1;
						} // if

						_imgStorage.SetImage(bmp, stream);
					} // if

					// Copied even when decoding fails, but Clear below then resets them.
					_options.CopyFrom(imgSettings.ImageOptions);
				} // if
            } // if

			// The CRC is recorded only after a match or a successful decode, so a failure never
			// leaves a key for bytes that were not loaded.
			if (bFlag)
			{
				_imgStorage.ImageCRC = imgCRC;
			}
			else
			{
				Clear();
			} // if
        }

		public void UpdateImage(BulletedListSettings data)
		{
			if (data == null || data.BulletType != BulletType.Image || data.BulletImage.DataLength <= 0)
			{
				Clear();
				return;
			}

			uint imgCRC = 0;
			bool bFlag = false;
			imgCRC = CRC32.CalcCrc32(data.BulletImage.ImageData);

			// Bullets have no processing options, so the hash alone decides whether to decode
			// again.
			if (imgCRC == _imgStorage.ImageCRC)
			{
				bFlag = true;
			}
			else
			{
				Bitmap bmp = null;
				Stream stream = null;

				if (UtilImage.ReadImageFromBinary(data.BulletImage.ImageData, out bmp, out stream))
				{
					bFlag = true;
					_imgStorage.SetImage(bmp, stream);
				} // if
			} // if

			if (bFlag)
			{
				_imgStorage.ImageCRC = imgCRC;
			}
			else
			{
				Clear();
			} // if
		} // UpdateImage

		/// <summary>
		/// With no bytes to hash the CRC is reset to 0, so the next byte-based update decodes
		/// unless its data hashes to 0.
		/// </summary>
		public void UpdateImage(Image image)
		{
			if (image == null)
			{
				Clear();
				return;
			}

			_imgStorage.SetImage(image, null);
			_imgStorage.ImageCRC = 0;
		} // UpdateImage

        public Image Image
        {
            get {
                return _imgStorage.Image;
            }
        }

        public ImageDrawer ImageDrawer
        {
            get {
                return _imgDrawer;
            }
        }
    }
}
