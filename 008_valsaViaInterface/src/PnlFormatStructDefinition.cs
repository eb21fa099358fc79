/*
 * Defines two small effect settings: a blur strength clamped to the limits in Constants, and a
 * pixelation cell size with a flag for keeping cells inside the boundary. Each can copy from
 * another instance of its own type, reset to its default and clone itself.
 */
using System;

namespace valsaVia.Interface
{
	public class BlurSettings : IDataSettings, ICloneable
	{
		private int _blurValue;
       
		public BlurSettings()
		{
			_blurValue = Constants.DefaultBlurValue;
		}

		public int BlurValue
		{
			get {return _blurValue;}
			// Values outside MinBlurValue..MaxBlurValue are moved to the nearer limit.
			set 
            {
                _blurValue = value;
                if (_blurValue < Constants.MinBlurValue)
                {
                    _blurValue = Constants.MinBlurValue;
                }

                if (_blurValue > Constants.MaxBlurValue)
                {
                    _blurValue = Constants.MaxBlurValue;
                }
            }
		}

		#region IDataSettings Members

		public void CopyFrom(IDataSettings data)
		{
			BlurSettings blur = data as BlurSettings;
			if (blur != null)
			{
				// Copies the field directly, without the setter's clamp.
				_blurValue = blur.BlurValue;
			}
		}

		public void Reset()
		{
			_blurValue = Constants.DefaultBlurValue;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// Goes through the setter, so the clone's value is clamped again.
			return new BlurSettings() { BlurValue = _blurValue };
		}

		#endregion
	}

	public class PixelationSettings : IDataSettings, ICloneable
	{
		private int _sizeCell;
		private bool _bConstrainCellInBoundary;

		public PixelationSettings()
		{
			_sizeCell = Constants.DefaultPixelationCellSize;
		}

		/// <summary>
		/// Unlike BlurValue, the cell size has no range check; any int, including zero or a
		/// negative value, is stored.
		/// </summary>
		public int CellSize
		{
			get {return _sizeCell; }
			set {_sizeCell = value;}
		}

		public bool ConstrainCellsInBoundary
		{
			get {return _bConstrainCellInBoundary;}
			set {_bConstrainCellInBoundary = value;}
		}

		#region IDataSettings Members

		public void CopyFrom(IDataSettings data)
		{
			PixelationSettings pix = data as PixelationSettings;
			if (pix != null)
			{
				_sizeCell = pix.CellSize;
				_bConstrainCellInBoundary = pix.ConstrainCellsInBoundary;
			}
		}

		public void Reset()
		{
			_sizeCell = Constants.DefaultPixelationCellSize;
			_bConstrainCellInBoundary = false;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			return new PixelationSettings
						{
							CellSize = _sizeCell,
							ConstrainCellsInBoundary = _bConstrainCellInBoundary
						};
		}

		#endregion
	}
}
