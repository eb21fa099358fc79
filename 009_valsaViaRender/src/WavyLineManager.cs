/*
 * Turns a polyline or a single segment into wavy-line points kept at three resolutions, and hands
 * them back by zoom factor or resolution level. UpdateWave empties the stored lists, then picks a
 * per-pattern Update method that walks consecutive point pairs. Each Add method passes a generator
 * delegate to AddWavePoints, which applies the start and end offsets and appends to one list.
 * Cosine, sine and half waves are generated once per resolution, while zigzag and square lines are
 * built into the high list and copied into the other two. All lists belong to one shared
 * PointsInDifferentResolutions container.
 */
namespace valsaVia.Render
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;

	using valsaVia.Curve;
	using valsaVia.Interface;
	using valsaVia.Utility;

	/// <summary>
	/// Manages the data used to create and draw wavy lines.
	/// </summary>
	internal class WavyLineManager
	{
		/// <summary>
		/// Holds the points of the wave in three resolutions.
		/// </summary>
		private PointsInDifferentResolutions _ptsInDifferentResolutions = null;

		/// <summary>
		/// Initialises a new instance of the <see cref="WavyLineManager"/> class.
		/// </summary>
		public WavyLineManager ()
		{
			// The container is created once here and never replaced in this class, so every
			// update, copy and read below goes through the same instance.
			_ptsInDifferentResolutions = new PointsInDifferentResolutions();
		}

		#region Methods to update points

		/// <summary>
		/// 更新波浪
		/// </summary>
		/// <param name="pts">
		/// A list of points making up the path.
		/// </param>
		/// <param name="settings">
		/// Wavy line settings object.
		/// </param>
		public void UpdateWave (List<PointF> pts, WavyLineSettings settings)
		{
			// Clearing comes before any check, so a null settings object or a disabled wavy line
			// leaves all three lists empty rather than holding the previous wave. The private
			// Update methods rely on this: they only append, and the zigzag and square ones copy
			// the whole high list into the others.
			Clear();

			if ((settings == null) || (settings.UseWavyLine == false))
			{
				// No wavy line used, so nothing more to do
				return;
			}

			// There is no default branch, so a WavePattern value not listed here also ends with
			// three empty lists.
			switch (settings.WavePattern)
			{
				case WavePatternType.CosineWave:
					UpdateCosineWave(
						pts,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.SineWave:
					UpdateSineWave(
						pts,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.HalfWave:
					UpdateHalfWave(
						pts,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.ZigZagLine:
					UpdateZigZagLine(
						pts,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.ZigZagLine2:
					UpdateZigZagLine2(
						pts,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.SquareLine:
					UpdateSquareLine(
						pts,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;
			}
		}

		/// <summary>
		/// 更新两个点的波浪
		/// </summary>
		/// <param name="ptFrom">
		/// Point at the start of the line.
		/// </param>
		/// <param name="ptTo">
		/// Point at the end of the line.
		/// </param>
		/// <param name="settings">
		/// Wavy line settings object.
		/// </param>
		public void UpdateWave (PointF ptFrom, PointF ptTo, WavyLineSettings settings)
		{
			// Same clear-first rule as the polyline overload. A zero-length segment, where ptFrom
			// equals ptTo, also returns with empty lists and no generator is called.
			Clear();

			if ((settings == null) || (settings.UseWavyLine == false) || (ptFrom == ptTo))
			{
				// No wavy line used, so nothing more to do
				return;
			}

			switch (settings.WavePattern)
			{
				case WavePatternType.CosineWave:
					UpdateCosineWave(
						ptFrom,
						ptTo,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.SineWave:
					UpdateSineWave(
						ptFrom,
						ptTo,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.HalfWave:
					UpdateHalfWave(
						ptFrom,
						ptTo,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.ZigZagLine:
					UpdateZigZagLine(
						ptFrom,
						ptTo,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.ZigZagLine2:
					UpdateZigZagLine2(
						ptFrom,
						ptTo,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;

				case WavePatternType.SquareLine:
					UpdateSquareLine(
						ptFrom,
						ptTo,
						settings.VerticalFlip,
						settings.Ridges,
						settings.Height,
						settings.OffsetAtStartPoint,
						settings.OffsetAtEndPoint);
					break;
			}
		}
		#endregion

		#region Miscellaneous methods
		/// <summary>
		/// Removes any existing points in the line.
		/// </summary>
		public void Clear ()
		{
			_ptsInDifferentResolutions.Clear();
		}

		/// <summary>
		/// Clears current data, and copies new data into this object.
		/// </summary>
		/// <param name="data">
		/// A wavy line manager containing the new data.
		/// </param>
		public void CopyFrom (WavyLineManager data)
		{
			// Clearing first makes this a replace rather than a merge. A null source leaves this
			// manager empty.
			this.Clear();

			if (data != null)
			{
				// PointF is a value type, so AddRange copies the point values themselves, list by
				// list, keeping each resolution's order.
				this.LowResolutionPoints.AddRange(data.LowResolutionPoints);
				this.MidResolutionPoints.AddRange(data.MidResolutionPoints);
				this.HighResolutionPoints.AddRange(data.HighResolutionPoints);
			}
		}

		/// <summary>
		/// Returns a list of points suitable for the supplied zoom factor.
		/// </summary>
		/// <param name="zoomFactor">
		/// Zoom percentage, expressed as 1.2 for 120%.
		/// </param>
		/// <returns>
		/// Returns one of the three point lists.
		/// </returns>
		public List<PointF> GetPoints (double zoomFactor) //百分比
		{
			// The tests run in this order: a non-positive zoom falls back to mid, 3 or more picks
			// high, up to 0.3 picks low, and anything else is mid. For example, 0.25 gives low,
			// 1.2 gives mid and 3.0 gives high. Unlike the ResolutionLevel overload, this returns
			// the stored list itself, so a caller that changes it changes this manager's data.
			if (zoomFactor <= 0)
			{
				return this.MidResolutionPoints;
			}else if (zoomFactor >= 3)
			{
				return this.HighResolutionPoints;
			}else if (zoomFactor <= 0.3)
			{
				return this.LowResolutionPoints;
			}else
			{
				return this.MidResolutionPoints;
			}
		}

		/// <summary>
		/// Returns a list of points suitable for the supplied resolution level.
		/// </summary>
		/// <param name="resolution">
		/// One of the <see cref="ResolutionLevel"/> enum values.
		/// </param>
		/// <returns>
		/// Returns a copy of one of the three point lists.
		/// </returns>
		public List<PointF> GetPoints(ResolutionLevel resolution)
		{
			List<PointF> pts = null;
			List<PointF> prm = new List<PointF>();

			// Any value other than Low or High, including one outside the enum, is treated as Mid.
			switch (resolution)
			{
				case ResolutionLevel.Low:
					pts = this.LowResolutionPoints;
					break;

				case ResolutionLevel.High:
					pts = this.HighResolutionPoints;
					break;

				default:
					pts = this.MidResolutionPoints;
					break;
			}

			// The chosen list is copied into prm, so callers may change the result without
			// touching the stored points.
			prm.AddRange(pts);

			return prm;
		}

		/// <summary>
		/// 返回逆序的点列表
		/// </summary>
		/// <param name="zoomFactor">
		/// Zoom percentage, expressed as 1.2 for 120%.
		/// </param>
		/// <returns>
		/// Returns a reversed copy of one of the three point lists.
		/// </returns>
		public List<PointF> GetPointsInReverseOrder(double zoomFactor)
		{
			// GetPoints(double) returns the stored list itself, so it is copied before Reverse.
			// Reversing in place would flip the manager's own data.
			List<PointF> ptsRet = GetPoints(zoomFactor);
			List<PointF> ptsNew = new List<PointF>();
			ptsNew.AddRange(ptsRet);
			ptsNew.Reverse();

			return ptsNew;
		}

		/// <summary>
		/// 返回逆序的点列表
		/// </summary>
		/// <param name="resolution">
		/// One of the <see cref="ResolutionLevel"/> enum values.
		/// </param>
		/// <returns>
		/// Returns a reversed copy of one of the three point lists.
		/// </returns>
		public List<PointF> GetPointsInReverseOrder(ResolutionLevel resolution)
		{
			// GetPoints(ResolutionLevel) already returns a copy, and this adds another before
			// reversing. Either way the stored order is left alone.
			List<PointF> ptsRet = GetPoints(resolution);
			List<PointF> ptsNew = new List<PointF>();
			ptsNew.AddRange(ptsRet);
			ptsNew.Reverse();

			return ptsNew;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets a list of points using the low resolution (a small number of points).
		/// </summary>
		public List<PointF> LowResolutionPoints
		{
			get
			{
				return _ptsInDifferentResolutions.LowResolutionPoints;
			}
		}

		/// <summary>
		/// Gets a list of points using the mid resolution.
		/// </summary>
		public List<PointF> MidResolutionPoints
		{
			get
			{
				return _ptsInDifferentResolutions.MidResolutionPoints;
			}
		}

		/// <summary>
		/// Gets a list of points using the high resolution (many points).
		/// </summary>
		public List<PointF> HighResolutionPoints
		{
			get
			{
				return _ptsInDifferentResolutions.HighResolutionPoints;
			}
		}

		#endregion

		#region Private cosine wave methods

		private void UpdateCosineWave (List<PointF> pts,
		                               bool verticalFlip,
		                               int ridges,
		                               double waveHeight,
		                               double offsetStart = 0,
		                               double offsetEnd = 0)
		{
			//构建点元素
			int count = pts == null ? 0 : pts.Count;
			// Each consecutive pair is one segment, so n points give n-1 segments, and a null,
			// empty or single-point list adds nothing. Segments are appended one after another
			// into the same lists. The start and end offsets apply to every segment, not only to
			// the two ends of the whole path.
			for (int index = 0; index < count - 1; index++)
			{
				PointF ptFrom = pts[index];
				PointF ptTo = pts[index + 1];

				// The same segment is generated three times, each call passing a different
				// ResolutionLevel to the generator and writing into the matching list.
				AddCosineWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.Low,
					this.LowResolutionPoints);

				AddCosineWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.Mid,
					this.MidResolutionPoints);

				AddCosineWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.High,
					this.HighResolutionPoints);
			}
		}

		private void UpdateCosineWave (PointF ptFrom,
		                               PointF ptTo,
		                               bool verticalFlip,
		                               int ridges,
		                               double waveHeight,
		                               double offsetStart = 0,
		                               double offsetEnd = 0)
		{
			// The single-segment form makes the same three calls without a loop. UpdateWave has
			// already checked that ptFrom and ptTo differ.
			AddCosineWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.Low,
				this.LowResolutionPoints);

			AddCosineWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.Mid,
				this.MidResolutionPoints);

			AddCosineWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.High,
				this.HighResolutionPoints);
		}

		private void AddCosineWave (PointF ptFrom,
		                            PointF ptTo,
		                            bool verticalFlip,
		                            int ridges,
		                            double waveHeight,
		                            double offsetStart,
		                            double offsetEnd,
		                            ResolutionLevel resolution,
		                            List<PointF> ptsWave)
		{
			// The lambda only adapts CosWave.GenerateCurve to the six-argument delegate. This
			// choice of generator is the whole difference between the cosine, sine and half-wave
			// paths.
			AddWavePoints(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				resolution,
				ptsWave,
				(ptA, ptB, b, i, d, r) => CosWave.GenerateCurve(ptA, ptB, b, i, d, r));
		}
		#endregion

		#region Private sine wave methods

		private void UpdateSineWave (List<PointF> pts,
		                             bool verticalFlip,
		                             int ridges,
		                             double waveHeight,
		                             double offsetStart = 0,
		                             double offsetEnd = 0)
		{
			//构建点元素
			int count = pts == null ? 0 : pts.Count;
			// Same segment walk as the cosine version; only the generator reached through
			// AddSineWave differs.
			for (int index = 0; index < count - 1; index++)
			{
				PointF ptFrom = pts[index];
				PointF ptTo = pts[index + 1];

				this.AddSineWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.Low,
					this.LowResolutionPoints);

				this.AddSineWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.Mid,
					this.MidResolutionPoints);

				this.AddSineWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.High,
					this.HighResolutionPoints);
			}
		}

		private void UpdateSineWave (PointF ptFrom,
		                             PointF ptTo,
		                             bool verticalFlip,
		                             int ridges,
		                             double waveHeight,
		                             double offsetStart = 0,
		                             double offsetEnd = 0)
		{
			// Low, mid and high are filled in that order from the same segment and settings.
			AddSineWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.Low,
				this.LowResolutionPoints);

			AddSineWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.Mid,
				this.MidResolutionPoints);

			AddSineWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.High,
				this.HighResolutionPoints);
		}

		private void AddSineWave (PointF ptFrom,
		                          PointF ptTo,
		                          bool verticalFlip,
		                          int ridges,
		                          double waveHeight,
		                          double offsetStart,
		                          double offsetEnd,
		                          ResolutionLevel resolution,
		                          List<PointF> ptsWave)
		{
			// Forwards to SineWave.GenerateCurve, passing the resolution through so each list gets
			// its own call.
			AddWavePoints(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				resolution,
				ptsWave,
				(ptA, ptB, b, i, d, r) => SineWave.GenerateCurve(ptA, ptB, b, i, d, r));
		}
		#endregion

		#region Private half wave methods

		private void UpdateHalfWave (List<PointF> pts,
		                             bool verticalFlip,
		                             int ridges,
		                             double waveHeight,
		                             double offsetStart = 0,
		                             double offsetEnd = 0)
		{
			//构建点元素
			int count = pts == null ? 0 : pts.Count;
			// Same segment walk again, producing half waves through AddHalfWave.
			for (int index = 0; index < count - 1; index++)
			{
				PointF ptFrom = pts[index];
				PointF ptTo = pts[index + 1];

				this.AddHalfWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.Low,
					this.LowResolutionPoints);

				this.AddHalfWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.Mid,
					this.MidResolutionPoints);

				this.AddHalfWave(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					ResolutionLevel.High,
					this.HighResolutionPoints);
			}
		}

		private void UpdateHalfWave (PointF ptFrom,
		                             PointF ptTo,
		                             bool verticalFlip,
		                             int ridges,
		                             double waveHeight,
		                             double offsetStart = 0,
		                             double offsetEnd = 0)
		{
			AddHalfWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.Low,
				this.LowResolutionPoints);

			AddHalfWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.Mid,
				this.MidResolutionPoints);

			AddHalfWave(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ResolutionLevel.High,
				this.HighResolutionPoints);
		}

		private void AddHalfWave (PointF ptFrom,
		                          PointF ptTo,
		                          bool verticalFlip,
		                          int ridges,
		                          double waveHeight,
		                          double offsetStart,
		                          double offsetEnd,
		                          ResolutionLevel resolution,
		                          List<PointF> ptsWave)
		{
			// Uses SineWave.GenerateHalfCurve instead of GenerateCurve. The offset handling in
			// AddWavePoints is identical to the sine path.
			AddWavePoints(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				resolution,
				ptsWave,
				(ptA, ptB, b, i, d, r) => SineWave.GenerateHalfCurve(ptA, ptB, b, i, d, r));
		}
		#endregion

		#region 锯齿1

		//锯齿线
		private void UpdateZigZagLine (List<PointF> pts,
		                               bool verticalFlip,
		                               int ridges,
		                               double waveHeight,
		                               double offsetStart = 0,
		                               double offsetEnd = 0)
		{
			//构建点元素
			int count = pts == null ? 0 : pts.Count;
			// The zigzag generator takes no ResolutionLevel, so each segment is built only once,
			// straight into the high-resolution list.
			for (int index = 0; index < count - 1; index++)
			{
				PointF ptFrom = pts[index];
				PointF ptTo = pts[index + 1];
				AddZigZagLine(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					this.HighResolutionPoints);
			}

			//拷贝到其他两个
			this.LowResolutionPoints.AddRange(this.HighResolutionPoints);
			// Low and mid each get a full copy of high. Both AddRange calls must run after the
			// loop, and they depend on UpdateWave having emptied the lists first; otherwise
			// earlier points would remain ahead of the copy.
			this.MidResolutionPoints.AddRange(this.HighResolutionPoints);
		}

		private void UpdateZigZagLine (PointF ptFrom,
		                               PointF ptTo,
		                               bool verticalFlip,
		                               int ridges,
		                               double waveHeight,
		                               double offsetStart = 0,
		                               double offsetEnd = 0)
		{
			// One segment goes into high, and the same copy step then fills low and mid.
			AddZigZagLine(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				this.HighResolutionPoints);

			//拷贝到其他两个
			this.LowResolutionPoints.AddRange(this.HighResolutionPoints);
			this.MidResolutionPoints.AddRange(this.HighResolutionPoints);
		}

		private void AddZigZagLine (PointF ptFrom,
		                            PointF ptTo,
		                            bool verticalFlip,
		                            int ridges,
		                            double waveHeight,
		                            double offsetStart,
		                            double offsetEnd,
		                            List<PointF> ptsWave)
		{
			// Calls the five-argument AddWavePoints overload, whose delegate has no
			// ResolutionLevel parameter.
			AddWavePoints(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ptsWave,
				(ptA, ptB, b, i, d) => ZigZagLine.GenerateCurve(ptA, ptB, b, i, d));
		}
		#endregion

		#region 锯齿2

		//锯齿线2
		private void UpdateZigZagLine2 (List<PointF> pts,
		                                bool verticalFlip,
		                                int ridges,
		                                double waveHeight,
		                                double offsetStart = 0,
		                                double offsetEnd = 0)
		{
			//构建点元素
			int count = pts == null ? 0 : pts.Count;
			// Same single-pass walk into the high list as the first zigzag pattern.
			for (int index = 0; index < count - 1; index++)
			{
				PointF ptFrom = pts[index];
				PointF ptTo = pts[index + 1];

				AddZigZagLine2(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					this.HighResolutionPoints);
			}

			//拷贝到其他两个
			this.LowResolutionPoints.AddRange(this.HighResolutionPoints);
			this.MidResolutionPoints.AddRange(this.HighResolutionPoints);
		}

		private void UpdateZigZagLine2 (PointF ptFrom,
		                                PointF ptTo,
		                                bool verticalFlip,
		                                int ridges,
		                                double waveHeight,
		                                double offsetStart = 0,
		                                double offsetEnd = 0)
		{
			AddZigZagLine2(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				this.HighResolutionPoints);

			//拷贝到其他两个
			this.LowResolutionPoints.AddRange(this.HighResolutionPoints);
			// As with the other zigzag, all three lists end up holding identical points.
			this.MidResolutionPoints.AddRange(this.HighResolutionPoints);
		}

		private void AddZigZagLine2 (PointF ptFrom,
		                             PointF ptTo,
		                             bool verticalFlip,
		                             int ridges,
		                             double waveHeight,
		                             double offsetStart,
		                             double offsetEnd,
		                             List<PointF> ptsWave)
		{

			// Identical to AddZigZagLine except that it calls ZigZagLine.GenerateCurve2.
			AddWavePoints(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ptsWave,
				(ptA, ptB, b, i, d) => ZigZagLine.GenerateCurve2(ptA, ptB, b, i, d));
		}
		#endregion

		#region 锯齿3

		//尖锯波形
		private void UpdateSquareLine (List<PointF> pts,
		                               bool verticalFlip,
		                               int ridges,
		                               double waveHeight,
		                               double offsetStart = 0,
		                               double offsetEnd = 0)
		{
			//构建点元素
			int count = pts == null ? 0 : pts.Count;
			// Square lines follow the same build-once-into-high, copy-to-others scheme.
			for (int index = 0; index < count - 1; index++)
			{
				PointF ptFrom = pts[index];
				PointF ptTo = pts[index + 1];

				AddSquareLine(
					ptFrom,
					ptTo,
					verticalFlip,
					ridges,
					waveHeight,
					offsetStart,
					offsetEnd,
					this.HighResolutionPoints);
			}

			//拷贝到其他两个
			this.LowResolutionPoints.AddRange(this.HighResolutionPoints);
			this.MidResolutionPoints.AddRange(this.HighResolutionPoints);
		}

		/// <summary>
		/// Unlike the other private Update overloads, this one gives the offsets no default values,
		/// so callers must always pass both.
		/// </summary>
		private void UpdateSquareLine (PointF ptFrom,
		                               PointF ptTo,
		                               bool verticalFlip,
		                               int ridges,
		                               double waveHeight,
		                               double offsetStart,
		                               double offsetEnd)
		{
			AddSquareLine(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				this.HighResolutionPoints);

			//拷贝到其他两个
			this.LowResolutionPoints.AddRange(this.HighResolutionPoints);
			this.MidResolutionPoints.AddRange(this.HighResolutionPoints);
		}

		private void AddSquareLine (PointF ptFrom,
		                            PointF ptTo,
		                            bool verticalFlip,
		                            int ridges,
		                            double waveHeight,
		                            double offsetStart,
		                            double offsetEnd,
		                            List<PointF> ptsWave)
		{
			// Calls SquareLine.GenerateCurve through the resolution-free AddWavePoints overload.
			AddWavePoints(
				ptFrom,
				ptTo,
				verticalFlip,
				ridges,
				waveHeight,
				offsetStart,
				offsetEnd,
				ptsWave,
				(ptA, ptB, b, i, d) => SquareLine.GenerateCurve(ptA, ptB, b, i, d));
		}
		#endregion

		#region IsOffsetInRange, AddWavePoints
		/// <summary>
		/// Decides whether a segment is long enough for both offsets plus one extra unit. If both
		/// offsets are zero or negative, any length passes. Otherwise, for a 10-unit segment,
		/// offsets 4 and 4 give 10 &gt; 9, which is true, while 4 and 5 give 10 &gt; 10, which is
		/// false, so the segment is drawn straight. A negative offset still counts in the sum, even
		/// though it is never applied later.
		/// </summary>
		private bool IsOffsetInRange (PointF ptFrom, PointF ptTo, double offsetStart, double offsetEnd)
		{
			if ((offsetStart <= 0) && (offsetEnd <= 0))
				return true;

			double dist = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);

			return dist > offsetStart + offsetEnd + 1;
		}

		/// <summary>
		/// Adds the wave points between two points, for one resolution, to a list.
		/// </summary>
		/// <param name="func">
		/// A function to call, to process each pair of points.
		/// </param>
		private void AddWavePoints (PointF ptFrom,
		                            PointF ptTo,
		                            bool verticalFlip,
		                            int ridges,
		                            double waveHeight,
		                            double offsetStart,
		                            double offsetEnd,
		                            ResolutionLevel resolution,
		                            List<PointF> ptsWave,
		                            Func<PointF, PointF, bool, int, double, ResolutionLevel, List<PointF>> func)
		{
			// A passing segment contributes, in order: ptFrom and the shifted start if offsetStart
			// is positive, then the generated wave from start to end, then the shifted end and
			// ptTo if offsetEnd is positive. A failing segment contributes just its two endpoints.
			if (this.IsOffsetInRange(ptFrom, ptTo, offsetStart, offsetEnd))
			{
				PointF start = ptFrom;
				PointF end = ptTo;

				if (offsetStart > 0)
				{
					// start becomes CalcPointOnLine(ptFrom, ptTo, offsetStart). ptFrom and start
					// are added at once, giving a straight lead-in ahead of the wave.
					start = UtilGraphic.CalcPointOnLine(ptFrom, ptTo, offsetStart);
					ptsWave.Add(ptFrom);
					ptsWave.Add(start);
				}

				if (offsetEnd > 0)
				{
					// The arguments are swapped compared with the start case, so end is computed
					// from ptTo's side. Its points are only added after the wave, which keeps the
					// list in path order.
					end = UtilGraphic.CalcPointOnLine(ptTo, ptFrom, offsetEnd);
				}

				// Generate the wavy line
				List<PointF> ptsNew = func(start, end, verticalFlip, ridges, waveHeight, resolution);
				// Example: for a 100-unit segment with offsets 10 and 20, 100 > 31 passes, and the
				// list receives ptFrom, start, the generated points, end and ptTo.
				ptsWave.AddRange(ptsNew);

				//判断是否添加最后部分的坐标
				if (offsetEnd > 0)
				{
					ptsWave.Add(end);
					ptsWave.Add(ptTo);
				}
			}else
			{
				//try adding its init value
				ptsWave.Add(ptFrom);
				// This branch is also taken whenever a segment is too short for its offsets, so
				// the path stays connected with a straight piece.
				ptsWave.Add(ptTo);
			}
		}

		/// <summary>
		/// Adds the wave points between two points to a list.
		/// </summary>
		/// <param name="func">
		/// A function to call, to process each pair of points.
		/// </param>
		private void AddWavePoints (PointF ptFrom,
		                            PointF ptTo,
		                            bool verticalFlip,
		                            int ridges,
		                            double waveHeight,
		                            double offsetStart,
		                            double offsetEnd,
		                            List<PointF> ptsWave,
		                            Func<PointF, PointF, bool, int, double, List<PointF>> func)
		{
			// Same steps as the overload above, except that the delegate takes no ResolutionLevel.
			// The zigzag and square paths use this one.
			if (this.IsOffsetInRange(ptFrom, ptTo, offsetStart, offsetEnd))
			{
				PointF start = ptFrom;
				PointF end = ptTo;

				if (offsetStart > 0)
				{
					start = UtilGraphic.CalcPointOnLine(ptFrom, ptTo, offsetStart);
					ptsWave.Add(ptFrom);
					ptsWave.Add(start);
				}

				if (offsetEnd > 0)
				{
					end = UtilGraphic.CalcPointOnLine(ptTo, ptFrom, offsetEnd);
				}

				// Generate the wavy line
				List<PointF> ptsNew = func(start, end, verticalFlip, ridges, waveHeight);
				// The generator's points are appended in the order it returns them, after any
				// lead-in points.
				ptsWave.AddRange(ptsNew);

				//判断是否添加最后部分的坐标
				if (offsetEnd > 0)
				{
					ptsWave.Add(end);
					ptsWave.Add(ptTo);
				}
			}else
			{
				//try adding its init value
				ptsWave.Add(ptFrom);
				// As above, a segment too short for its offsets is kept as a straight piece so the
				// path does not break.
				ptsWave.Add(ptTo);
			}
		}
		#endregion
	}
}
