/*
 * Snaps angles in degrees to a multiple of 15 when they fall within 7.5 of it. A single shared
 * instance is created lazily under a lock. The point overloads measure the angle and length of the
 * segment from (x0, y0) to (x1, y1), snap the angle, then rewrite (x1, y1) so the segment keeps
 * its length but takes the snapped direction.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	public class RotationNormalizer
	{
		/// <summary>
		/// Snap targets in ascending order. The search order decides which target wins when a value
		/// sits exactly on a boundary between two windows.
		/// </summary>
		private List<double> _vStandardRotation;
		private double _range;

		private static object s_syncObject = new object();

		private static RotationNormalizer _instance;
		/// <summary>
		/// The lock ensures that concurrent first calls construct only one instance.
		/// </summary>
		public static RotationNormalizer GetInstance()
		{
			lock (s_syncObject)
			{
				if (_instance == null)
				{
					_instance = new RotationNormalizer();
				}
			}
			return _instance;
		}
		private RotationNormalizer()
		{
			//0,15,30,45,60,75,90,105,120,135,150,165,180,195,210,225,240,255,270,285,300,315,330,345
			_range = 7.5;
			_vStandardRotation = new List<double>();
			_vStandardRotation.Add(0);
			_vStandardRotation.Add(15);
			_vStandardRotation.Add(30);
			_vStandardRotation.Add(45);
			_vStandardRotation.Add(60);
			_vStandardRotation.Add(75);
			_vStandardRotation.Add(90);
			_vStandardRotation.Add(105);
			_vStandardRotation.Add(120);
			_vStandardRotation.Add(135);
			_vStandardRotation.Add(150);
			_vStandardRotation.Add(165);
			_vStandardRotation.Add(180);
			_vStandardRotation.Add(195);
			_vStandardRotation.Add(210);
			_vStandardRotation.Add(225);
			_vStandardRotation.Add(240);
			_vStandardRotation.Add(255);
			_vStandardRotation.Add(270);
			_vStandardRotation.Add(285);
			_vStandardRotation.Add(300);
			_vStandardRotation.Add(315);
			_vStandardRotation.Add(330);
			_vStandardRotation.Add(345);
		}
		/// <summary>
		/// Checks the windows in list order and returns the first hit, so a value exactly on a
		/// boundary, such as 7.5, snaps to the lower angle, 0. Example: 52 lies within 45 ± 7.5 and
		/// returns 45. An angle that matches no window, such as one above 352.5, falls through to
		/// 0.
		/// </summary>
		public double NormalizeRotation(double rotation)
		{
			UtilValueRange.ClampAngle(ref rotation);
			int iCount = _vStandardRotation.Count;
			for (int i = 0; i < iCount; i++)
			{
				double angle = _vStandardRotation[i];
				if (rotation >= angle - _range && rotation <= angle + _range)
				{
					return angle;
				}
			}
			return 0;
		}
		/// <summary>
		/// x1 and y1 are read to get the angle and the distance, then overwritten with the new
		/// endpoint at the original distance from (x0, y0).
		/// </summary>
		public void NormalizeRotation(float x0, float y0, ref float x1, ref float y1)
		{
			//calc rotation
			double rotation = UtilGraphic.CalcLineAngleDegree(x0, y0, x1, y1);
			rotation = NormalizeRotation(rotation);
			//calc distance
			double dbDis = UtilGraphic.CalcDistance(x0, y0, x1, y1);
			//calc coordinates
			UtilGraphic.CalcPointWithAngleAndDistance(x0, y0, rotation + 90, dbDis, out x1, out y1);
		}
		public void NormalizeRotation(int x0, int y0, ref int x1, ref int y1)
		{
			// Works in float through the float overload, so the snapped endpoint is rounded only
			// once, at the end.
			float f1 = x1;
			float f2 = y1;
			this.NormalizeRotation((float)x0, (float)y0, ref f1, ref f2);
			// Adding 0.5 before the cast rounds non-negative results to the nearest integer: 3.5
			// becomes 4 and 3.4 becomes 3.
			x1 = (int)(f1 + 0.5);
			y1 = (int)(f2 + 0.5);
		}
	}
}
