/*
 * Edits a line shape through one Vertex control point per point in the line's data, plus three
 * optional wave handles kept by a WavyLineControlPoints helper. Each move has two paths: the
 * overloads that take a shape change it directly, while the others describe the change in a
 * ShapeDataItem and raise AskToModifyShape through _editNotifier. A frame resize runs the base
 * resize and then flips the line if needed. The frame and rotation are only offered for lines with
 * at least three points. Dragging a corner or vertex can be constrained, with a vertex normalized
 * against its neighbouring point.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing.Drawing2D;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying PolyLine
	/// </summary>
	internal class PolylineEditor : ShapeEditor
	{
        /// <summary>
        /// Holds the wave handles and the working copy of the wavy line settings;
        /// SetCustomControlPoints refreshes it from the shape.
        /// </summary>
        private WavyLineControlPoints _wavyLineControlPoints;
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PolylineEditor()
			: base()
		{
			// Lines offer a boundary frame by default, but the SupportBoundary property still
			// hides it when there are fewer than three points.
			_supportBoundary = true;
            _wavyLineControlPoints = new WavyLineControlPoints(_selectedShapeDrawer);
		}

		#endregion
		#region Overrides
		protected override void DrawFrameWithTransformation(Graphics g)
		{
			// Uses the property rather than the field, so a two-point line draws no frame.
			if (SupportBoundary)
			{
				RectangleF myBox = GetBodyBox();
                myBox = CoordConverterHelper.Image2View(_imageSpaceConverter, myBox);

                PointF pt = _shape.Center;
                pt = CoordConverterHelper.Image2View(_imageSpaceConverter, pt);

				UtilGraphic.RelateToPoint(ref myBox, pt);                
				_selectedShapeDrawer.DrawFrame(g, myBox);
			}
		}

		public override void DrawControlPoints(Graphics g)
		{
            // Vertex points are stored in image space and converted to view space for drawing.
            List<PointF> pts = _controlPointManager.GetControlPoints(ControlPointType.Vertex);
            pts = CoordConverterHelper.Image2View(_imageSpaceConverter, pts);
			_selectedShapeDrawer.DrawCirclePoints(g, pts);

            // The wave handles are drawn by their helper, which keeps its own point list.
            _wavyLineControlPoints.Draw(g);
		}

		public override void DrawControlPointsWithTransformation(Graphics g)
		{
			PointF[] pts = null; 
            List<PointF> tmpPts = _controlPointManager.GetControlPoints(ControlPointType.Vertex);
            tmpPts = CoordConverterHelper.Image2View(_imageSpaceConverter, tmpPts);

            // A null list from the converter leaves pts null, and nothing is drawn in that case.
            if (tmpPts != null)
            {
                pts = tmpPts.ToArray();
            }

			if (pts == null)
			{ 
				return;
			}
            
			PointF cPoint = _shape.Center;
            cPoint = CoordConverterHelper.Image2View(_imageSpaceConverter, cPoint);
            
			// The vertices are related to the view-space center before drawing so they follow the
			// shape's transformation.
			UtilGraphic.RelateToPoint(pts, cPoint);
			_selectedShapeDrawer.DrawCirclePoints(g, pts);

            // The helper receives the center in image space, unlike the vertex points above, which
            // are converted first.
            _wavyLineControlPoints.DrawWithTransformation(g, _shape.Center);
		}

		protected override void SetCustomControlPoints()
		{
			ShapeLine line = _shape as ShapeLine;
			if(line == null)
			{
				return;
			}

			// Vertices are added in the same order as the line's points, so a vertex control
			// point's index among its type doubles as the point index in MoveVertex and
			// NormalizeVertex.
			List<PointF> pts = line.GetData();
			if(pts != null)
			{
				foreach(PointF pt in pts)
				{
					_controlPointManager.AddControlPoint(ControlPointType.Vertex, pt);
				}
			}

            // The wave handles are refreshed after the vertices because they are computed from the
            // same point list.
            UpdateWavyLineControlPoints();
		}

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeLine line = shape as ShapeLine;

            switch (ptControl.Type)
            {
                case ControlPointType.Vertex:
                    MoveVertex(line, ptControl, x, y);
                    break;
                case ControlPointType.WaveOffsetStart:
                    // Each wave handle move updates the helper's settings first and then copies
                    // those settings onto the shape.
                    _wavyLineControlPoints.MoveOffsetStartControlPointTo(x, y);
                    this.UpdateWavyLineForShape(line);
                    break;
                case ControlPointType.WaveOffsetEnd:
                    _wavyLineControlPoints.MoveOffsetEndControlPointTo(x, y);
                    this.UpdateWavyLineForShape(line);
                    break;
                case ControlPointType.WaveAmplitude:
                    _wavyLineControlPoints.MoveWaveHeightControlPointTo(x, y);
                    this.UpdateWavyLineForShape(line);
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            switch (ptControl.Type)
            {
                case ControlPointType.Vertex:
                    MoveVertex(ptControl, x, y);
                    break;
                case ControlPointType.WaveOffsetStart:
                    _wavyLineControlPoints.MoveOffsetStartControlPointTo(x, y);
                    // The helper's settings change locally, but the shape is only changed by
                    // whoever handles the raised event.
                    this.AskToUpdateWavyLineForCurrentShape();
                    break;
                case ControlPointType.WaveOffsetEnd:
                    _wavyLineControlPoints.MoveOffsetEndControlPointTo(x, y);
                    this.AskToUpdateWavyLineForCurrentShape();
                    break;
                case ControlPointType.WaveAmplitude:
                    _wavyLineControlPoints.MoveWaveHeightControlPointTo(x, y);
                    this.AskToUpdateWavyLineForCurrentShape();
                    break;
            }

        }

        protected override void MoveFrameControlPointTo(IShape shape,
            ControlPointType type,
            float x,
            float y)
        {
            ShapeLine line = shape as ShapeLine;
            // The old body box must be read before the base resize changes it;
            // DetermineFlipForBoxResize compares it with the handle's new position to decide the
            // flip.
            RectangleF bodyBoxOld = (shape as ShapeLine).BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(bodyBoxOld, type, x, y);
            line.FlipShape(flipResult);
        }

		public override bool IsCurrentControlPointNormalizable()
		{			
			if(_currentControlPoint == null)
			{
				return false;
			}

			// Only frame corners and vertices can be normalized; wave handles always move freely.
			return UtilEditShape.IsFrameCorner(_currentControlPoint) || _currentControlPoint.Type == ControlPointType.Vertex;          
		}

		public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
		{
            // The outputs default to the input, so a null point or any other handle type returns
            // the position unchanged.
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;

			if (_currentControlPoint == null)
			{
				return;
			}

			if(UtilEditShape.IsFrameCorner(_currentControlPoint))
			{
				//base function
				ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
			}
			else if(_currentControlPoint.Type == ControlPointType.Vertex)
			{
				// The search result is used directly as the point index, which NormalizeVertex
				// checks for a negative value.
				int index = _controlPointManager.SearchControlPointByType(_currentControlPoint);
				NormalizeVertex(index, xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
			}			
		}

		protected override bool ShapeSupportsRotation()
		{
			ShapeLine line = _shape as ShapeLine;
			// A line needs at least three points to rotate, which matches the point-count test in
			// NormalizeVertex.
			return line != null && ShapeTypeInfo.SupportRotation(_shape.Type) && line.PointCount >= 3;
		}

		protected override bool SupportBoundary
		{
			get
			{
				ShapeLine line = _shape as ShapeLine;
				if (line == null)
				{
					return false;
				}
				// A line with fewer than three points has no boundary frame, whatever the field
				// says.
				return _supportBoundary && line.PointCount >= 3;
			}
		}
		#endregion

		#region Private Method

		private void NormalizeVertex(int index, float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
		{
			ShapeLine line = _shape as ShapeLine;
			int iPointCount = line.PointCount;
			
			// A single point has no neighbour to normalize against, so the position is returned
			// unchanged.
			if(iPointCount <= 1)
			{
				xImagePosNew = xImagePos;
				yImagePosNew = yImagePos;
				return;
			}

			if(index < 0)
			{
				xImagePosNew = xImagePos;
				yImagePosNew = yImagePos;
				return;
			}

			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;

			//We must rotate the current vertex on mouse position back, otherwise our operation will be confused
			bool fRotated = _shape.InRotation && iPointCount > 2;
			if(fRotated)
			{
				RotatePointInImageCoord(_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
			}

			// The reference point is the previous vertex, except for the first vertex, which uses
			// the second. For example, index 3 is normalized against point 2, and index 0 against
			// point 1.
			PointF pt = (index == 0) ? line.GetPoint(1) : line.GetPoint(index - 1);
			RotationNormalizer.GetInstance().NormalizeRotation(pt.X, pt.Y, ref xImagePosNew, ref yImagePosNew);

			if(fRotated)
			{
				RotatePointInImageCoord(-_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
			}
		}


        private void UpdateWavyLineControlPoints()
        {
            ShapeLine line = _shape as ShapeLine;
            if (line == null)
            {
                return;
            }

            //The manager can automatically update the control points when the shape data has changed
            _wavyLineControlPoints.Init(_imageSpaceConverter, _shape.StyleSettings.EffectSettings.WavyLineSettings);

            List<PointF> pts = line.GetData();
            _wavyLineControlPoints.UpdateControlPoints(pts);

            // Without a wavy line, all three wave handle types are removed, so handles left over
            // from an earlier state cannot be hit.
            if (_wavyLineControlPoints.HasWavyLine)
            {
                _controlPointManager.SetControlPoint(ControlPointType.WaveOffsetStart, _wavyLineControlPoints.WaveStartPoint);
                _controlPointManager.SetControlPoint(ControlPointType.WaveOffsetEnd, _wavyLineControlPoints.WaveEndPoint);
                _controlPointManager.SetControlPoint(ControlPointType.WaveAmplitude, _wavyLineControlPoints.WaveHeightPoint);
            }
            else//remove
            {
                _controlPointManager.RemoveControlPointByType(ControlPointType.WaveOffsetStart);
                _controlPointManager.RemoveControlPointByType(ControlPointType.WaveOffsetEnd);
                _controlPointManager.RemoveControlPointByType(ControlPointType.WaveAmplitude);
            }
        }

		/// <summary>
		/// Moves the point on the given shape directly, after the grid guide has had a chance to
		/// adjust x and y through its ref parameters.
		/// </summary>
		protected virtual void MoveVertex(ShapeLine shape, ControlPoint ptControl, float x, float y)
		{
            int index = _controlPointManager.SearchControlPointByType(ptControl);
			if(index < 0)
			{
				return;
			}
			
			_gridGuideController.GetSuggestedPosition(shape, ref x, ref y);
			shape.MovePointTo(index, x, y);
		}

		protected virtual void MoveVertex(ControlPoint ptControl, float x, float y)
		{
            ShapeLine line = _shape as ShapeLine;
			int index = _controlPointManager.SearchControlPointByType(ptControl);
			// Works on the list returned by ClonePoints and sends the whole list in a Points item,
			// rather than moving the point on the shape.
			List<PointF> pts = UtilData.ClonePoints(line.GetData());
			if(pts == null)
			{
				return;
			}

			if(index >= 0 && index < pts.Count)
			{
				PointF pt = pts[index];
				_gridGuideController.GetSuggestedPosition(_shape, ref x, ref y);
				pt.X = x;
				pt.Y = y;
				// PointF is a struct, so the changed copy must be written back into the list.
				pts[index] = pt;

                ShapeDataItem item = new ShapeDataItem(ShapePropertyType.Points, pts);
                _editNotifier.FireEvent_AskToModifyShape(_shape, item);
			}
		}

        private void UpdateWavyLineForShape(ShapeLine shape)
        {
            if (shape != null)
            {
                // Copies the helper's settings into the shape's existing settings object, then
                // rebuilds the shape's wavy line resource.
                shape.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom(_wavyLineControlPoints.WavyLineSettings);
                shape.UpdateWavyLineResource();
            }
        }

        private void AskToUpdateWavyLineForCurrentShape()
        {
            // A new settings object is filled from the helper's settings, so the event item does
            // not hold the helper's own instance.
            WavyLineSettings settings = new WavyLineSettings();
            settings.CopyFrom(_wavyLineControlPoints.WavyLineSettings);
            ShapeDataItem item = new ShapeDataItem(ShapePropertyType.WavyLineData, settings);
            _editNotifier.FireEvent_AskToModifyShape(_shape, item);
        }
		#endregion
	}
}
