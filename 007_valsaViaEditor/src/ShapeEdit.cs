/*
 * Undoable editor commands built on Command. Each is set up through Init (controller, option or
 * picture box) and SetData (shapes or settings) before Execute and Unexecute run. Layout commands
 * work out per-shape offsets or sizes in Execute and keep them so that Unexecute can reverse
 * exactly those changes, then reselect the shapes through the ShapeModifyController. Group,
 * ungroup, paste and delete add and remove shapes in the document and put back saved indexes. The
 * image commands share CommandImageOperation: each Execute snapshots the current settings, and the
 * base Unexecute writes that snapshot back to the document and the picture box.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor {
		/// <summary>
		/// Spaces the inner shapes of a selection evenly along one axis while the first and last
		/// shapes in sorted order stay where they are. Offsets are recomputed on every Execute and
		/// reversed by Unexecute.
		/// </summary>
		internal class CommandEqualSpace : Command {
		protected ShapesCollection _shapes;
		protected ShapeModifyController _modifyController;
		private EqualSpaceOption _option = EqualSpaceOption.None;

		/// <summary>
		/// Offset applied to each moved shape in Execute and negated in Unexecute. Shapes with no
		/// entry, such as the two end shapes, are not touched.
		/// </summary>
		private Dictionary<IShape, PointF> _shapeMovement = new Dictionary<IShape, PointF>();

		public CommandEqualSpace(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandEqualSpace_Name;
		}

		/// <summary>
		/// Must be called before Execute, which uses _modifyController without a check. With
		/// EqualSpaceOption.None the movement map stays empty, so Execute only refreshes and
		/// reselects.
		/// </summary>
		public void Init(ShapeModifyController modifyController, EqualSpaceOption option) {
			_modifyController = modifyController;
			_option = option;
		}

		public override void Execute() {
			if (_shapes == null || _shapes.Count <= 0)
				return;
			// Offsets come from the current positions. After an undo has translated the shapes
			// back, a redo computes the same offsets again.
			DetermineMovement();
			foreach (IShape shape in _shapes) {
				if (_shapeMovement.ContainsKey(shape)) {
					PointF pt = _shapeMovement[shape];
					shape.TranslateShape(pt.X, pt.Y);
				}
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public override void Unexecute() {
			if (_shapes == null || _shapes.Count <= 0)
				return;
			foreach (IShape shape in _shapes) {
				if (_shapeMovement.ContainsKey(shape)) {
					PointF pt = _shapeMovement[shape];
					shape.TranslateShape(-pt.X, -pt.Y);
				}
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}

		private void DetermineMovement() {
			_shapeMovement.Clear();
			// With fewer than three shapes there is no inner shape to move, so no offsets are
			// recorded.
			if (_shapes == null || _shapes.Count <= 2)
				return;
			switch (_option) {
					case EqualSpaceOption.EqualSpaceHorizontal:
					DeterminMovementHorizontal();
					break;
					case EqualSpaceOption.EqualSpaceVertical:
					DeterminMovementVertical();
					break;
			}
		}

		private void DeterminMovementHorizontal() {
			float x = 0;
			float width = 0;
			// The gap comes from ShapeHelper and is computed over the unsorted collection. The
			// loop below uses it with the list sorted left to right.
			float space = (float)ShapeHelper.CalcEqualHSpace(_shapes);
			List<ShapeExtentData> shapeList = ShapeHelper.SortShapesInHorizontalSpace(_shapes);
			int count = shapeList.Count;
			if (count <= 2)
				return; // can't have equal space with only two shapes
			width = shapeList[0].BodyBox.Width;
			x = shapeList[0].BodyBox.X;

			// Indexes 0 and count-1 are skipped, so the leftmost and rightmost shapes never move.
			for (int i = 1; i < count - 1; i++) {
				// Target left edge is the first shape's X plus the widths of all earlier shapes
				// plus i gaps. For example, with the first shape at X=0, width 10 and space 5,
				// shape 1 goes to 15; if it is 20 wide, width becomes 30 and shape 2 goes to
				// 0+30+10=40.
				float move = x + width + i * space - shapeList[i].BodyBox.X;
				_shapeMovement.Add(shapeList[i].Shape, new PointF(move, 0));
				width += shapeList[i].BodyBox.Width;
			}
		}

		private void DeterminMovementVertical() {
			float y = 0;
			float height = 0;
			float space = (float)ShapeHelper.CalcEqualVSpace(_shapes);
			List<ShapeExtentData> shapeList = ShapeHelper.SortShapesInVerticalSpace(_shapes);
			int count = shapeList.Count;
			if (count <= 2)
				return; // can't have equal space with only two shapes
			height = shapeList[0].BodyBox.Height;
			y = shapeList[0].BodyBox.Y;

			for (int i = 1; i < count - 1; i++) {
				// Vertical version of the same formula. Shape i's top goes to the first shape's Y
				// plus the heights of the earlier shapes plus i gaps, so a first shape at Y=0,
				// height 10, with space 5 puts shape 1 at 15.
				float move = y + height + i * space - shapeList[i].BodyBox.Y;
				_shapeMovement.Add(shapeList[i].Shape, new PointF(0, move));
				height += shapeList[i].BodyBox.Height;
			}
		}
	}

	/// <summary>
	/// Replaces the selected shapes with one new ShapeGroup at the store index of the first shape
	/// in store order. Unexecute deletes the group and re-adds the original shapes at their saved
	/// indexes.
	/// </summary>
	internal class CommandGroupShapes : Command {
		protected ShapesCollection _shapes;
		private ShapeGroup _shapeGroup;
		protected ShapeModifyController _modifyController;

		public CommandGroupShapes(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandGroup_Name;
		}

		public void Init(ShapeModifyController modifyController) {
			_modifyController = modifyController;
		}

		public override void Execute() {
			if (_shapes == null)
				return;
			// Store order decides both the order of children in the group and which index the
			// group takes.
			List<ShapeIndex> shapeIndexes = _shapes.GetShapesInStoreOrder();
			if (shapeIndexes == null || shapeIndexes.Count <= 0)
				return;
			List<IShape> shapelist = new List<IShape>();
			foreach (ShapeIndex si in shapeIndexes) {
				AppendShapeToList(shapelist, si.Shape);
			}
			// A new group object is built on every Execute, so a redo after an undo adds a
			// different group instance to the document.
			_shapeGroup = UtilShape.CreateGroupShape(shapelist);

			// The index is read before any shape is deleted. That way the group takes the slot the
			// first shape held.
			int index = shapeIndexes[0].Index;
			foreach (ShapeIndex si in shapeIndexes) {
				_doc.DeleteShape(si.Shape);
			}
			_doc.AddShape(_shapeGroup);
			_doc.SetShapeIndex(_shapeGroup, index);
			_modifyController.SetSelectedShape(_shapeGroup);
		}

		public override void Unexecute() {
			if (_shapeGroup == null || _shapes == null)
				return;
			_doc.DeleteShape(_shapeGroup);
			// Shapes are re-added one at a time in store order, and each gets its saved index
			// right away.
			List<ShapeIndex> shapeIndexes = _shapes.GetShapesInStoreOrder();
			if (shapeIndexes == null || shapeIndexes.Count <= 0)
				return;
			foreach (ShapeIndex si in shapeIndexes) {
				_doc.AddShape(si.Shape);
				_doc.SetShapeIndex(si.Shape, si.Index);
			}
			_modifyController.SetSelectedShapes(_shapes);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}

		/// <summary>
		/// This function is used to append shape to list.
		/// Since the shape may be group,
		/// if it is the case,
		/// we should spawn the group into its children and append each children into the list.
		/// Otherwise, when we create a group of group, the subgroup will not split,
		/// that may cause the algorithm has incorrectly behalves during unexecute.
		/// </summary>
		/// <param name="shapes">the list</param>
		/// <param name="shape">the shape</param>

		private void AppendShapeToList(List<IShape> shapes, IShape shape) {
			if (shape == null)
				return;
			if (shape is ShapeGroup) {
				// Only one level is flattened. A child that is itself a group is added as that
				// group.
				foreach (ChildShapeInfo childShape in (shape as ShapeGroup)) {
					shapes.Add(childShape.Shape);
				}
			} else {
				shapes.Add(shape);
			}
		}
	}

	/// <summary>
	/// Locks every shape on the active layer that is not already locked. It keeps that list so that
	/// undo unlocks only these shapes and leaves shapes that were locked before unchanged.
	/// </summary>
	internal class CommandLockAllShapes : Command {
		private ShapeModifyController _modifyController;
		private List<IShape> _vShapesLocked;
		private LockedShapeManager _lockedShapes;

		public CommandLockAllShapes(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandEditLockAll_Name;
			_vShapesLocked = new List<IShape>();
		}

		public void Init(ShapeModifyController modifyController, LockedShapeManager lockedShapes) {
			_modifyController = modifyController;
			_lockedShapes = lockedShapes;
		}

		public override void Execute() {
			DetermineShapesToLock();
			_lockedShapes.LockShapes(_vShapesLocked);
			// Selection is cleared after locking. Unexecute instead selects the shapes it
			// unlocked.
			_modifyController.SetSelectedShape(null);
		}

		public override void Unexecute() {
			_lockedShapes.UnlockShapes(_vShapesLocked);
			_modifyController.SetSelectedShapes(_vShapesLocked, false);
		}

		/// <summary>
		/// The list is rebuilt from the current lock state on each Execute, so repeated runs never
		/// lock a shape twice.
		/// </summary>
		private void DetermineShapesToLock() {
			_vShapesLocked.Clear();
			foreach (IShape s in _doc.ActiveLayerShapes) {
				if (_lockedShapes.IsShapeLocked(s) == false)
					_vShapesLocked.Add(s);
			}
		}
	}

	/// <summary>
	/// Same as CommandLockAllShapes, but it works on the collection given by SetData. That call
	/// must come before Execute, because _shapes is enumerated without a null check.
	/// </summary>
	internal class CommandLockShapes : Command {
		private ShapeModifyController _modifyController;
		private ShapesCollection _shapes;
		private List<IShape> _vShapesLocked;
		private LockedShapeManager _lockedShapes;

		public CommandLockShapes(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandEditLock_Name;
			_vShapesLocked = new List<IShape>();
		}

		public void Init(ShapeModifyController modifyController, LockedShapeManager lockedShapes) {
			_modifyController = modifyController;
			_lockedShapes = lockedShapes;
		}

		public override void Execute() {
			DetermineShapesToLock();
			_lockedShapes.LockShapes(_vShapesLocked);
			_modifyController.SetSelectedShape(null);
		}

		public override void Unexecute() {
			_lockedShapes.UnlockShapes(_vShapesLocked);
			_modifyController.SetSelectedShapes(_vShapesLocked, false);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}

		private void DetermineShapesToLock() {
			_vShapesLocked.Clear();
			foreach (IShape s in _shapes) {
				if (_lockedShapes.IsShapeLocked(s) == false)
					_vShapesLocked.Add(s);
			}
		}
	}

	/// <summary>
	/// Packs shapes left to right so that the gaps between them close. The leftmost shape stays
	/// fixed, and each move is stored so Unexecute can reverse it.
	/// </summary>
	internal class CommandRemoveHorizontalSpace : Command {
		protected ShapesCollection _shapes;
		protected ShapeModifyController _modifyController;
		private Dictionary<IShape, PointF> _shapeMovement = new Dictionary<IShape, PointF>();

		public CommandRemoveHorizontalSpace(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandRemoveHorizontalSpace_Name;
		}

		public void Init(ShapeModifyController modifyController) {
			_modifyController = modifyController;
		}

		public override void Execute() {
			if (_shapes == null || _shapes.Count <= 0)
				return;
			DetermineMovement();
			foreach (IShape shape in _shapes) {
				if (_shapeMovement.ContainsKey(shape)) {
					PointF pt = _shapeMovement[shape];
					shape.TranslateShape(pt.X, pt.Y);
				}
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public override void Unexecute() {
			if (_shapes == null || _shapes.Count <= 0)
				return;
			foreach (IShape shape in _shapes) {
				if (_shapeMovement.ContainsKey(shape)) {
					PointF pt = _shapeMovement[shape];
					shape.TranslateShape(-pt.X, -pt.Y);
				}
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}

		private void DetermineMovement() {
			_shapeMovement.Clear();
			// With one shape or none there is nothing to pack up against, so nothing moves.
			if (_shapes == null || _shapes.Count <= 1)
				return;

			List<ShapeExtentData> shapeList = ShapeHelper.SortShapesInHorizontalSpace(_shapes);

			bool fFirst = true;
			float last = 0;
			float move = 0;
			foreach (ShapeExtentData shapeData in shapeList) {
				if (fFirst) {
					// last is X + Width - 1, the first shape's rightmost column. Each following
					// shape's left edge is moved onto last.
					last = shapeData.BodyBox.X + shapeData.BodyBox.Width - 1;
					fFirst = false;
				} else {
					// For example, a first shape at X=0, width 10 gives last=9. A second shape at
					// X=30, width 20 moves by -21 to X=9, and last becomes 9+20-1=28 for the next
					// shape.
					move = last - shapeData.BodyBox.X;
					_shapeMovement.Add(shapeData.Shape, new PointF(move, 0));
					last = last + shapeData.BodyBox.Width - 1;
				}
			}
		}
	}

	/// <summary>
	/// Vertical counterpart of CommandRemoveHorizontalSpace. Its Execute and Unexecute only
	/// translate the shapes and reselect them.
	/// </summary>
	internal class CommandRemoveVerticalSpace : Command {
		protected ShapesCollection _shapes;
		protected ShapeModifyController _modifyController;
		private Dictionary<IShape, PointF> _shapeMovement = new Dictionary<IShape, PointF>();

		public CommandRemoveVerticalSpace(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandRemoveVerticalSpace_Name;
		}

		public void Init(ShapeModifyController modifyController) {
			_modifyController = modifyController;
		}

		public override void Execute() {
			if (_shapes == null || _shapes.Count <= 0)
				return;
			DetermineMovement();
			foreach (IShape shape in _shapes) {
				if (_shapeMovement.ContainsKey(shape)) {
					PointF pt = _shapeMovement[shape];
					shape.TranslateShape(pt.X, pt.Y);
				}
			}
			_modifyController.SetSelectedShapes(_shapes);
		}

		public override void Unexecute() {
			if (_shapes == null || _shapes.Count <= 0)
				return;
			foreach (IShape shape in _shapes) {
				if (_shapeMovement.ContainsKey(shape)) {
					PointF pt = _shapeMovement[shape];
					shape.TranslateShape(-pt.X, -pt.Y);
				}
			}
			_modifyController.SetSelectedShapes(_shapes);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}

		private void DetermineMovement() {
			_shapeMovement.Clear();
			// With one shape or none there is no gap to remove, so no movement is recorded.
			if (_shapes == null || _shapes.Count <= 1)
				return;

			List<ShapeExtentData> shapeList = ShapeHelper.SortShapesInVerticalSpace(_shapes);

			bool fFirst = true;
			float last = 0;
			float move = 0;
			foreach (ShapeExtentData shapeData in shapeList) {
				if (fFirst) {
					// last is Y + Height - 1. For example, a top shape at Y=0, height 10 gives
					// last=9, so a shape at Y=25 moves by -16.
					last = shapeData.BodyBox.Y + shapeData.BodyBox.Height - 1;
					fFirst = false;
				} else {
					move = last - shapeData.BodyBox.Y;
					_shapeMovement.Add(shapeData.Shape, new PointF(0, move));
					last = last + shapeData.BodyBox.Height - 1;
				}
			}
		}
	}

	/// <summary>
	/// Resizes every selected shape except the first selected one so that it matches that shape's
	/// height, width or both. Each resized shape's prior size is saved for undo.
	/// </summary>
	internal class CommandSameSize : Command {
		protected ShapesCollection _shapes;
		protected ShapeModifyController _modifyController;
		private Dictionary<IShape, SizeF> _vShapeOrgSize;
		private Dictionary<IShape, SizeF> _vShapeNewSize;

		private SameSizeOption _option = SameSizeOption.None;

		public CommandSameSize(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandSameSize_Name;
		}

		public void Init(ShapeModifyController modifyController, SameSizeOption option) {
			_modifyController = modifyController;
			_option = option;
		}

		public override void Execute() {
			// The first selected shape is the size reference, so without one nothing happens.
			if (_shapes == null || _shapes.FirstSelectedShape == null)
				return;
			// A fresh map is built on each Execute. It only holds shapes that get a new size, so
			// Unexecute restores only those.
			_vShapeOrgSize = new Dictionary<IShape, SizeF>();
			_vShapeNewSize = CalculateNewSizeForShapes();
			foreach (IShape shape in _shapes) {
				if (_vShapeNewSize.ContainsKey(shape)) {
					// The original size is read with ShapeHelper.GetShapeSize, the counterpart of
					// the SetShapeSize call used here and in Unexecute.
					SizeF orgSize = ShapeHelper.GetShapeSize(shape);
					_vShapeOrgSize.Add(shape, orgSize);
					SizeF newSize = _vShapeNewSize[shape];
					ShapeHelper.SetShapeSize(shape, newSize);
				}
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public override void Unexecute() {
			if (_shapes == null || _vShapeOrgSize == null)
				return;
			foreach (IShape shape in _shapes) {
				if (_vShapeOrgSize.ContainsKey(shape)) {
					SizeF orgSize = _vShapeOrgSize[shape];
					ShapeHelper.SetShapeSize(shape, orgSize);
				}
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}

		private RectangleF GetShapeExtents(IShape shape) {
			// Uses the body box when the shape has one, otherwise the full extent.
			return shape.HasBodyBox == false ? shape.Extent : shape.BodyBox;
		}

		private Dictionary<IShape, SizeF> CalculateNewSizeForShapes() {
			Dictionary<IShape, SizeF> data = new Dictionary<IShape, SizeF>();
			IShape primre = _shapes.FirstSelectedShape;
			RectangleF rcPrime = GetShapeExtents(primre);
			SizeF szPrime = rcPrime.Size;
			RectangleF rc;
			SizeF sz;
			bool fChanged = false;

			foreach (IShape shape in _shapes) {
				// Null entries and the reference shape itself are skipped, so neither gets an
				// entry.
				if (shape == null || shape == primre)
					continue;
				rc = GetShapeExtents(shape);
				sz = rc.Size;
				fChanged = true;
				// For example, with a reference of 100x50 and a shape of 40x30: Height gives
				// 40x50, Width gives 100x30, and HeightWidth gives 100x50.
				switch (_option) {
						case SameSizeOption.Height:
						sz.Height = szPrime.Height;
						break;
						case SameSizeOption.Width:
						sz.Width = szPrime.Width;
						break;
						case SameSizeOption.HeightWidth:
						sz = szPrime;
						break;
						default:
						// With None or any other option the shape is left out of the result.
						fChanged = false;
						break;
				}
				if (fChanged)
					// If it didn't change, then no need to waste resources undoing their size change.
					data.Add(shape, sz);
			}

			return data;
		}
	}

	/// <summary>
	/// Replaces a group with its children at consecutive indexes starting at the group's index.
	/// Unexecute deletes the children and puts the group back at its saved index.
	/// </summary>
	internal class CommandUngroupShapes : Command {
		private int _shapeIndex;
		protected ShapeGroup _shape;
		protected ShapeModifyController _modifyController;

		public CommandUngroupShapes(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandUngroup_Name;
		}

		public void Init(ShapeModifyController modifyController) {
			_modifyController = modifyController;
		}

		public override void Execute() {
			if (_shape == null)
				return;
			// The index is saved before the group is deleted, because Unexecute needs it to
			// restore the group.
			_shapeIndex = _doc.GetShapeIndex(_shape);
			ShapesCollection shapes = GetShapeCollectionFromGroup(_shape);
			_doc.DeleteShape(_shape);
			// Restore in same order as group was.
			int index = _shapeIndex;
			foreach (IShape shape in shapes) {
				_doc.AddShape(shape);
				_doc.SetShapeIndex(shape, index);
				index++;
			}
			_modifyController.SetSelectedShapes(shapes);
		}

		public override void Unexecute() {
			if (_shape == null)
				return;
			// Children are found through the group itself, so the same group object is re-added
			// after its members are removed.
			for (int i = 0, c = _shape.Count; i < c; i++) {
				IShape shape = _shape.GetShape(i);
				_doc.DeleteShape(shape);
			}
			_doc.AddShape(_shape);
			_doc.SetShapeIndex(_shape, _shapeIndex);
			_modifyController.SetSelectedShape(_shape);
		}

		public void SetData(ShapeGroup shape) {
			_shape = shape;
		}

		/// <summary>
		/// Builds a collection that maps child position k to document index groupIndex + k. For
		/// example, a group at index 4 with three children maps to 4, 5 and 6.
		/// </summary>
		private ShapesCollection GetShapeCollectionFromGroup(ShapeGroup shapeGroup) {
			ShapesCollection shapes = new ShapesCollection();
			List<IShape> inOrderShapes = new List<IShape>();
			Dictionary<int, int> indexes = new Dictionary<int, int>();
			int shapeNum = 0;
			int shapeIndex = _doc.GetShapeIndex(shapeGroup);

			for (int i = 0, c = shapeGroup.Count; i < c; i++) {
				IShape shape = shapeGroup.GetShape(i);
				inOrderShapes.Add(shape);
				indexes.Add(shapeNum, shapeNum + shapeIndex);
				shapeNum++;
			}

			shapes.SetData(inOrderShapes, indexes);

			return shapes;
		}
	}

	/// <summary>
	/// Turns sepia on and grayscale off in the new settings, so the two effects are not both set by
	/// this command.
	/// </summary>
	internal class CommandSepiaImage : CommandImageOperation {
		public CommandSepiaImage(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandSepia_Name;
		}

		public override void Execute() {
			// The old snapshot is taken before anything changes. The base Unexecute copies it
			// back.
			_imageSettingsOld.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.IsSepia = true;
			_imageSettingsNew.IsGrayscale = false;
			_doc.ImageSettings.CopyFrom(_imageSettingsNew);
			_picBox.SetImageSettings(_imageSettingsNew);
		}
	}

	/// <summary>
	/// Replaces only the brightness/contrast part of the image settings. The rest is carried over
	/// from the document's current settings.
	/// </summary>
	internal class CommandChangeBrightnessContrast : CommandImageOperation {
		private BrightnessContrastAdjustment _data;

		public CommandChangeBrightnessContrast(IPicDocument doc) : base(doc) {
			_name = valsaVia.Editor.Properties.Resources.CommandChangeBrightnessContrast_Name;
			_data = new BrightnessContrastAdjustment();
		}

		public override void Execute() {
			_imageSettingsOld.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.BrightnessContrastAdjustment.CopyFrom(_data);
			_doc.ImageSettings.CopyFrom(_imageSettingsNew);
			_picBox.SetImageSettings(_imageSettingsNew);
		}

		public void SetData(BrightnessContrastAdjustment data) {
			// Values are taken with CopyFrom into the command's own instance created in the
			// constructor.
			_data.CopyFrom(data);
		}
	}

	/// <summary>
	/// Does not use the CommandImageOperation snapshot. The caller supplies both the new and the
	/// old canvas settings through SetData, and Unexecute applies the old ones.
	/// </summary>
	internal class CommandChangeCanvas : Command {
		private CanvasSettings _dataNew;
		private CanvasSettings _dataOld;
		private IPicBox _picBox;

		public CommandChangeCanvas(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandChangeCanvas_Name;
			_dataNew = new CanvasSettings();
			_dataOld = new CanvasSettings();
		}

		public override void Execute() {
			_doc.ImageSettings.CanvasSettings.CopyFrom(_dataNew);
			// Init must supply _picBox before Execute or Unexecute.
			_picBox.SetCanvas(_dataNew);
		}

		public override void Unexecute() {
			_doc.ImageSettings.CanvasSettings.CopyFrom(_dataOld);
			_picBox.SetCanvas(_dataOld);
		}

		public void Init(IPicBox picBox) {
			_picBox = picBox;
		}

		public void SetData(CanvasSettings dataNew, CanvasSettings dataOld) {
			_dataNew.CopyFrom(dataNew);
			_dataOld.CopyFrom(dataOld);
		}
	}

	/// <summary>
	/// Replaces only the hue/saturation part of the image settings, with the old state saved in
	/// Execute for undo.
	/// </summary>
	internal class CommandChangeHueSaturation : CommandImageOperation {
		private HueSaturationAdjustment _data;

		public CommandChangeHueSaturation(IPicDocument doc) : base(doc) {
			_name = valsaVia.Editor.Properties.Resources.CommandChangeHueSaturation_Name;
			_data = new HueSaturationAdjustment();
		}

		public override void Execute() {
			_imageSettingsOld.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.HueSaturationAdjustment.CopyFrom(_data);
			_doc.ImageSettings.CopyFrom(_imageSettingsNew);
			_picBox.SetImageSettings(_imageSettingsNew);
		}

		public void SetData(HueSaturationAdjustment data) {
			_data.CopyFrom(data);
		}
	}

	/// <summary>
	/// Turns grayscale on and sepia off in the new settings, the reverse of CommandSepiaImage.
	/// </summary>
	internal class CommandGrayscaleImage : CommandImageOperation {
		public CommandGrayscaleImage(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandGrayscale_Name;
		}

		public override void Execute() {
			_imageSettingsOld.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.IsGrayscale = true;
			_imageSettingsNew.IsSepia = false;
			_doc.ImageSettings.CopyFrom(_imageSettingsNew);
			_picBox.SetImageSettings(_imageSettingsNew);
		}
	}

	/// <summary>
	/// Base for commands that change image display settings. Subclasses fill _imageSettingsOld in
	/// Execute, and this Unexecute writes it back to both the document and the picture box.
	/// </summary>
	internal class CommandImageOperation : Command {
		protected IPicBox _picBox;
		protected IImageDisplaySettings _imageSettingsOld;
		protected IImageDisplaySettings _imageSettingsNew;

		public CommandImageOperation(IPicDocument doc) : base(doc) {
			_imageSettingsOld = new ImageDisplaySettings();
			_imageSettingsNew = new ImageDisplaySettings();
		}

		public override void Unexecute() {
			_doc.ImageSettings.CopyFrom(_imageSettingsOld);
			_picBox.SetImageSettings(_imageSettingsOld);
		}

		/// <summary>
		/// Must be called before Execute or Unexecute, since both push settings to _picBox.
		/// </summary>
		public virtual void Init(IPicBox picBox) {
			_picBox = picBox;
		}
	}

	internal class CommandInvertColors : CommandImageOperation {
		public CommandInvertColors(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandChangeNegative_Name;
		}

		public override void Execute() {
			_imageSettingsOld.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.CopyFrom(_doc.ImageSettings);
			// Toggles the flag, so running the command twice flips it back. Undo still restores
			// the snapshot rather than toggling again.
			_imageSettingsNew.IsNegative = !_imageSettingsNew.IsNegative;
			_doc.ImageSettings.CopyFrom(_imageSettingsNew);
			_picBox.SetImageSettings(_imageSettingsNew);
		}
	}

	/// <summary>
	/// Applies the flip settings given through SetData and keeps the previous settings for undo.
	/// </summary>
	internal class CommandFlipImage : CommandImageOperation {
		private FlipSettings _data;

		public CommandFlipImage(IPicDocument doc) : base(doc) {
			_name = valsaVia.Editor.Properties.Resources.CommandFlipImage_Name;
			_data = new FlipSettings();
		}

		public override void Execute() {
			_imageSettingsOld.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.CopyFrom(_doc.ImageSettings);
			_imageSettingsNew.ImageFlip.CopyFrom(_data);
			_doc.ImageSettings.CopyFrom(_imageSettingsNew);
			_picBox.SetImageSettings(_imageSettingsNew);
		}

		public void SetData(FlipSettings dataNew) {
			_data.CopyFrom(dataNew);
		}
	}

	/// <summary>
	/// Adds the list given by SetData to the document and selects it. Unexecute deletes each
	/// non-null shape, so a redo re-adds the same shape objects.
	/// </summary>
	internal class CommandPaste : Command {
		protected List<IShape> _shapes;
		protected ShapeModifyController _modifyController;

		public CommandPaste(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandPaste_Name;
		}

		public void Init(ShapeModifyController modifyController) {
			_modifyController = modifyController;
		}

		public override void Execute() {
			_doc.AddShapes(_shapes);
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes, true);
		}

		public override void Unexecute() {
			// A null list counts as zero shapes here, while Execute passes _shapes to the document
			// unchecked.
			for (int i = 0, c = _shapes == null ? 0 : _shapes.Count; i < c; i++) {
				IShape shape = _shapes[i];
				if (shape != null)
					_doc.DeleteShape(shape);
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShape(null);
		}

		public void SetData(List<IShape> shapes) {
			_shapes = shapes;
		}
	}

	/// <summary>
	/// Deletes the collection's shapes. Unexecute re-adds them and restores their saved indexes.
	/// </summary>
	internal class CommandDeleteShape : Command {
		private ShapesCollection _shapes;
		private ShapeModifyController _modifyController;

		public CommandDeleteShape(IPicDocument doc) : base(doc) {
			_name = Properties.Resources.CommandDeleteShape_Name;
		}

		public void Init(ShapeModifyController modifyController) {
			_modifyController = modifyController;
		}

		public override void Execute() {
			// Shapes are removed in z-order as reported by the collection.
			foreach (ShapeIndex si in _shapes.GetShapesInZOrder()) {
				_doc.DeleteShape(si.Shape);
			}
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShape(null);
		}

		public override void Unexecute() {
			List<ShapeIndex> si = _shapes.GetShapesInStoreOrder();
			// We have to restore the shapes in their original check-in order in order for text 
			// on path to restore properly. Two passes through the shapes are necessary.
			foreach (ShapeIndex s in si) {
				_doc.AddShape(s.Shape);
			}
			foreach (ShapeIndex s in si) {
				_doc.SetShapeIndex(s.Shape, s.Index);
			}
			// Modifier images are refreshed after all shapes and indexes are back in place.
			CommandHelper.CheckUpdateImageForModifiers(_shapes);
			_modifyController.SetSelectedShapes(_shapes);
		}

		public void SetData(ShapesCollection shapes) {
			_shapes = shapes;
		}
	}
}
