/*
 * Tracks whether an image is flipped horizontally, vertically or both. ApplyFlip toggles the
 * flags, and GetFlipResult reduces them to one FlipResult value. CopyFrom moves the two flags from
 * another instance, while Init and Reset both clear them.
 */
namespace valsaVia.Interface
{
	#region FlipSettings
	public class FlipSettings
	{
		private bool _verticalFlip;
		private bool _horizontalFlip;

		public bool HorizontalFlip
		{
			set
			{
				_horizontalFlip = value;
			}
			get
			{
				return _horizontalFlip;
			}
		}

		public bool VerticalFlip
		{
			set
			{
				_verticalFlip = value;
			}
			get
			{
				return _verticalFlip;
			}
		}

		public void CopyFrom(FlipSettings data)
		{
			if(data!=null)
			{
				_horizontalFlip = data.HorizontalFlip;
				_verticalFlip = data.VerticalFlip;
			}
		}

		public void Init()
		{
			_horizontalFlip = false;
			_verticalFlip = false;
		}

		public void Reset()
		{
			_horizontalFlip = false;
			_verticalFlip = false;
		}

		public bool HasFlip
		{
			get
			{
				// Non-short-circuit OR of two bools, true when either flag is set.
				return _horizontalFlip | _verticalFlip;
			}
		}
		/// <summary>
		/// Get Flip Result
		/// </summary>
		/// <returns>FlipResult</returns>
		public FlipResult GetFlipResult()
		{
			FlipResult res = FlipResult.None;
			// Both flags are tested first so the pair maps to FlipXY; horizontal true with
			// vertical false falls through to FlipX.
			if(_horizontalFlip && _verticalFlip)
				res = FlipResult.FlipXY;
			else if(_horizontalFlip)
				res = FlipResult.FlipX;
			else if(_verticalFlip)
				res = FlipResult.FlipY;
			return res;
		}

		public void ApplyFlip(FlipOperation operation)
		{
			// Each operation toggles its own flag, so applying the same flip twice restores the
			// prior state; any other operation value changes nothing.
			switch(operation)
			{
				case FlipOperation.HorizontalFlip:
					_horizontalFlip = !_horizontalFlip;
					break;
				case FlipOperation.VerticalFlip:
					_verticalFlip = !_verticalFlip;
					break;
			}
		}
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// A null or non-FlipSettings argument yields false; otherwise equality depends only on
			// the two flag values.
			FlipSettings info2 = obj as FlipSettings;
			if (info2 == null)
			{
				return false;
			}
			if (obj == this)
			{
				return true;
			}
			return (((HorizontalFlip==info2.HorizontalFlip) && (VerticalFlip==info2.VerticalFlip)));
		}
	}
	#endregion
}
