/*
 * Edits one selected shape. It rebuilds the shape's control points, draws the selection frame and
 * rotation handle, previews a drag on a clone, and at drag end turns the drag into requests sent
 * through the edit notifier instead of changing the shape itself. Init, SetSpaceConverter and
 * SetEditNotifier are expected before SetShape and before dragging, because rebuilding points,
 * drawing and sending requests use those objects. A drag runs as ChooseControlPoint,
 * StartDragging, DragMove calls and FinishDragging, which calls ModifyShape. For a rotated shape,
 * pointer positions are first rotated back about the center into the unrotated frame where the
 * body box and handles live, and drawing rotates the Graphics instead. Subclasses shape the
 * behaviour through virtual hooks; TextEditor draws its frame even when SupportBoundary is false.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing.Drawing2D;
namespace valsaVia.Editor
{
	public class ShapeEditor : IShapeEditor
	{
		#region constructor
		public ShapeEditor()
		{
			_controlPointManager = new ControlPointManager();
			_selectedShapeDrawer = new SelectedShapeDrawHelper();
			// The chooser shares the same ControlPointManager, so its hit tests see exactly the
			// points set by UpdateControlPoints.
			_shapePartChooser = new ShapePartChooser(_controlPointManager);
		}

		/// <summary>
		/// The drag object and the positioning controller are used later without null checks,
		/// except in Cancel.
		/// </summary>
		public virtual void Init(DragShape dragShape, IPositioningController gridGuideController)
		{
			_dragShape = dragShape;
			_gridGuideController = gridGuideController;
		}
		#endregion

		public virtual void SetSpaceConverter(IImageSpaceConverter imageSpaceConverter)
		{
			_imageSpaceConverter = imageSpaceConverter;
			// The chooser gets the same converter for its hit tests.
			_shapePartChooser.Init(imageSpaceConverter);
		}

		public virtual void SetShape(IShape shape)
		{
			_shape = shape;

			// Rebuilding the points on every change drops the previous shape's handles.
			UpdateControlPoints();
		}

		public virtual void SetShapes(ShapesCollection shapes)
		{
			// Only the first shape is edited. A null or empty collection leaves the current shape
			// as it is.
			if (shapes != null && shapes.Count > 0)
			{
				SetShape(shapes[0]);
			}
		}
		
		public void SetEditNotifier(IShapeEditNotifier notifier)
		{
			_editNotifier = notifier;
		}

		public virtual void DrawShapeEdited(System.Drawing.Graphics g)
		{
			if (_shape != null)
			{
				// A rotated shape is drawn through a Graphics transform, so its frame and handles
				// can be drawn axis-aligned in the shape's own frame.
				if (_shape.InRotation)
				{
					DrawEditedShapeInRotation(g);
				}
				else
				{
					DrawEditedShapeInNormal(g);
				}
			}	
		}

		public virtual void DrawShapeDragged(System.Drawing.Graphics g)
		{
			// A click with no movement draws no preview.
			if (!_dragShape.IsMoved)
			{
				return;
			}

			// The preview edits a clone, so the real shape stays unchanged until FinishDragging
			// sends its requests. The clone is disposed after drawing.
			using (IShape shape = _shape.CloneWithoutEffectResources())
			{
				if (shape != null)
				{
					shape.PicBox = _picBox;

					if (_dragShape.DragOperation == DragOperation.MoveWhole)
					{
						// This matches the Alt rule in ModifyShape, so the preview shows the same
						// kind of move that will be requested.
						if (UtilKeyboard.IsAltKeyPressed() && CanMoveShapeMainBody)
						{
							MoveShapeMainBody(shape);
						}
						else
						{
							MoveShape(shape);
						}
					}
					else
					{
						MoveControlPoint(shape, _currentControlPoint);
					}

					shape.Draw(g, _imageSpaceConverter);
				}
			}
		}

		public void Update()
		{
			UpdateControlPoints();
		}

		public virtual void MoveShape(float deltaX, float deltaY)
		{
			_shape.TranslateShape(deltaX, deltaY);
		}

		public virtual ShapeControlPoint ChooseControlPoint(float xImage, float yImage)
		{
			// The hit is stored even when it is null, so a miss clears the previous current
			// handle. The returned wrapper pairs the handle with the shape.
			_currentControlPoint = _shapePartChooser.ChooseControlPointAt(_shape, xImage, yImage);
			ShapeControlPoint result = null;
			if (_currentControlPoint != null )
			{
				result = new ShapeControlPoint(_shape, _currentControlPoint);
			}

			return result;
		}

		public virtual bool IsPointOnBodyFrame(float xImage, float yImage)
		{
			// When boundaries are unsupported, this returns false without hit-testing.
			return SupportBoundary && _shapePartChooser.HitTestBodyFrame(_shape, xImage, yImage);
		}

		#region properties
		public ControlPoint CurrentControlPoint
		{
			get { return _currentControlPoint; }
			set { _currentControlPoint = value; }
		}

		public virtual IShape Shape
		{
			get { return _shape; }
		}
		#endregion properties

		public virtual bool IsCurrentControlPointNormalizable()
		{
			// No handle is normalizable in the base editor.
			return false;
		}

		public virtual void ConstrainCurrentControlPoint(float xImagePos,
							  float yImagePos,
							  out float xImagePosNew,
							  out float yImagePosNew)
		{
			// The base editor applies no constraint and returns the input unchanged.
			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;
		}

		public void StartDragging(float xImage, float yImage, float wView, float hView)
		{
			// The drag object is given the view size each time, before the drag starts.
			_dragShape.Init(new SizeF(wView, hView));
			_dragShape.StartDrag(xImage, yImage);
		}

		public bool DragMove(Keys keysPressed, MouseButtons btn, float xImage, float yImage)
		{
			return _dragShape.DragMove(keysPressed, btn, xImage, yImage);
		}

		public void FinishDragging(float xImage, float yImage)
		{
			// _bCanceled is never reset in this class, so after Cancel this editor ignores every
			// later finish.
			if (_bCanceled)
			{
				// if it is already canceled, don't need do finish again.
				return;
			}

			float deltaX, deltaY;
			DragOperation dragOperation;
			_dragShape.EndDrag(Control.ModifierKeys, xImage, yImage,
				out deltaX, out deltaY, out dragOperation);

			// A drag that ends with zero offset on both axes sends no request.
			if (deltaX != 0 || deltaY != 0)
			{
				ModifyShape(Control.ModifierKeys, dragOperation);				
			}
		}

		public void Cancel()
		{
			// The null check lets Cancel run before Init.
			if (_dragShape != null)
			{
				_dragShape.Cancel();
			}

			_bCanceled = true;
		}

		public void UpdateRotationControlPoint()
		{
			SetRotationControlPoint();
		}

		public bool InNormalization
		{
			get { return _isInNormalization; }
			set { _isInNormalization = value; }
		}

		#region some overrideable methods
		public virtual bool HasSameShapes(ShapesCollection shapes)
		{
			// Returns true only for exactly one shape that is the same reference as _shape; a
			// two-shape collection containing it returns false.
			if (shapes == null || shapes.Count != 1)
			{
				return false;
			}
			return (shapes[0] == _shape);
		}

		public virtual void DrawControlPoints(Graphics g)
		{
		}

		public virtual void DrawControlPointsWithTransformation(Graphics g)
		{

		}

		public virtual void UpdateControlPoints()
		{
			// CheckSupportBoundary runs first so a subclass can change _supportBoundary before
			// SetFrameControlPoints reads it. Clear then removes the old handles before all of
			// them are added again.
			CheckSupportBoundary();

			_controlPointManager.Clear();

			SetCustomControlPoints();
			SetFrameControlPoints();
			SetRotationControlPoint();
		}

		public double CalcShapeRotation(float xNew, float yNew)
		{
			PointF ptRotationControl;
			double result = 0;

			double rotation = _shape.Rotation;
			PointF ptCenter = _shape.Center;
			// The rotation handle is stored in the unrotated frame, so a pointer on a rotated
			// shape is mapped there first. The result stays 0 if no rotation handle is registered.
			if (_shape.InRotation)
			{
				RotatePointInImageCoord(rotation, ptCenter, ref xNew, ref yNew);
			}

			if (_controlPointManager.GetControlPoint(ControlPointType.Rotation, out ptRotationControl))
			{
				result = CalcRotation(_shape, ptRotationControl, xNew, yNew);
			}

			return result;
		}
		 

		/// <summary>
		/// Move custom point of a shape to new position of point (xNew,yNew).
		/// </summary>
		/// <remarks>
		/// If it is in rotation, (xNew,yNew) shoud be relative to un-rotation coordinate,that is, 
		/// The coordination of (xNew,yNew) should be in the coordination before the shape is rotated, as the shape isn't rotated.
		/// After calcuation, a new shape will be got with the new position of the custom control point.
		/// </remarks>
		/// <param name="ptControl">the custom control point to move</param>
		/// <param name="xNew">new x position in image coordinates</param>
		/// <param name="yNew">new y position in image coordinates</param>
		public void MoveCustomControlPointToNewPos(ControlPoint ptControl, float xNew, float yNew)
		{
			if (_shape == null || ptControl == null)
			{
				return;
			}

			double rotation = _shape.Rotation;
			PointF ptCenter = _shape.Center;
			if (_shape.InRotation)
			{
				RotatePointInImageCoord(rotation, ptCenter, ref xNew, ref yNew);
			}

			// The base hook does nothing; subclasses with custom points implement the move.
			MoveCustomControlPointTo(ptControl, xNew, yNew);
		}
		#endregion overrideable methods

		#region properties
		protected virtual bool SupportBoundary
		{
			get { return _supportBoundary; }
		}
		#endregion property

		#region IShapeEditor members
		public IPicBox PicBox
		{
			set { _picBox = value; }
		}
		#endregion;

		#region protected method
		protected virtual bool CanMoveShapeMainBody
		{
			get { return _canMoveMainBody; }
		}

		/// <summary>
		/// Returns the body box in image coordinates, in the unrotated frame.
		/// </summary>
		protected virtual RectangleF GetBodyBox()
		{
			return _shape.BodyBox;
		}

		protected virtual void DrawFrame(Graphics g)
		{
			if (SupportBoundary)
			{
				RectangleF rBody = GetBodyBox();
				rBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rBody);
				_selectedShapeDrawer.DrawFrame(g, rBody);
			}
		}

		protected virtual void DrawFrameWithTransformation(Graphics g)
		{
			if (SupportBoundary)
			{
				RectangleF rBody = GetBodyBox();
				// The Graphics has already been translated to the view-space center and rotated,
				// so the box is made relative to that center.
				rBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rBody);
				PointF ptCenter = _shape.Center;
				ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);
				UtilGraphic.RelateToPoint(ref rBody, ptCenter);

				_selectedShapeDrawer.DrawFrame(g, rBody);
			}
		}

		protected virtual void DrawRotationPoint(Graphics g)
		{
			if (ShapeSupportsRotation())
			{
				PointF ptRotation;
				RectangleF rBody = GetBodyBox();
				// The handle is drawn only if the manager holds a rotation point, converted to
				// view coordinates together with the body box.
				if (_controlPointManager.GetControlPoint(
					ControlPointType.Rotation, out ptRotation))
				{
					rBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rBody);
					ptRotation = CoordConverterHelper.Image2View(_imageSpaceConverter, ptRotation);
					_selectedShapeDrawer.DrawRotationPoint(g, ptRotation, rBody);
				}
			}
		}

		protected virtual void DrawRotationPointWithTransformation(Graphics g)
		{
			if (ShapeSupportsRotation())
			{
				PointF ptRotation;
				RectangleF rBody = GetBodyBox();
				rBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rBody);
				PointF ptCenter = _shape.Center;
				ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);
				UtilGraphic.RelateToPoint(ref rBody, ptCenter);

				if (_controlPointManager.GetControlPoint(
					ControlPointType.Rotation, out ptRotation))
				{
					ptRotation = CoordConverterHelper.Image2View(_imageSpaceConverter, ptRotation);
					UtilGraphic.RelateToPoint(ref ptRotation, ptCenter);

					_selectedShapeDrawer.DrawRotationPoint(g, ptRotation, rBody);
				}
			}
		}

		protected virtual void SetCustomControlPoints()
		{
		}

		protected virtual void MoveFrameControlPointTo(IShape shape, 
										 ControlPointType type,
										 Single x,
										 Single y)
		{
			// This is the preview path: the position is snapped, then the clone is updated
			// directly. The starting box comes from the edited shape, which the clone copies.
			_gridGuideController.GetSuggestedPosition(shape, ref x, ref y);
			RectangleF rBody = GetBodyBox();
			MoveRectanglePointTo(type, x, y, ref rBody);
			ShapeDataUpdater.UpdateShapeWithBodyBox(shape, rBody);
		}

		protected virtual void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, Single x, Single y)
		{
		}

		protected virtual void MoveRotationControlPointTo(IShape shape, Single x, Single y)
		{
			PointF ptRotationControl;
			if (_controlPointManager.GetControlPoint(ControlPointType.Rotation, out ptRotationControl))
			{
				double rotation = CalcRotation(shape, ptRotationControl, x, y);

				// In the preview the clone's rotation is set to the absolute computed angle.
				shape.Rotation = rotation;
			}
		}

		protected virtual void MoveFrameControlPointTo(ControlPointType type, Single x, Single y)
		{
			// be constrained by grid
			_gridGuideController.GetSuggestedPosition(_shape, ref x, ref y);

			RectangleF rBox = GetBodyBox();

			// The flip is decided from the box before MoveRectanglePointTo changes it, so this
			// call must stay first.
			FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(rBox, type, x, y);
			MoveRectanglePointTo(type, x, y, ref rBox);
			if (_shape.InRotation)
			{
				// The new box is computed in the unrotated frame around the old center. Its center
				// is rotated about the old center and the box shifted by that offset, so the
				// shape, rotated about its new center, keeps its unmoved sides where they were on
				// screen.
				AdjustCenterForShape(ref rBox, _shape.Rotation, _shape.Center);
			}

			_editNotifier.FireEvent_AskToResizeShape(
					_shape,
					new BoxResizeData(rBox, flipResult));
		}

		protected virtual void MoveCustomControlPointTo(ControlPoint ptControl, Single x, Single y)
		{
		}

		protected virtual void MoveRotationControlPointTo(Single x, Single y)
		{
			PointF ptRotationControl;
			if (_controlPointManager.GetControlPoint(ControlPointType.Rotation, out ptRotationControl))
			{
				// A delta is requested, not an absolute angle: a shape at 30 with a computed 45
				// asks to rotate by 15.
				double newDeltaRotation = CalcRotation(_shape, ptRotationControl, x, y) - _shape.Rotation;


				_editNotifier.FireEvent_AskToRotateShape(_shape, newDeltaRotation);
			}
		}

		protected virtual void ModifyShape(Keys keys, DragOperation dragOperation)
		{
			if (_shape == null)
			{
				return;
			}

			// Ctrl takes precedence: it requests a duplicate at the offset. Alt, when allowed,
			// moves only the main body; otherwise the whole shape is moved. Drag operations other
			// than these two send nothing.
			switch (dragOperation)
			{
				case DragOperation.MoveWhole:
					{
						float xDelta;
						float yDelta;
						DetermineDeltaToMoveShape(_shape, out xDelta, out yDelta);
						if (UtilKeyboard.IsCtrlKeyPressed(keys))
						{
							_editNotifier.FireEvent_AskToDuplicateShape(_shape, xDelta, yDelta);
						}
						else if (UtilKeyboard.IsAltKeyPressed(keys) && CanMoveShapeMainBody)
						{
							_editNotifier.FireEvent_AskToMoveShapeMainBody(_shape, xDelta, yDelta);
						}

						else
						{
							_editNotifier.FireEvent_AskToMoveShape(_shape, xDelta, yDelta);
						}
					}
					break;
				case DragOperation.MoveControlPoint:
					MoveControlPoint(_currentControlPoint);
					break;
			}
		}

		protected virtual void CheckSupportBoundary()
		{
		}

		protected void DetermineDeltaToMoveShape(IShape shape, out float xDelta, out float yDelta)
		{
			// The raw drag offsets are passed to the positioning controller, which may replace
			// them with snapped values.
			xDelta = _dragShape.DeltaX;
			yDelta = _dragShape.DeltaY;
			_gridGuideController.GetSuggestedDeltaToMoveShape(shape, ref xDelta, ref yDelta);
		}

		/// <summary>
		/// set frame's control points from the body box. 
		/// </summary>
		protected void SetFrameControlPoints()
		{
			if (SupportBoundary)
			{
				RectangleF rBody = GetBodyBox();
				_controlPointManager.SetFrameControlPoints(rBody);
			}
		}

		protected void SetRotationControlPoint()
		{
			if (ShapeSupportsRotation())
			{
				RectangleF rBody = GetBodyBox();
				// The handle sits 30 view pixels above the top-center of the body box, and that
				// distance is converted to image units so it stays the same on screen at any zoom.
				// This needs _imageSpaceConverter to be set.
				PointF ptCenterLeftTop = CalcRotationControlPointPos(rBody);

				_controlPointManager.SetControlPoint(
					ControlPointType.Rotation, ptCenterLeftTop);
			}
		}

		protected void RotatePointInImageCoord(double rotation, PointF ptCenter, ref float xImage, ref float yImage)
		{
			PointF ptImage = new PointF(xImage, yImage);
			SimpleTransformer trans = new SimpleTransformer();
			// The point is rotated by the negated angle to undo the shape's rotation; passing a
			// negated rotation, as ConstrainCornerControlPoint does, applies it instead.
			trans.Init(
				-rotation,
				ptCenter.X,
				ptCenter.Y);
			trans.TransformPointAroundCenter(ref ptImage);
			// The transformer yields the point relative to the center, so the center is added
			// back.
			xImage = ptImage.X + ptCenter.X;
			yImage = ptImage.Y + ptCenter.Y;
		}


		
		/// <summary>
		/// This is the preview counterpart of MoveControlPoint(ControlPoint). It edits the given
		/// clone and corrects the clone's center afterwards when the shape is rotated.
		/// </summary>
		protected void MoveControlPoint(IShape shape, ControlPoint ptControl)
		{
			if (shape == null || ptControl == null)
			{
				return;
			}

			double rotation = shape.Rotation;
			PointF ptCenter = shape.Center;
			bool bRotated = shape.InRotation;
			float xImage = _dragShape.CurrentX;
			float yImage = _dragShape.CurrentY;

			if (bRotated)
			{
				RotatePointInImageCoord(rotation, ptCenter, ref xImage, ref yImage);
			}

			if (IsFrameControlPoint(ptControl.Type))
			{
				MoveFrameControlPointTo(shape, ptControl.Type, xImage, yImage);
			}
			else if (ptControl.Type == ControlPointType.Rotation)
			{
				MoveRotationControlPointTo(shape, xImage, yImage);
			}
			else
			{
				MoveCustomControlPointTo(shape, ptControl, xImage, yImage);
			}

			// The original rotation and center are captured before the move, because the move
			// changes the shape's center.
			if (bRotated)
			{
				AdjustCenterForShape(shape, rotation, ptCenter);
			}
		}

		/// <summary>
		/// The committing version does no center correction here; for frame handles the correction
		/// happens inside MoveFrameControlPointTo before the request is sent.
		/// </summary>
		protected virtual void MoveControlPoint(ControlPoint ptControl)
		{
			if (_shape == null || ptControl == null)
			{
				return;
			}

			double rotation = _shape.Rotation;
			PointF ptCenter = _shape.Center;
			bool bRotated = _shape.InRotation;
			float xImage = _dragShape.CurrentX;
			float yImage = _dragShape.CurrentY;

			if (bRotated)
			{
				RotatePointInImageCoord(rotation, ptCenter, ref xImage, ref yImage);
			}

			if (IsFrameControlPoint(ptControl.Type))
			{
				MoveFrameControlPointTo(ptControl.Type, xImage, yImage);
			}
			else if (ptControl.Type == ControlPointType.Rotation)
			{
				MoveRotationControlPointTo(xImage, yImage);
			}
			else
			{
				MoveCustomControlPointTo(ptControl, xImage, yImage);
			}
		}

		protected void MoveShape(IShape shape)
		{
			float deltaX, deltaY;
			DetermineDeltaToMoveShape(shape, out deltaX, out deltaY);
			
			shape.TranslateShape(deltaX, deltaY);
		}

		protected void MoveShapeMainBody(IShape shape)
		{
			float deltaX, deltaY;
			DetermineDeltaToMoveShape(shape, out deltaX, out deltaY);
			shape.TranslateMainBody(deltaX, deltaY);
		}

		protected virtual void AdjustCenterForShape(IShape shape, double rotation, PointF ptCenter)
		{
			// The shape's new center is rotated about the old center and the shape is translated
			// by the difference. If the center did not move, the translation is zero.
			Transformer trans = new Transformer(
				UnitConverter.Degree2Radian(rotation),
				1,
				1,
				0, 0,
				ptCenter.X, ptCenter.Y);

			PointF ptOrgCenter = shape.Center;

			PointF ptNewCenter = shape.Center;
			trans.TransformPoint(ref ptNewCenter);

			shape.TranslateShape(ptNewCenter.X - ptOrgCenter.X, ptNewCenter.Y - ptOrgCenter.Y);
		}

		protected void AdjustCenterForShape(ref RectangleF r, double rotation, PointF ptCenter)
		{
			Transformer trans = new Transformer(
				UnitConverter.Degree2Radian(rotation),
				1,
				1,
				0, 0,
				ptCenter.X, ptCenter.Y);

			// Does the same as the shape overload, but shifts the rectangle in place instead of
			// translating a shape.
			PointF ptOrgCenter = UtilGraphic.CalcRectangleFCenter(r);

			PointF ptNewCenter = ptOrgCenter;
			trans.TransformPoint(ref ptNewCenter);

			r.X += ptNewCenter.X - ptOrgCenter.X;
			r.Y += ptNewCenter.Y - ptOrgCenter.Y;
		}

		protected virtual void AdjustCenterForBox(RectangleF rBox, double rotation, PointF ptCenter)
		{
			Transformer trans = new Transformer(
				UnitConverter.Degree2Radian(rotation),
				1,
				1,
				0, 0,
				ptCenter.X, ptCenter.Y);
			
			PointF ptOrgCenter = UtilGraphic.GetRectangleCenter(rBox);

			PointF ptNewCenter = ptOrgCenter;
			trans.TransformPoint(ref ptNewCenter);

			UtilGraphic.TranslateRectangle(
				ref rBox, 
				ptNewCenter.X - ptOrgCenter.X, 
				ptNewCenter.Y - ptOrgCenter.Y);
		}

		protected bool IsFrameControlPoint(ControlPointType type)
		{
			// Returns true only for the eight edge and corner handles; rotation, main body and
			// custom handles give false.
			bool result = false;
			switch (type)
			{
				case ControlPointType.BodyLeftBottom:
				case ControlPointType.BodyLeftMiddle:
				case ControlPointType.BodyLeftTop:
				case ControlPointType.BodyMiddleBottom:
				case ControlPointType.BodyMiddleTop:
				case ControlPointType.BodyRightBottom:
				case ControlPointType.BodyRightMiddle:
				case ControlPointType.BodyRightTop:
					result = true;
					break;
			}

			return result;
		}

		protected void MoveRectanglePointTo(ControlPointType type, Single x, Single y, ref RectangleF r)
		{
			Single left = r.Left;
			Single top = r.Top;
			Single right = r.Right;
			Single bottom = r.Bottom;
			// Only the edges tied to the handle change. On a box with left 0, top 10, right 100
			// and bottom 60, BodyMiddleTop with y 5 sets top to 5, and left, right and bottom stay
			// 0, 100 and 60.
			switch (type)
			{
				case ControlPointType.BodyLeftTop:
					left = x;
					top = y;
					break;
				case ControlPointType.BodyMiddleTop:
					top = y;
					break;
				case ControlPointType.BodyRightTop:
					right = x;
					top = y;
					break;
				case ControlPointType.BodyRightMiddle:
					right = x;
					break;
				case ControlPointType.BodyRightBottom:
					right = x;
					bottom = y;
					break;
				case ControlPointType.BodyMiddleBottom:
					bottom = y;
					break;
				case ControlPointType.BodyLeftBottom:
					left = x;
					bottom = y;
					break;
				case ControlPointType.BodyLeftMiddle:
					left = x;
					break;
			}

			UtilGraphic.UpdateRectangle(ref r, left, top, right, bottom, true);
		}

		protected PointF CalcRotationControlPointPos(RectangleF rBody)
		{
			float offset = (float)_imageSpaceConverter.DistanceViewToImage(30);
			float xImage = rBody.X + rBody.Width / 2;
			float yImage = rBody.Y - offset;

			return new PointF(xImage, yImage);
		}

		protected bool IsRotating()
		{
			// True only while a shape that supports rotation is being dragged by its rotation
			// handle.
			if (!ShapeSupportsRotation())
			{
				return false;
			}
			if (_currentControlPoint == null || _currentControlPoint.Type != ControlPointType.Rotation)
			{
				return false;
			}
			if (!_dragShape.IsDragging)
			{
				return false;
			}
			return true;
		}

		protected virtual bool ShapeSupportsRotation()
		{
			return _shape != null && ShapeTypeInfo.SupportRotation(_shape.Type);
		}

		#endregion

		#region HitTestRotatoinControlPoint
		private double CalcRotation(IShape shape, PointF ptRotationControl, float x, float y)
		{
			PointF ptNewPos = new PointF(x, y);
			// The center is taken from the edited shape even when a clone is passed in; the two
			// share one center during a preview.
			PointF ptCentre = _shape.Center;
			// The angle swept around the center from the handle to the new point is added to the
			// current rotation, so a 20 degree sweep on a shape at 30 gives 50. Normalization, if
			// on, and clamping are applied afterwards.
			double newRotation = shape.Rotation + UtilGraphic.CalcDegreeAngleFor2Lines(ptCentre, ptRotationControl, ptNewPos);
			if (InNormalization)
			{
				newRotation = RotationNormalizer.GetInstance().NormalizeRotation(newRotation);
			}

			UtilValueRange.ClampAngle(ref newRotation);

			return newRotation;
		}

		#endregion HitTestRotatoinControlPoint

		#region drawing helper		
		protected void DrawEditedShapeInNormal(Graphics g)
		{
			// Later calls paint over earlier ones, so the control points end up on top.
			DrawRotationPoint(g);
			DrawFrame(g);
			DrawControlPoints(g);
		}

		protected void DrawEditedShapeInRotation(Graphics g)
		{
			// Saving and restoring in finally keeps the rotation transform from leaking into later
			// drawing, even if drawing throws.
			GraphicsState state = g.Save();
			try
			{
				PerformGraphicsTranformation(g, _shape, _imageSpaceConverter);

				DrawRotationPointWithTransformation(g);
				DrawFrameWithTransformation(g);
				DrawControlPointsWithTransformation(g);
			}
			finally
			{
				g.Restore(state);
			}
		}

		protected void PerformGraphicsTranformation(Graphics g, IShape shape, IImageSpaceConverter imageSpaceConverter)
		{
			PointF ptCenter = CoordConverterHelper.Image2View(imageSpaceConverter, shape.Center);
			// Translating before rotating makes the rotation happen around the shape's view-space
			// center; RotateTransform takes degrees.
			g.TranslateTransform(ptCenter.X, ptCenter.Y);
			g.RotateTransform((float)shape.Rotation);
		}
		#endregion drawing helper

		#region GetNormalizedPos
		protected bool GetDiagonalControlPoint(ControlPointType type, out PointF pt)
		{
			bool bResult = false;
			pt = new PointF();
			// Only corner handles have an opposite corner; edge handles return false with an empty
			// point.
			switch (type)
			{
				case ControlPointType.BodyLeftTop:
					bResult = _controlPointManager.GetControlPoint(ControlPointType.BodyRightBottom, out pt);
					break;
				case ControlPointType.BodyRightTop:
					bResult = _controlPointManager.GetControlPoint(ControlPointType.BodyLeftBottom, out pt);
					break;
				case ControlPointType.BodyRightBottom:
					bResult = _controlPointManager.GetControlPoint(ControlPointType.BodyLeftTop, out pt);
					break;
				case ControlPointType.BodyLeftBottom:
					bResult = _controlPointManager.GetControlPoint(ControlPointType.BodyRightTop, out pt);
					break;

			}

			return bResult;
		}


		protected void ConstrainCornerControlPoint(float xImagePos,
					  float yImagePos,
					  out float xImagePosNew,
					  out float yImagePosNew)
		{

			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;

			// Aspect ratio is kept only when dragging a corner. Any other handle, or a missing
			// opposite corner, returns the input unchanged.
			if (!UtilEditShape.IsFrameCorner(_currentControlPoint))
			{
				return;
			}

			PointF ptOppositeCorner;
			if (!GetDiagonalControlPoint(_currentControlPoint.Type, out ptOppositeCorner))
			{
				return;
			}

			// The opposite corner and body box are in the unrotated frame, so the pointer is
			// mapped there, constrained, and then mapped back into image space.
			if (_shape.InRotation)
			{
				RotatePointInImageCoord(_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
			}

			UtilEditShape.MaintainAspectRatio(
				GetBodyBox(),
				ptOppositeCorner.X,
				ptOppositeCorner.Y,
				ref xImagePosNew,
				ref yImagePosNew);

			if (_shape.InRotation)
			{
				RotatePointInImageCoord(-_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
			}
		}

		#endregion GetNormalized

		#region member vars
		/// <summary>
		/// The single shape being edited. Most methods use it without a null check.
		/// </summary>
		protected IShape _shape;
		protected IPicBox _picBox;
		protected IImageSpaceConverter _imageSpaceConverter;

		protected SelectedShapeDrawHelper _selectedShapeDrawer;

		protected ControlPointManager _controlPointManager;
		/// <summary>
		/// Set by ChooseControlPoint and read by the drag preview, ModifyShape and the corner
		/// constraint.
		/// </summary>
		protected ControlPoint _currentControlPoint;

		protected DragShape _dragShape;
		protected ShapePartChooser _shapePartChooser;
		protected IShapeEditNotifier _editNotifier;
		protected IPositioningController _gridGuideController;
		/// <summary>
		/// When true, CalcRotation snaps the angle through RotationNormalizer.
		/// </summary>
		protected bool _isInNormalization = false;

		protected bool _bCanceled = false;

		/// <summary>
		/// Subclasses may change this in CheckSupportBoundary; it controls the frame handles, frame
		/// drawing and frame hit tests.
		/// </summary>
		protected bool _supportBoundary = true;
		/// <summary>
		/// While false, an Alt drag moves the whole shape.
		/// </summary>
		protected bool _canMoveMainBody = false;

		#endregion member vars
	}

	/// <summary>
	/// A shape's editor who's editing TextShape.
	/// 
	/// Note: TextShape isn't a RectangleShape, its frame is protected.
	/// </summary>
	internal class TextEditor : RectangleEditor
	{
		#region constructor
		public TextEditor():base()
		{

		}
		#endregion constructor;

		protected override void DrawFrame(Graphics g)
		{
			// The frame is drawn even when SupportBoundary is false, unlike the base version.
			RectangleF rBody = GetBodyBox();
			rBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rBody);
			_selectedShapeDrawer.DrawFrame(g, rBody);
		}

		protected override void DrawFrameWithTransformation(Graphics g)
		{
			if (_supportBoundary)
			{
				RectangleF rBody = GetBodyBox();
				rBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rBody);

				PointF ptCenter = _shape.Center;
				ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);
				UtilGraphic.RelateToPoint(ref rBody, ptCenter);

				_selectedShapeDrawer.DrawFrame(g, rBody);
			}
		}
	
		public override void DrawControlPoints(Graphics g)
		{
			//
			// draw nothing for custom control points,
			// for text's frame can be edited directly.
			//
		}

		protected override void SetCustomControlPoints()
		{
			//
			// set none for custom control points,
			// for text's frame can be edited directly.
			//
		}
	}
}
