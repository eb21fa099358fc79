namespace valsaVia.Interface
{
	#region Fraction
	/// <summary>
	/// Unsigned rational number with a denominator of 1 unless one is given.
	/// </summary>
	public class Fraction
	{
		private uint _numerator;
		private uint _denumerator = 1U;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="num"></param>
		/// <param name="den"></param>
		public Fraction(uint num, uint den)
		{
			_numerator = num;
			_denumerator = den;
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="num"></param>
		public Fraction(uint num)
		{
			_numerator = num;
		}
		/// <summary>
		/// To String
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// A denominator of 1 prints as a whole number, for example "5"; otherwise as "3/4".
			if (_denumerator == 1)
				return string.Format("{0}", _numerator);
			return string.Format("{0}/{1}", _numerator, _denumerator);
		}

		public uint Numerator
		{
			set{ _numerator = value;}
			get{ return _numerator;}
		}

		public uint Denumerator
		{
			set{ _denumerator = value;}
			get{ return _denumerator;}
		}

		public double DoubleValue
		{
			get
			{
				double res = 0;
				// A denominator of 0 or 1 yields the numerator itself instead of dividing, so 5/0
				// gives 5.
				if(_denumerator<=1)
					res = (double)_numerator;
				else
					res = (double)_numerator/(double)_denumerator;
				return res;
			}
		}

		public double SignedDoubleValue
		{
			get
			{
				double res = 0d;
				// Reinterprets the unsigned bits as signed, so a numerator of 4294967295 over 2
				// gives -0.5.
				int num = (int)_numerator;
				if(_denumerator<=1)
					res = (double)num;
				else
					res = (double)num/(double)_denumerator;
				return res;
			}
		}
		/// <summary>
		/// Summation
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static Fraction operator + (Fraction x, Fraction y)
		{
			// Results are not reduced and the uint products can wrap on overflow; 1/2 + 1/3 gives
			// 5/6, and 1/2 + 1/2 gives 4/4.
			return new Fraction( x.Numerator * y.Denumerator + y.Numerator * x.Denumerator, x.Denumerator * y.Denumerator);
		}
		/// <summary>
		/// Multiplication
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static Fraction operator * (Fraction x, Fraction y)
		{
			return new Fraction( x.Numerator * y.Numerator,  x.Denumerator * y.Denumerator );
		}
		/// <summary>
		/// Fractional to double
		/// </summary>
		/// <param name="f"></param>
		/// <returns></returns>
		public static implicit operator double(Fraction f)
		{
    		// Unlike DoubleValue, this divides even when the denominator is 0, giving infinity or
    		// NaN.
    		return ((double)f._numerator/(double)f._denumerator);
		}
		
	}
	#endregion
}
