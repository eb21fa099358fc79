/*
 * Pairs a shape's current setting bucket with a map of original settings. The parameterized
 * constructor and the property setters keep the objects they are given, while SetData stores
 * clones.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Controls
{
	class ShapePropertySettings
	{
		// Current shape's settings.
		private ISettingBucket _settingBucket;
		
		// This may have finer granularity than current settings.
		// The relation between these two will be like this:
		// CurrentDataOb = (DataFromShape && DataFromControl) + OrgDataOb
		private ISettingBucketMap _orgSettings;

		public ShapePropertySettings()
		{
		}

		public ShapePropertySettings(ISettingBucket settingsBucket, ISettingBucketMap orgSettings)
		{
			_settingBucket = settingsBucket;
			_orgSettings = orgSettings;
		}

		public void SetData(ISettingBucket settingsBucket, ISettingBucketMap orgSettings)
		{
			// The casts throw if the argument is null or does not implement ICloneable. For the
			// map, a clone of the wrong type becomes null through the as cast instead of throwing.
			_settingBucket = (ISettingBucket)((ICloneable)settingsBucket).Clone();
			_orgSettings = ((ICloneable)orgSettings).Clone() as ISettingBucketMap;
		}

		/// <summary>
		/// Empties the objects in place. After the two-argument constructor, those objects are the
		/// caller's own.
		/// </summary>
		public void Clear()
		{
			if (_settingBucket != null)
			{
				_settingBucket.Clear();
			}
			if (_orgSettings != null)
			{
				_orgSettings.Clear();
			}
		}

		public ISettingBucket CurrentSettings
		{
			get { return _settingBucket; }
			set { _settingBucket = value; }
		}

		public ISettingBucketMap OriginalSettings
		{
			get { return _orgSettings; }
			set { _orgSettings = value; }
		}

		public bool HasData
		{
			// True only for a non-null bucket that holds at least one setting.
			get { return (_settingBucket != null && _settingBucket.Count > 0); }
		}

	}
}
