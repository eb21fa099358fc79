/*
 * Keeps an ordered list of child shapes, each paired with a stored rotation, and presents them as
 * one shape whose body box is the union of the children's rotated extents. Changes to the group's
 * rotation or body box are passed down to the children. A rotation change turns every child about
 * the group center by the angle difference. A resize either scales a child's unrotated box or
 * recomputes its center and size, depending on whether its rotation matches the group's. Adding or
 * replacing children recomputes the box unless auto update is suspended. Drawing walks the list
 * from last to first, and with group rendering on, the group is passed to its children as their
 * body drawer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// Shape group.
    /// </summary>
	public class ShapeGroup : Shape, IEnumerable<ChildShapeInfo>, IShapeBodyDrawer
	{
		/// <summary>
		/// Order matters: every draw loop runs from the last index down to 0, so index 0 is drawn
		/// last and ends up on top.
		/// </summary>
		private List<ChildShapeInfo> _childShapes;
		/// <summary>
		/// When false, AddShape and SetShape do not recompute the box, and the Rotation and BodyBox
		/// setters store the value without moving or resizing children. Clear ignores this flag.
		/// </summary>
		private bool _autoUpdate;

		public ShapeGroup()
		{
			_type = ShapeType.Group;
			_childShapes = new List<ChildShapeInfo>();
			_autoUpdate = true;
		}

		/// <summary>
		/// The _disposed check turns repeated calls into no-ops. Children that are Shape instances
		/// are disposed only on the managed path, and the list is then emptied so later loops see
		/// no disposed children.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (_disposed) {
				return;
			}
			base.Dispose(disposing);
			if (disposing) {
				foreach (ChildShapeInfo item in _childShapes) {
					Shape shape = item.Shape as Shape;
					if (shape != null) {
						shape.Dispose();
					}
				}
				_childShapes.Clear();
			}
			_disposed = true;
		}

		public override double Rotation
		{
			get {
				return _rotation;
			}
			set {
				// The old value is kept so that only the difference is applied to the children.
				// For example, going from 30 to 45 turns every child 15 degrees about the center
				// of _rect.
				double oldRotation = _rotation;
				_rotation = value;
				UtilValueRange.ClampAngle(ref _rotation);
				if (_autoUpdate) {
					UpdateChildShapesRotation(oldRotation, _rotation);				
				}
			}
		}

		/// <summary>
		/// Children are cloned and added while auto update is off, so the copy's box is not rebuilt
		/// from them. Instead this group's _rect is copied directly, and because auto update is
		/// still off, that BodyBox assignment does not rescale the cloned children.
		/// </summary>
		public override object Clone()
		{
			ShapeGroup child = new ShapeGroup();
			child.SuspendAutoUpdate();
			if (Count > 0) {
				foreach (ChildShapeInfo item in _childShapes) {
					ChildShapeInfo info = item.Clone() as ChildShapeInfo;
					child.AddShape(info);
				}
			}
			child.CopyCommonDataFrom(this);
			child.BodyBox = _rect;
			child.ResumeAutoUpdate();
			return child;
		}

		/// <summary>
		/// Follows the same suspend, add, copy box and resume order as Clone, but clones each child
		/// without its effect resources.
		/// </summary>
		public override IShape CloneWithoutEffectResources()
		{
			ShapeGroup child = new ShapeGroup();
			child.SuspendAutoUpdate();
			if (Count > 0) {
                foreach (ChildShapeInfo item in _childShapes)
                {
					ChildShapeInfo info = item.CloneWithoutEffectResources();
					child.AddShape(info);
				}
			}
			child.CopyCommonDataWithoutEffectFrom(this);
			child.BodyBox = _rect;
			child.ResumeAutoUpdate();
			return child;
		}

		#region Methods

		/// <summary>
		/// Sets or gets shape body box(including line thickness).
		/// </summary>
		public override RectangleF BodyBox
		{
			// Returns the stored box. It is only recomputed from the children when they are added,
			// replaced or cleared, or shifted by TranslateShape.
			get {
				return _rect;
			}
			set {
				// The previous box is needed because children are scaled from the old box to the
				// new one.
				RectangleF rectOld = _rect;
				_rect = value;
				if (_autoUpdate) {
					UpdateChildShapesSize(rectOld, _rect);				
				}
			}
		}

		/// <summary>
		/// Gets center of shape.
		/// </summary>
		public override PointF Center {
			get {
				return UtilGraphic.CalcRectangleFCenter(_rect);
			}
		}

		/// <summary>
		/// Draw self with specified Graphics.
		/// </summary>
		public override void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			// With group rendering, line shapes draw their outlines layer by layer across all
			// children, and other shapes let the group fill one body under all children. Without
			// it, each child draws itself.
			if (_styleSettings.MiscSettings.GroupRendering == GroupRenderingType.Yes) {
                if (ShapeTypeInfo.IsLineShape(this))
                {
					DrawChildShapesOutline(g, imageSpaceConverter);
				} else {
					DrawChildShapesWithCustomBodyDrawer(g, imageSpaceConverter);
				}
			} else {
				DrawChildShapes(g, imageSpaceConverter);
			}
		}
		
		/// <summary>
		/// Moves the shape.
		/// </summary>
		/// <param name="xDelta"> added to all x position data of the shape.</param>
		/// <param name="yDelta"> added to all y position data of the shape.</param>
		public override void TranslateShape(float xDelta, float yDelta)
		{
			// Each child and the stored box move by the same delta, so the box stays correct
			// without recomputing the union.
			foreach (ChildShapeInfo item in _childShapes) {
				TranslateShape(item, xDelta, yDelta);
			}
			UtilGraphic.TranslateRectangle(ref _rect, xDelta, yDelta);
		}

		/// <summary>
		/// Sets PicBox.
		/// </summary>
		public override IPicBox PicBox
		{
			// Passes the new picture box to every child that has a shape, skipping null entries.
			set {
				_picBox = value;
				foreach (ChildShapeInfo item in _childShapes) {
					if (item.Shape != null) {
						item.Shape.PicBox = value;
					}
				}
			}
		}

		/// <summary>
		/// Reset resource to match with the current settings.
		/// </summary>
		public override void UpdateResource()
		{
			// The group's own resources are reset first, then those of each non-null child. The
			// filter, shadow and glow updates below follow the same pattern.
			base.UpdateResource();
			foreach (ChildShapeInfo item in _childShapes) {
				if (item.Shape != null) {
					item.Shape.UpdateResource();
				}
			}
		}

		/// <summary>
		/// Reset filter resource to match with the current filter settings.
		/// </summary>
		public override void UpdateFilterResource()
		{
			base.UpdateFilterResource();
			foreach (ChildShapeInfo item in _childShapes) {
				if (item.Shape != null) {
					item.Shape.UpdateFilterResource();
				}
			}
		}

		public override void UpdateShadowResource()
		{
			base.UpdateShadowResource();
			foreach (ChildShapeInfo item in _childShapes) {
				if (item.Shape != null) {
					item.Shape.UpdateShadowResource();
				}
			}
		}

		public override void UpdateGlowResource()
		{
			base.UpdateGlowResource();
			foreach (ChildShapeInfo item in _childShapes) {
				if (item.Shape != null) {
					item.Shape.UpdateGlowResource();
				}
			}
		}
		#endregion

		#region Child shape operation
		/// <summary>
		/// The getter throws on a bad index, as List does. The setter goes through SetShape, which
		/// silently ignores a null shape or an out-of-range index.
		/// </summary>
		public IShape this[int index] {
			get {
				return _childShapes[index].Shape;
			}
			set {
				SetShape(value, index);
			}
		}

		public int Count {
			get {
				if (_childShapes != null) {
					return _childShapes.Count;
				}
				return 0;
			}
		}

		public void AddShape(IShape shape)
		{
			if (shape == null) {
				return;
			}
			ChildShapeInfo info = new ChildShapeInfo();
			info.Shape = shape;
			// The child's current rotation becomes its stored rotation, which GetShapeBodyBox uses
			// to compute its extents in the group box.
			info.Rotation = shape.Rotation;
			_childShapes.Add(info);
			if (_autoUpdate) {
				UpdateGroupInfo();				
			}
		}

		/// <summary>
		/// Stores the caller's rotation instead of the shape's current one, so the child's extents
		/// are computed with that angle.
		/// </summary>
		public void AddShape(IShape shape, double orgRotation)
		{
			if (shape == null) {
				return;
			}
			ChildShapeInfo info = new ChildShapeInfo();
			info.Shape = shape;
			info.Rotation = orgRotation;
			_childShapes.Add(info);
			if (_autoUpdate) {
				UpdateGroupInfo();				
			}
		}

		public void AddShape(IShape shape, double orgRotation, PointF ptCenter)
		{
			if (shape == null) {
				return;
			}
			ChildShapeInfo info = new ChildShapeInfo();
			info.Shape = shape;
			info.Rotation = orgRotation;
			_childShapes.Add(info);
			if (_autoUpdate) {
				UpdateGroupInfo();				
			}
		}

		/// <summary>
		/// The given info is added as is, with its own stored rotation.
		/// </summary>
		public void AddShape(ChildShapeInfo info)
		{
			if (info == null) {
				return;
			}
			_childShapes.Add(info);
			if (_autoUpdate) {
				UpdateGroupInfo();				
			}
		}

		public void SetShape(IShape shape, int index)
		{
			if (shape == null || index < 0 || index >= Count) {
				return;
			}
			ChildShapeInfo info = new ChildShapeInfo();
			info.Shape = shape;
			// As with AddShape, the replacement's stored rotation is taken from its current
			// rotation.
			info.Rotation = shape.Rotation;
			_childShapes[index] = info;
			if (_autoUpdate) {
				UpdateGroupInfo();				
			}
		}

		/// <summary>
		/// Always recomputes, even while auto update is suspended, so the box becomes an empty
		/// RectangleF. Children are removed but not disposed.
		/// </summary>
		public void Clear()
		{
			_childShapes.Clear();
			UpdateGroupInfo();
		}

		public RectangleF GetShapeBodyBox(int index)
		{
			// Uses the stored rotation, which may differ from the child's current Rotation after
			// the group has been rotated.
			return UtilShape.CalcBodyBoxExtentsWithRotation(_childShapes[index].Shape, _childShapes[index].Rotation);
		}

		public IShape GetShape(int index)
		{
			return _childShapes[index].Shape;
		}

		public double GetShapeOriginalRotation(int index)
		{
			return _childShapes[index].Rotation;
		}

		public ChildShapeInfo GetShapeInfo(int index)
		{
			return _childShapes[index];
		}
		#endregion

		public void SuspendAutoUpdate()
		{
			_autoUpdate = false;
		}

		/// <summary>
		/// Resuming only sets the flag and does not recompute the box, so any children added while
		/// suspended count only once a later update runs.
		/// </summary>
		public void ResumeAutoUpdate()
		{
			_autoUpdate = true;
		}

		private void UpdateGroupInfo()
		{
			UpdateBodyBox();
		}

		private void UpdateBodyBox()
		{
			// With no children, the box collapses to an empty rectangle at the origin.
			if (_childShapes.Count <= 0) {
				_rect = new RectangleF();
				return;
			}
			int childShapeCount = _childShapes.Count;
			// Starts from the first child's extents and grows by union. For example, (0,0,10,10)
			// and (20,5,10,10) give (0,0,30,15).
			_rect = GetShapeBodyBox(0);
			for(int i = 1; i < childShapeCount; i++) {
				RectangleF rect = GetShapeBodyBox(i);
				_rect = UtilGraphic.UnionRectangle(_rect, rect);
			}
		}

		private void TranslateShape(ChildShapeInfo item, float xDelta, float yDelta)
		{
			item.Shape.TranslateShape(xDelta, yDelta);
		}

		private void UpdateChildShapesRotation(double rotationOld, double rotationNew)
		{
			foreach (ChildShapeInfo item in _childShapes) {
				UpdateChildShapeRotation(item, rotationOld, rotationNew);
			}
		}

		private void UpdateChildShapeRotation(ChildShapeInfo childShape, double rotationOld, double rotationNew)
		{
			IShape shape = childShape.Shape;
			// The pivot is recomputed from _rect for each child, and rotation never changes _rect,
			// so all children turn about the same point.
			PointF center = this.Center;
			UtilShapeOperation.RotateShapeAroundPoint(shape, center, rotationNew - rotationOld);		
		}

		private PointF CalcActualPosition(double xCenterInGroupBox, double yCenterInGroupBox)
		{
			double x = xCenterInGroupBox * _rect.Width + _rect.X;
			double y = yCenterInGroupBox * _rect.Height + _rect.Y;
			PointF center = new PointF((float)x, (float)y);
			return center;
		}

		private void UpdateChildShapesSize(RectangleF rOld, RectangleF rNew)
		{
			foreach (ChildShapeInfo item in _childShapes) {
				// The path is chosen by exact comparison of the group rotation with the child's
				// current rotation through UtilValue.DoubleValueIdentical.
				if (IsChildShapeSameRotationWithGroup(item.Shape)) {
					UpdateChildShapeSize1(item, rOld, rNew);
				} else {
					UpdateChildShapeSize2(item, rOld, rNew);
				}
			}
		}

		/// <summary>
		/// For a child aligned with the group, it undoes the group rotation about the old center,
		/// scales the child's original box from the old group box to the new one, and then
		/// reapplies the group rotation about the new center.
		/// </summary>
		private void UpdateChildShapeSize1(ChildShapeInfo childShape, RectangleF rGroupOld, RectangleF rGroupNew)
		{
			IShape shape = childShape.Shape;
			PointF centerOld = UtilGraphic.CalcRectangleFCenter(rGroupOld);
			PointF centerNew = UtilGraphic.CalcRectangleFCenter(rGroupNew);	
			// suppose childshape is a unrotated shape.
			UtilShapeOperation.RotateShapeAroundPoint(shape, centerOld, -_rotation);

			RectangleF rcShape = UtilShape.GetShapeOriginalBodyBox(shape);
			UtilGraphic.ScaleWithRectangle(rGroupOld, rGroupNew, ref rcShape);
			ShapeDataUpdater.UpdateShapeWithBodyBox(shape, rcShape);
			
			UtilShapeOperation.RotateShapeAroundPoint(shape, centerNew, _rotation);		
		}

		/// <summary>
		/// For a child rotated differently from the group, its center is unrotated about the old
		/// group center, scaled with the box, and rotated about the new group center. The child is
		/// then straightened, given a box of the rescaled size at that center, and turned back by
		/// its own rotation about that center.
		/// </summary>
		private void UpdateChildShapeSize2(ChildShapeInfo childShape, RectangleF rGroupOld, RectangleF rGroupNew)
		{
			IShape shape = childShape.Shape;
			PointF actualGroupCenterOld = UtilGraphic.CalcRectangleFCenter(rGroupOld);
			PointF actualGroupCenterNew = UtilGraphic.CalcRectangleFCenter(rGroupNew);	
			PointF childShapeCenter = shape.Center;
			
			// step1: suppose group is not rotated
			UtilGraphic.RotatePointInDegree(actualGroupCenterOld, ref childShapeCenter, -_rotation);
			UtilGraphic.ScaleWithRectangle(rGroupOld, rGroupNew, ref childShapeCenter);
			UtilGraphic.RotatePointInDegree(actualGroupCenterNew, ref childShapeCenter, _rotation);

			double shapeNewWidth;
			double shapeNewHeight;
			RescaleChildShapeSize(rGroupOld, rGroupNew, shape, out shapeNewWidth, out shapeNewHeight);
			double shapeRotation = shape.Rotation;
			// Only the child's own rotation is removed here. Its position no longer matters,
			// because the next step replaces its box by one centered on the computed point.
			UtilShapeOperation.RotateShapeAroundPoint(shape, actualGroupCenterOld, -shapeRotation);
			RectangleF rNew = UtilGraphic.CreateRectangleFAtCenter(childShapeCenter, (float)shapeNewWidth, (float)shapeNewHeight);
			ShapeDataUpdater.UpdateShapeWithBodyBox(shape, rNew);

			UtilShapeOperation.RotateShapeAroundPoint(shape, childShapeCenter, shapeRotation);		
		}

		/// <summary>
		/// Each group growth ratio is split onto the child's axes by the cosine and sine of its
		/// angle relative to the group. For example, with the group width going from 100 to 150
		/// (wScale 0.5, hScale 0) and a child at 90 degrees relative, width stays w and height
		/// becomes 1.5h. At 0 degrees relative, width becomes 1.5w instead.
		/// </summary>
		private void RescaleChildShapeSize(RectangleF rGroupOld, RectangleF rGroupNew, IShape shape, out double width, out double height)
		{
			RectangleF shapeOldOriginBodyBox = UtilShape.GetShapeOriginalBodyBox(shape);
			double wScale = (rGroupNew.Width - rGroupOld.Width) / rGroupOld.Width;
			double hScale = (rGroupNew.Height - rGroupOld.Height) / rGroupOld.Height;
			
			double deltaRotation = UnitConverter.Degree2Radian(shape.Rotation - _rotation);
			double cosDelta = Math.Abs(Math.Cos(deltaRotation));
			double sinDelta = Math.Abs(Math.Sin(deltaRotation));

			width = shapeOldOriginBodyBox.Width * (1 + cosDelta * wScale) * (1 + sinDelta * hScale);
			height = shapeOldOriginBodyBox.Height * (1 + sinDelta * wScale) * (1 + cosDelta * hScale);
		}

		private bool IsChildShapeSameRotationWithGroup(IShape shape)
		{
			return UtilValue.DoubleValueIdentical(_rotation, shape.Rotation);
		}

		private void DrawChildShapes(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			int count = _childShapes.Count;
			for (int i = count - 1; i >= 0; i--) {
				IShape shape = _childShapes[i].Shape;
				shape.Draw(g, imageSpaceConverter);
			}
		}

		private void DrawChildShapesWithCustomBodyDrawer(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			int count = _childShapes.Count;
			for (int i = count - 1; i >= 0; i--) {
				IShape shape = _childShapes[i].Shape;
				shape.Draw(g, imageSpaceConverter, this);
			}
		}

		/// <summary>
		/// Shadows and glows of all children are drawn first. Then style layer k is drawn for every
		/// child before layer k+1 of any child, with the layer count taken from the group's own
		/// line settings.
		/// </summary>
		private void DrawChildShapesOutline(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			int layers = ShapeLineSettingsHelper.TotalLineLayers(this);
			int count = _childShapes.Count;
			for (int i = count - 1; i >= 0; i--) {
				IShape shape = _childShapes[i].Shape;
				shape.DrawShadowAndGlow(g, imageSpaceConverter);
			}
			
			for (int layer = 0; layer < layers; layer++) {
				for (int i = count - 1; i >= 0; i--) {
					IShape shape = _childShapes[i].Shape;
					shape.DrawWithStyleLayer(g, imageSpaceConverter, layer);
				}
			}
		}

		private void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			// Stretch draws through the shape-fill image drawer and does nothing when there is
			// none. Tile fills with a texture brush that is disposed right after use. Other types
			// draw nothing.
			ImageFillType fillType = _styleSettings.FillSettings.EmbeddedImage.ImageFillType;
			switch(fillType) {
				case ImageFillType.Stretch:
					ImageDrawer imageDrawer = null;
					imageDrawer = _resManager.GetImageDrawer(ImageResourceType.ShapeFill);

					if (imageDrawer == null) {
						break;
					}
					imageDrawer.Draw(g, r, _styleSettings.FillSettings.EmbeddedImage.Alpha, _styleSettings.FillSettings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
					break;
				case ImageFillType.Tile:
					using (Brush brush = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill), _styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
					{
						DrawHelper.FillRectangleWithBrush(g, brush, r);
					}
					break;
				default:
					break;
			}
		}

		private void FillCurrentImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			FillWithCurImageHelper.DrawImage(g, _picBox, imageSpaceConverter, r, _styleSettings.FillSettings.FillWithCurrentImageSettings);
		}

		private void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			if (!IsNecessaryToDrawBlockText()) {
				return;
			}
			// Margins are applied to a copy, so the caller's rectangle is not changed.
			RectangleF textBlockRect = r;
			UpdateRectangleWithMargin(ref textBlockRect, imageSpaceConverter);
			DrawBlockText(g, imageSpaceConverter, textBlockRect);
		}

		#region IEnumerable<ChildShapeInfo> Members

		/// <summary>
		/// Yields the live ChildShapeInfo objects, so changes to them affect the group, and
		/// changing the list while enumerating throws.
		/// </summary>
		public IEnumerator<ChildShapeInfo> GetEnumerator()
		{
			foreach (ChildShapeInfo item in _childShapes) {
				yield return item;
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

        #region IShapeBodyDrawer Members

        public void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
			// The fill covers the rotated extents of the whole group in view coordinates. The
			// transform is reset so that rectangle is filled axis-aligned, and the saved state is
			// restored in finally even when filling throws.
			RectangleF r = UtilShape.CalcBodyBoxExtentsWithRotation(this);
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
			GraphicsState graphicsState = g.Save();
			g.ResetTransform();
			try {
				switch(_styleSettings.FillSettings.FillType) {
					case valsaVia.Interface.FillType.Color:
					case valsaVia.Interface.FillType.Gradient:
						using (Brush brush = DrawHelper.CreateBrush(_styleSettings.FillSettings, r)) {
							DrawHelper.FillRectangleWithBrush(g, brush, r);
						}
						break;
					case valsaVia.Interface.FillType.Image:
						FillImageContent(g, imageSpaceConverter, r);
						break;
					case valsaVia.Interface.FillType.CurrentImage:
						FillCurrentImageContent(g, imageSpaceConverter, r);
						break;
					default:
						break;
				}
				DrawTextBlock(g, imageSpaceConverter, r);
			} finally {
				g.Restore(graphicsState);
			}
		}
		#endregion

		#region IShapeBodyDrawer Members

		/// <summary>
		/// Exposes the group's own line settings.
		/// </summary>
		public OutlineSettings LineSettings
		{
			get { return _styleSettings.LineSettings; }
		}

		#endregion
	}
}
