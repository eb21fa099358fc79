/*
 * Builds the shared file, folder and print dialogs and two context menus for the domain layer, and
 * answers IUIResourceManager calls by looking menu items up by integer ID. The constructor creates
 * the dialogs and then fills the image-operation ContextMenuStrip and the drag-and-drop
 * ContextMenu. Each item is recorded in a dictionary keyed by menu-item ID, so later code reaches
 * items without fields for them. Each time the strip opens, its Opening handler asks the domain
 * controller whether the menu is allowed and, if so, copies enabled and checked state from the
 * controller's command definitions and switches visibility for vertex-shape creation.
 * Image-operation clicks each forward to one domain controller method, while the drag-and-drop
 * items share one handler that turns the clicked item into a DragNDropImageOperation for
 * DragNDropHandler.
 */
namespace valsaVia.Domain
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;

	using valsaVia.Interface;
	using valsaVia.Utility;


	/// <summary>
	/// Serves IUIResourceManager over two menu families: the ToolStrip classes for the
	/// image-operation menu and the older MenuItem classes for drag-and-drop. That is why each
	/// interface setter tests for both item types before acting.
	/// </summary>
	public class DialogResources : IUIResourceManager
	{
		#region Member Variables
		/// <summary>
		/// The dialogs are created once in the constructor and handed out by read-only properties,
		/// so every caller shares the same instance and sees any settings another caller left on
		/// it.
		/// </summary>
		private OpenFileDialog _openFileDialog;
		private SaveFileDialog _saveFileDialog;
		private FolderBrowserDialog _folderBrowserDialog;
		/// <summary>
		/// Switched to the extended dialog style at the end of the constructor.
		/// </summary>
		private PrintDialog _printDialog;

		/// <summary>
		/// Source of command state, edit state and every action the image-operation menu triggers;
		/// set only by the constructor and not null-checked here, so a null controller surfaces as
		/// an exception inside the handlers, where LogHelper.ShowError reports it.
		/// </summary>
		private IDomainController _domainController;
		/// <summary>
		/// Receives the drag-and-drop operation code; assigned only through DragNDropHandler and
		/// null until then.
		/// </summary>
		private IActionHandler _handlerDragNDrop;

		//MenuItems

		ContextMenuStrip _contextMenuImageOperation;
		/// <summary>
		/// Maps ContextMenuItemID values, plus five offset keys for three separators and two
		/// submenu parents, to the strip's items; SetContextMenuStatus indexes it directly, so
		/// every key that method reads must be present.
		/// </summary>
		private Dictionary<int, ToolStripItem> _vMenuItemsImageOperation;

		//DragNDrop MenuItems

		ContextMenu _contextMenuDragDrop;
		/// <summary>
		/// Maps DragNDropMenuItemID values to the four clickable drag-and-drop items; the separator
		/// item is not recorded, so no ID reaches it.
		/// </summary>
		private Dictionary<int, MenuItem> _vMenuItemsDragDrop;

		#endregion

		#region Ctor/Dtor
		/// <summary>
		/// Both menus and both dictionaries exist by the time the constructor returns, which
		/// GetMenuItem, the interface setters and the event handlers all rely on.
		/// </summary>
		public DialogResources(IDomainController domainController)
		{
			_domainController = domainController;
			_openFileDialog = new OpenFileDialog();
			_saveFileDialog = new SaveFileDialog();
			_folderBrowserDialog = new FolderBrowserDialog();
			_printDialog = new PrintDialog();

            //Init MenuItems
			InitContextMenuForImageOperation();
            //Init DragNDrop MenuItems
			InitContextMenuForDragDrop();

			// UseEXDialog selects the newer style of the Windows print dialog for PrintDialog.
			_printDialog.UseEXDialog = true;
		}

        /// <summary>
        /// Initiates the context menu for image operation.
        /// </summary>
        private void InitContextMenuForImageOperation()
        {
            // Every item is a local variable; after this method returns, the items are reachable
            // only through the strip's item tree and _vMenuItemsImageOperation, and their handlers
            // are bound by method reference below.
            _contextMenuImageOperation = new ContextMenuStrip();
            // From here down to _menuItemEditSaveAsPicture, each local's text, image, dictionary
            // key and click handler agree with one another but not with the local's name, so go by
            // those: for example _menuItemSaveDefault shows the add-to-toolbox text, is keyed
            // EditAddToToolbox and runs EditAddToToolbox.
            ToolStripMenuItem _menuBasicObjectProperties = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemProperties = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSaveDefault = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAddToToolbox = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAddAsWatermark = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditFillWithCurImage = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditSaveAsPicture = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditFinish = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditCancel = new ToolStripMenuItem();

            // Submenu parents are plain ToolStripMenuItems whose DropDownItems are filled further
            // down; they get no click handler.
            ToolStripMenuItem _menuEdit = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditLock = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditLockAll = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditUnlock = new ToolStripMenuItem();

            ToolStripMenuItem _menuFlip = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditXFlip = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditYFlip = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemEditXYFlip = new ToolStripMenuItem();

            ToolStripMenuItem _menuAlign = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAlignLeft = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAlignCenter = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAlignRight = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAlignTop = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAlignMiddle = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemAlignBottom = new ToolStripMenuItem();

            ToolStripMenuItem _menuSizing = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSizeSameWidth = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSizeSameHeight = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSizeSameSize = new ToolStripMenuItem();

            ToolStripMenuItem _menuItemCenter = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemCenterHorizontal = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemCenterVertical = new ToolStripMenuItem();

            ToolStripMenuItem _menuSpacing = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSpacingHorizontal = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSpacingVertical = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSpacingNoHorizontalSpace = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemSpacingNoVerticalSpace = new ToolStripMenuItem();

            ToolStripMenuItem _menuOrder = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemOrderMoveForward = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemOrderMoveBackward = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemOrderMoveToFront = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemOrderMoveToBack = new ToolStripMenuItem();

            ToolStripMenuItem _menuGrouping = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemGroup = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemUngroup = new ToolStripMenuItem();

            ToolStripMenuItem _menuView = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemContextViewGrids = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemContextViewGuides = new ToolStripMenuItem();
            ToolStripSeparator _menuSep1 = new ToolStripSeparator();
            ToolStripMenuItem _menuItemContextViewShapes = new ToolStripMenuItem();
            ToolStripMenuItem _menuItemContextViewImage = new ToolStripMenuItem();
            // Three top-level separators: tempSep0 after the single-action items, tempSep3 after
            // the flip submenu and tempSep2 before the view submenu; _menuSep1 sits inside the
            // view submenu instead.
            ToolStripSeparator tempSep0 = new ToolStripSeparator();
            ToolStripSeparator tempSep3 = new ToolStripSeparator();
            ToolStripSeparator tempSep2 = new ToolStripSeparator();

            //
            // menuBasicObjectProperties
            //
            _menuBasicObjectProperties.Text = Properties.Resources.DialogResources_Properties;

            //
            // menuItemProperties
            //
            _menuItemProperties.Text = Properties.Resources.DialogResources_SaveProperties;
            
            //
            // menuItemSaveDefault
            //
            _menuItemSaveDefault.Text = Properties.Resources.DialogResources_AddToToolbox;
            
            //
            // menuItemAddToToolbox
            //
            _menuItemAddToToolbox.Text = Properties.Resources.DialogResources_AddAsWatermark;
            
            //
            // menuItemAddAsWatermark
            //
            _menuItemAddAsWatermark.Text = Properties.Resources.DialogResources_EditFillWithCurImage;
            
            //
            // menuItemEditFillWithCurImage
            //
            _menuItemEditFillWithCurImage.Text = Properties.Resources.DialogResources_EditSaveAsPicture;
            
            //
            // menuItemEditSaveAsPicture
            //
            _menuItemEditSaveAsPicture.Text = Properties.Resources.DialogResources_Measurement;
            
            //
            // menuItemEditFinish
            //
            _menuItemEditFinish.Text = Properties.Resources.DialogResources_FinishOperation;
            
            //
            // menuItemEditCancel
            //
            _menuItemEditCancel.Text = Properties.Resources.DialogResources_CancelOperation;
            
            //
            // menuEdit
            //
            _menuEdit.Text = Properties.Resources.DialogResources_EditLockShapes;
            
            //
            // menuItemEditLock
            //
            _menuItemEditLock.Text = Properties.Resources.DialogResources_EditLock;
            
            //
            // menuItemEditLockAll
            //
            _menuItemEditLockAll.Text = Properties.Resources.DialogResources_EditLockAll;
            
            //
            // menuItemEditUnlock
            //
            _menuItemEditUnlock.Text = Properties.Resources.DialogResources_EditUnlock;

            // _menuEdit is the parent of the lock, lock-all and unlock items and carries the
            // lock-shapes text; it is keyed EditMeasureShape+2 in the dictionary rather than by
            // its own enum member.
            _menuEdit.Image = global::valsaVia.Domain.Properties.Resources.lock_edit;
            _menuItemEditLock.Image = global::valsaVia.Domain.Properties.Resources.lock1;
            _menuItemEditLockAll.Image = global::valsaVia.Domain.Properties.Resources.lock_all;
            _menuItemEditUnlock.Image = global::valsaVia.Domain.Properties.Resources.lock_open;

            // The flip parent reuses the horizontal-flip image, and the XY flip item receives text
            // but no image.
            _menuFlip.Text = Properties.Resources.DialogResources_EditFlip;
            _menuItemEditXFlip.Text = Properties.Resources.DialogResources_EditXFlip;
            _menuItemEditYFlip.Text = Properties.Resources.DialogResources_EditYFlip;
            _menuItemEditXYFlip.Text = Properties.Resources.DialogResources_EditXYFlip;
            _menuFlip.Image = global::valsaVia.Domain.Properties.Resources.flip_horizontal;
            _menuItemEditXFlip.Image = global::valsaVia.Domain.Properties.Resources.flip_horizontal;
            _menuItemEditYFlip.Image = global::valsaVia.Domain.Properties.Resources.flip_vertical;

            _menuAlign.Text = Properties.Resources.DialogResources_Aign;
            _menuItemAlignLeft.Text = Properties.Resources.DialogResources_AignLeft;
            _menuItemAlignCenter.Text = Properties.Resources.DialogResources_AignCenter;
            _menuItemAlignRight.Text = Properties.Resources.DialogResources_AignRight;
            _menuItemAlignTop.Text = Properties.Resources.DialogResources_AignTop;
            _menuItemAlignMiddle.Text = Properties.Resources.DialogResources_AignMiddle;
            _menuItemAlignBottom.Text = Properties.Resources.DialogResources_AignBottom;

            // As with flip, each submenu parent below reuses the image of its first child item.
            _menuAlign.Image = global::valsaVia.Domain.Properties.Resources.shape_align_left;
            _menuItemAlignLeft.Image = global::valsaVia.Domain.Properties.Resources.shape_align_left;
            _menuItemAlignCenter.Image = global::valsaVia.Domain.Properties.Resources.shape_align_center;
            _menuItemAlignRight.Image = global::valsaVia.Domain.Properties.Resources.shape_align_right;
            _menuItemAlignTop.Image = global::valsaVia.Domain.Properties.Resources.shape_align_top;
            _menuItemAlignMiddle.Image = global::valsaVia.Domain.Properties.Resources.shape_align_middle;
            _menuItemAlignBottom.Image = global::valsaVia.Domain.Properties.Resources.shape_align_bottom;

            _menuSizing.Text = Properties.Resources.DialogResources_EditSizing;
            _menuItemSizeSameWidth.Text = Properties.Resources.DialogResources_EditSameWidth;
            _menuItemSizeSameHeight.Text = Properties.Resources.DialogResources_EditSameHeight;
            _menuItemSizeSameSize.Text = Properties.Resources.DialogResources_EditSameSize;

            _menuSizing.Image = global::valsaVia.Domain.Properties.Resources.shape_samesize_horizontal;
            _menuItemSizeSameWidth.Image = global::valsaVia.Domain.Properties.Resources.shape_samesize_horizontal;
            _menuItemSizeSameHeight.Image = global::valsaVia.Domain.Properties.Resources.shape_samesize_vertical;
            _menuItemSizeSameSize.Image = global::valsaVia.Domain.Properties.Resources.shape_samesize;

            _menuItemCenter.Text = Properties.Resources.DialogResources_EditCenter;
            _menuItemCenterHorizontal.Text = Properties.Resources.DialogResources_EditCenterHorizontal;
            _menuItemCenterVertical.Text = Properties.Resources.DialogResources_EditCenterVertical;

            _menuItemCenter.Image = global::valsaVia.Domain.Properties.Resources.shape_center_horizontal;
            _menuItemCenterHorizontal.Image = global::valsaVia.Domain.Properties.Resources.shape_center_horizontal;
            _menuItemCenterVertical.Image = global::valsaVia.Domain.Properties.Resources.shape_center_vertical;

            _menuSpacing.Text = Properties.Resources.DialogResources_EditSpacing;
            _menuItemSpacingHorizontal.Text = Properties.Resources.DialogResources_EditSpacingHorizontal;
            _menuItemSpacingVertical.Text = Properties.Resources.DialogResources_EditSpacingVertical;
            _menuItemSpacingNoHorizontalSpace.Text = Properties.Resources.DialogResources_EditSpacingNoHorizontalSpace;
            _menuItemSpacingNoVerticalSpace.Text = Properties.Resources.DialogResources_EditSpacingNoVerticalSpace;

            _menuSpacing.Image = global::valsaVia.Domain.Properties.Resources.shape_spacing_horizontal;
            _menuItemSpacingHorizontal.Image = global::valsaVia.Domain.Properties.Resources.shape_spacing_horizontal;
            _menuItemSpacingVertical.Image = global::valsaVia.Domain.Properties.Resources.shape_spacing_vertical;
            _menuItemSpacingNoHorizontalSpace.Image = global::valsaVia.Domain.Properties.Resources.RemoveHorizontalSpace;
            _menuItemSpacingNoVerticalSpace.Image = global::valsaVia.Domain.Properties.Resources.RemoveVerticalSpace;

            _menuOrder.Text = Properties.Resources.DialogResources_Order;
            _menuItemOrderMoveForward.Text = Properties.Resources.DialogResources_MoveForward;
            _menuItemOrderMoveBackward.Text = Properties.Resources.DialogResources_MoveBackward;
            _menuItemOrderMoveToFront.Text = Properties.Resources.DialogResources_BringToFront;
            _menuItemOrderMoveToBack.Text = Properties.Resources.DialogResources_SendToBack;

            _menuOrder.Image = global::valsaVia.Domain.Properties.Resources.shape_move_forwards;
            _menuItemOrderMoveForward.Image = global::valsaVia.Domain.Properties.Resources.shape_move_forwards;
            _menuItemOrderMoveBackward.Image = global::valsaVia.Domain.Properties.Resources.shape_move_backwards;
            _menuItemOrderMoveToFront.Image = global::valsaVia.Domain.Properties.Resources.shape_move_front;
            _menuItemOrderMoveToBack.Image = global::valsaVia.Domain.Properties.Resources.shape_move_back;

            _menuGrouping.Text = Properties.Resources.DialogResources_Grouping;
            _menuItemGroup.Text = Properties.Resources.DialogResources_Group;
            _menuItemUngroup.Text = Properties.Resources.DialogResources_Ungroup;
            
            _menuGrouping.Image = global::valsaVia.Domain.Properties.Resources.shape_group;
            _menuItemGroup.Image = global::valsaVia.Domain.Properties.Resources.shape_group;
            _menuItemUngroup.Image = global::valsaVia.Domain.Properties.Resources.shape_ungroup;

            _menuView.Text = Properties.Resources.DialogResources_View;
            _menuItemContextViewGrids.Text = Properties.Resources.DialogResources_ViewGrid;
            _menuItemContextViewGuides.Text = Properties.Resources.DialogResources_ViewGuideLine;
            _menuItemContextViewShapes.Text = Properties.Resources.DialogResources_ViewShapes;
            _menuItemContextViewImage.Text = Properties.Resources.DialogResources_ViewImage;

            // Images for the single-action items; the locals _menuItemAddToToolbox and
            // _menuItemAddAsWatermark, which carry the add-as-watermark and
            // fill-with-current-image roles, get none.
            _menuBasicObjectProperties.Image = global::valsaVia.Domain.Properties.Resources.edit;
            _menuItemProperties.Image = global::valsaVia.Domain.Properties.Resources.document_into;
            _menuItemSaveDefault.Image = global::valsaVia.Domain.Properties.Resources.toolbox;
            _menuItemEditFillWithCurImage.Image = global::valsaVia.Domain.Properties.Resources.page_save;
            _menuItemEditSaveAsPicture.Image = global::valsaVia.Domain.Properties.Resources.length_measure;
            _menuItemEditFinish.Image = global::valsaVia.Domain.Properties.Resources.check;
            _menuItemEditCancel.Image = global::valsaVia.Domain.Properties.Resources.cancel;

            // Top-level order is finish and cancel first, then the seven single actions, then the
            // submenus divided by separators. SetContextMenuStatus shows and hides these by
            // dictionary key, so an item added here also needs a dictionary entry to take part in
            // that switching.
            _contextMenuImageOperation.Items.AddRange(new ToolStripItem[] {
				_menuItemEditFinish,
				_menuItemEditCancel,
				_menuBasicObjectProperties,
				_menuItemProperties,
				_menuItemSaveDefault,
				_menuItemAddToToolbox,
				_menuItemAddAsWatermark,
				_menuItemEditFillWithCurImage,
				_menuItemEditSaveAsPicture,
				tempSep0,
				_menuEdit,
				_menuFlip,
				tempSep3,
				_menuAlign,
				_menuSizing,
				_menuItemCenter,
				_menuSpacing,
				_menuOrder,
				_menuGrouping,
				tempSep2,
				_menuView});
            // Children are attached after their parents were added to the strip; the order of
            // these AddRange calls does not affect the display.
            _menuEdit.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemEditLock,
				_menuItemEditLockAll,
				_menuItemEditUnlock});
            _menuFlip.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemEditXFlip,
				_menuItemEditYFlip,
				_menuItemEditXYFlip});
            _menuAlign.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemAlignLeft,
				_menuItemAlignCenter,
				_menuItemAlignRight,
				_menuItemAlignTop,
				_menuItemAlignMiddle,
				_menuItemAlignBottom});
            _menuSizing.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemSizeSameWidth,
				_menuItemSizeSameHeight,
				_menuItemSizeSameSize});
            _menuItemCenter.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemCenterHorizontal,
				_menuItemCenterVertical});
            _menuSpacing.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemSpacingHorizontal,
				_menuItemSpacingVertical,
				_menuItemSpacingNoHorizontalSpace,
				_menuItemSpacingNoVerticalSpace});
            // The order submenu shows forward, to-front, backward, to-back, which differs from the
            // order in which the items were declared.
            _menuOrder.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemOrderMoveForward,_menuItemOrderMoveToFront,
				_menuItemOrderMoveBackward,
				_menuItemOrderMoveToBack});
            _menuGrouping.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemGroup,
				_menuItemUngroup});
			// _menuSep1 is placed in the view submenu but never recorded in the dictionary, so no
			// code path hides it.
			_menuView.DropDownItems.AddRange(new ToolStripItem[] {
				_menuItemContextViewGrids,
				_menuItemContextViewGuides,
				_menuSep1,
				_menuItemContextViewShapes,
				_menuItemContextViewImage});
            // Every leaf item gets its own handler; parents and separators have none and only open
            // or divide submenus.
            _menuItemEditLock.Click += new System.EventHandler(this.menuItemEditLock_Click);
            _menuItemEditLockAll.Click += new System.EventHandler(this.menuItemEditLockAll_Click);
            _menuItemEditUnlock.Click += new System.EventHandler(this.menuItemEditUnlock_Click);
            _menuItemEditXFlip.Click += new System.EventHandler(this.menuItemEditXFlip_Click);
            _menuItemEditYFlip.Click += new System.EventHandler(this.menuItemEditYFlip_Click);
            _menuItemEditXYFlip.Click += new System.EventHandler(this.menuItemEditXYFlip_Click);
            _menuItemAlignLeft.Click += new System.EventHandler(this.menuItemAlignLeft_Click);
            _menuItemAlignCenter.Click += new System.EventHandler(this.menuItemAlignCenter_Click);
            _menuItemAlignRight.Click += new System.EventHandler(this.menuItemAlignRight_Click);
            _menuItemAlignTop.Click += new System.EventHandler(this.menuItemAlignTop_Click);
            _menuItemAlignMiddle.Click += new System.EventHandler(this.menuItemAlignMiddle_Click);
            _menuItemAlignBottom.Click += new System.EventHandler(this.menuItemAlignBottom_Click);
            _menuItemSizeSameWidth.Click += new System.EventHandler(this.menuItemSizeSameWidth_Click);
            _menuItemSizeSameHeight.Click += new System.EventHandler(this.menuItemSizeSameHeight_Click);
            _menuItemSizeSameSize.Click += new System.EventHandler(this.menuItemSizeSameSize_Click);
            _menuItemCenterHorizontal.Click += new System.EventHandler(this.menuItemCenterHorizontal_Click);
            _menuItemCenterVertical.Click += new System.EventHandler(this.menuItemCenterVertical_Click);
            _menuItemSpacingHorizontal.Click += new System.EventHandler(this.menuItemSpacingEqualHorizontalSpace_Click);
            _menuItemSpacingVertical.Click += new System.EventHandler(this.menuItemSpacingEqualVerticalSpace_Click);
            _menuItemSpacingNoHorizontalSpace.Click += new System.EventHandler(this.menuItemSpacingNoHorizontalSpace_Click);
            _menuItemSpacingNoVerticalSpace.Click += new System.EventHandler(this.menuItemSpacingNoVerticalSpace_Click);
            _menuItemGroup.Click += new System.EventHandler(this.menuItemGroup_Click);
            _menuItemUngroup.Click += new System.EventHandler(this.menuItemUngroup_Click);
            _menuItemOrderMoveForward.Click += new System.EventHandler(this.menuItemOrderMoveForward_Click);
            _menuItemOrderMoveBackward.Click += new System.EventHandler(this.menuItemOrderMoveBackward_Click);
            _menuItemOrderMoveToBack.Click += new System.EventHandler(this.menuItemOrderMoveToBack_Click);
            _menuItemOrderMoveToFront.Click += new System.EventHandler(this.menuItemOrderMoveToFront_Click);
            // These seven bindings follow the roles, not the local names: the properties parent
            // opens shape properties, _menuItemProperties saves defaults, and so on down to
            // _menuItemEditSaveAsPicture, which shows the measurement.
            _menuBasicObjectProperties.Click += new System.EventHandler(this.menuItemProperties_Click);
            _menuItemProperties.Click += new System.EventHandler(this.menuItemSaveDefault_Click);
            _menuItemSaveDefault.Click += new System.EventHandler(this.menuItemAddToToolbox_Click);
            _menuItemAddToToolbox.Click += new System.EventHandler(this.menuItemAddAsWatermark_Click);
            _menuItemAddAsWatermark.Click += new System.EventHandler(this.menuItemEditFillWithCurImage_Click);
            _menuItemEditFillWithCurImage.Click += new System.EventHandler(this.menuItemEditSaveAsPicture_Click);
            _menuItemEditSaveAsPicture.Click += new System.EventHandler(this.menuItemMeasurement_Click);
            _menuItemEditFinish.Click += new System.EventHandler(this.menuItemEditFinish_Click);
            _menuItemEditCancel.Click += new System.EventHandler(this.menuItemEditCancel_Click);
            _menuItemContextViewGrids.Click += new System.EventHandler(this.menuItemContextViewGrids_Click);
            _menuItemContextViewGuides.Click += new System.EventHandler(this.menuItemContextViewGuides_Click);
            _menuItemContextViewShapes.Click += new System.EventHandler(this.menuItemContextViewShapes_Click);
            _menuItemContextViewImage.Click += new System.EventHandler(this.menuItemContextViewImage_Click);
            // Opening fires before the strip is displayed, giving _mainContextMenu_Opening the
            // chance to refresh item state or cancel the display.
            _contextMenuImageOperation.Opening += new System.ComponentModel.CancelEventHandler(this._mainContextMenu_Opening);

            //Record all MenuItems
            _vMenuItemsImageOperation = new Dictionary<int, ToolStripItem>();

            {
                // Dictionary.Add throws ArgumentException on a duplicate key, so the offset keys
                // below require that no ContextMenuItemID member equals EditMeasureShape+1 or +2,
                // EditXYFlip+1, or EditUngroup+1 or +2.
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditFinish, _menuItemEditFinish);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditCancel, _menuItemEditCancel);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditProperties, _menuBasicObjectProperties);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSaveProperties, _menuItemProperties);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAddToToolbox, _menuItemSaveDefault);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAddAsWatermark, _menuItemAddToToolbox);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditFillWithCurImage, _menuItemAddAsWatermark);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSaveAsPicture, _menuItemEditFillWithCurImage);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMeasureShape, _menuItemEditSaveAsPicture);
                // Offset keys give a separator and a submenu parent an ID without an enum member
                // of their own; SetContextMenuStatus reaches them with the same arithmetic, so key
                // EditMeasureShape+2 always means _menuEdit.
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMeasureShape + 1, tempSep0);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMeasureShape + 2, _menuEdit);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditLock, _menuItemEditLock);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditLockAll, _menuItemEditLockAll);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditUnlock, _menuItemEditUnlock);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditXFlip, _menuItemEditXFlip);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditYFlip, _menuItemEditYFlip);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditXYFlip, _menuItemEditXYFlip);
                // tempSep3 follows the flip items; _menuFlip itself is not recorded, so the
                // vertex-shape branch in SetContextMenuStatus never hides or shows the flip
                // submenu.
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditXYFlip + 1, tempSep3);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlign, _menuAlign);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlignLeft, _menuItemAlignLeft);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlignCenter, _menuItemAlignCenter);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlignRight, _menuItemAlignRight);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlignTop, _menuItemAlignTop);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlignMiddle, _menuItemAlignMiddle);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditAlignBottom, _menuItemAlignBottom);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSizing, _menuSizing);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSizingSameWidth, _menuItemSizeSameWidth);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSizingSameHeight, _menuItemSizeSameHeight);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSizingSameSize, _menuItemSizeSameSize);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditCentralize, _menuItemCenter);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditCentralizeHorizontal, _menuItemCenterHorizontal);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditCentralizeVertical, _menuItemCenterVertical);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSpacing, _menuSpacing);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSpacingHorizontalEqualSpace, _menuItemSpacingHorizontal);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSpacingVerticalEqualSpace, _menuItemSpacingVertical);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSpacingNoHorizontalSpace, _menuItemSpacingNoHorizontalSpace);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditSpacingNoVerticalSpace, _menuItemSpacingNoVerticalSpace);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditOrder, _menuOrder);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMoveForward, _menuItemOrderMoveForward);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMoveBackward, _menuItemOrderMoveBackward);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMoveToFront, _menuItemOrderMoveToFront);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditMoveToBack, _menuItemOrderMoveToBack);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditGrouping, _menuGrouping);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditGroup, _menuItemGroup);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditUngroup, _menuItemUngroup);
                // tempSep2 and the view submenu parent, reached in SetContextMenuStatus as
                // EditUngroup+1 and EditUngroup+2.
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditUngroup + 1, tempSep2);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.EditUngroup + 2, _menuView);
                // The four view toggles are the only items whose Checked state
                // SetContextMenuStatus updates.
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.ViewGrids, _menuItemContextViewGrids);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.ViewGuideLines, _menuItemContextViewGuides);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.ViewShapesVisible, _menuItemContextViewShapes);
                _vMenuItemsImageOperation.Add((int)ContextMenuItemID.ViewImageVisible, _menuItemContextViewImage);
            }
        }

        /// <summary>
        /// Initiates the context menu for drag drop.
        /// </summary>
        private void InitContextMenuForDragDrop()
        {
            // Built on the older ContextMenu and MenuItem classes; ShowContextMenu is the only
            // place that displays it.
            _contextMenuDragDrop = new ContextMenu();
            MenuItem _menuItemDragDropOpenImageNew = new MenuItem();
            MenuItem _menuItemDragDropOpenImageAdd = new MenuItem();
            MenuItem _menuItemDragDropOpenImageFill = new MenuItem();
            MenuItem _menuItemDragDropCancel = new MenuItem();
            // A MenuItem whose text is a single hyphen is drawn as a separator line, so this item
            // acts as the divider before cancel.
            MenuItem _menuItemDragDropSep0 = new MenuItem();

            _menuItemDragDropOpenImageNew.Text = Properties.Resources.DialogResources_OpenImageNew;
            _menuItemDragDropOpenImageAdd.Text = Properties.Resources.DialogResources_OpenImageAdd;
            _menuItemDragDropOpenImageFill.Text = Properties.Resources.DialogResources_OpenImageFill;
            _menuItemDragDropCancel.Text =  Properties.Resources.DialogResources_OpenImageCancel;
            _menuItemDragDropSep0.Text = "-";

            // All four items share one handler, which tells them apart by comparing the sender
            // with the dictionary entries.
            _menuItemDragDropOpenImageNew.Click += new EventHandler(this.OnDragNDropMenuItem_Click);
            _menuItemDragDropOpenImageAdd.Click += new EventHandler(this.OnDragNDropMenuItem_Click);
            _menuItemDragDropOpenImageFill.Click += new EventHandler(this.OnDragNDropMenuItem_Click);
            _menuItemDragDropCancel.Click += new EventHandler(this.OnDragNDropMenuItem_Click);

            // Display order is new, add, fill, separator, cancel.
            _contextMenuDragDrop.MenuItems.AddRange(new MenuItem[] {
																	   _menuItemDragDropOpenImageNew,_menuItemDragDropOpenImageAdd,
																	   _menuItemDragDropOpenImageFill,_menuItemDragDropSep0,
																	   _menuItemDragDropCancel});

            //Record all MenuItems
            _vMenuItemsDragDrop = new Dictionary<int, MenuItem>();
            // Only the four clickable items are recorded; OnDragNDropMenuItem_Click indexes all
            // four keys directly, so removing one here makes that handler throw
            // KeyNotFoundException on every click.
            _vMenuItemsDragDrop.Add((int)DragNDropMenuItemID.OpenImageNew, _menuItemDragDropOpenImageNew);
            _vMenuItemsDragDrop.Add((int)DragNDropMenuItemID.OpenImageAdd, _menuItemDragDropOpenImageAdd);
            _vMenuItemsDragDrop.Add((int)DragNDropMenuItemID.OpenImageFill, _menuItemDragDropOpenImageFill);
            _vMenuItemsDragDrop.Add((int)DragNDropMenuItemID.OpenImageCancel, _menuItemDragDropCancel);
        }
		#endregion

		#region Properties

		/// <summary>
		/// Must be set before a drag-and-drop item is clicked; OnDragNDropMenuItem_Click calls it
		/// without a null check, and the resulting exception is reported by that handler's catch.
		/// </summary>
		public IActionHandler DragNDropHandler 
		{
			get {return _handlerDragNDrop;}
			set {_handlerDragNDrop = value;}
		}
		/// <summary>
		/// Returns the single instance built in the constructor; there is no setter, so callers
		/// configure the shared dialog in place.
		/// </summary>
		public OpenFileDialog OpenFileDialog
		{
			get {return _openFileDialog;}
		}
		public SaveFileDialog SaveFileDialog
		{
			get {return _saveFileDialog;}
		}
		public FolderBrowserDialog FolderBrowserDialog
		{
			get {return _folderBrowserDialog;}
		}
		/// <summary>
		/// Already switched to UseEXDialog by the constructor.
		/// </summary>
		public PrintDialog PrintDialog
		{
			get {return _printDialog;}
		}
		/// <summary>
		/// The strip is exposed only through this property; ShowContextMenu does not display it.
		/// </summary>
		public ContextMenuStrip ContextMenuImageOperation
		{
            get { return _contextMenuImageOperation; }
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Called from the Opening handler each time the strip is about to show. It fetches the
		/// command definitions once, copies each command's IsEnabled onto the matching item, copies
		/// IsChecked onto the four view toggles, then chooses a visibility set from
		/// IsCreatingVertexShape. Each indexer throws KeyNotFoundException if defs or the
		/// dictionary lacks a key; the Opening handler catches it, and every item after the failing
		/// line keeps its previous state.
		/// </summary>
		private void SetContextMenuStatus()
		{
			// Read before any item is touched; its IsCreatingVertexShape decides the visibility
			// branch at the end.
			IEditController editController = _domainController.EditController;
            // A fresh dictionary is requested on each opening, so the menu always reflects the
            // command state at that moment.
            Dictionary<UICommandID, CommandDef> defs = _domainController.GetCommands();

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditProperties].Enabled 
				= defs[UICommandID.EditProperties].IsEnabled;
			// The item keyed EditSaveProperties follows the command EditSaveAsDefault; the two
			// enums name this entry differently.
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSaveProperties].Enabled
				= defs[UICommandID.EditSaveAsDefault].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAddToToolbox].Enabled
				= defs[UICommandID.EditAddToToolbox].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAddAsWatermark].Enabled
				= defs[UICommandID.EditAddAsWatermark].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditFillWithCurImage].Enabled
				= defs[UICommandID.EditFillWithCurImage].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSaveAsPicture].Enabled
				= defs[UICommandID.EditSaveAsPicture].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape].Enabled
				= defs[UICommandID.EditMeasureShape].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditLock].Enabled
				= defs[UICommandID.EditLock].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditLockAll].Enabled
				= defs[UICommandID.EditLockAll].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditUnlock].Enabled
				= defs[UICommandID.EditUnlock].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditXFlip].Enabled
				= defs[UICommandID.EditXFlip].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditYFlip].Enabled
				= defs[UICommandID.EditYFlip].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditXYFlip].Enabled
				= defs[UICommandID.EditXYFlip].IsEnabled;

			// Submenu parents take their Enabled value from their own commands, independent of
			// their children, so a disabled parent keeps its whole submenu from opening even when
			// children are enabled.
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlign].Enabled
				= defs[UICommandID.EditAlign].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlignLeft].Enabled
				= defs[UICommandID.EditAlignLeft].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlignCenter].Enabled
				= defs[UICommandID.EditAlignCenter].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlignRight].Enabled
				= defs[UICommandID.EditAlignRight].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlignTop].Enabled
				= defs[UICommandID.EditAlignTop].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlignMiddle].Enabled
				= defs[UICommandID.EditAlignMiddle].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlignBottom].Enabled
				= defs[UICommandID.EditAlignBottom].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSizing].Enabled
				= defs[UICommandID.EditSizing].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSizingSameWidth].Enabled
				= defs[UICommandID.EditSizingSameWidth].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSizingSameHeight].Enabled
				= defs[UICommandID.EditSizingSameHeight].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSizingSameSize].Enabled
				= defs[UICommandID.EditSizingSameSize].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCentralize].Enabled
				= defs[UICommandID.EditCentralize].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCentralizeHorizontal].Enabled
				= defs[UICommandID.EditCentralizeHorizontal].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCentralizeVertical].Enabled
				= defs[UICommandID.EditCentralizeVertical].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacing].Enabled
				= defs[UICommandID.EditSpacing].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacingHorizontalEqualSpace].Enabled
				= defs[UICommandID.EditSpacingHorizontalEqualSpace].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacingVerticalEqualSpace].Enabled
				= defs[UICommandID.EditSpacingVerticalEqualSpace].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacingNoHorizontalSpace].Enabled
				= defs[UICommandID.EditSpacingNoHorizontalSpace].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacingNoVerticalSpace].Enabled
				= defs[UICommandID.EditSpacingNoVerticalSpace].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditOrder].Enabled
				= defs[UICommandID.EditOrder].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMoveForward].Enabled
				= defs[UICommandID.EditMoveForward].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMoveBackward].Enabled
				= defs[UICommandID.EditMoveBackward].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMoveToFront].Enabled
				= defs[UICommandID.EditMoveToFront].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMoveToBack].Enabled
				= defs[UICommandID.EditMoveToBack].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditGrouping].Enabled
				= defs[UICommandID.EditGrouping].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditGroup].Enabled
				= defs[UICommandID.EditGroup].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditUngroup].Enabled
				= defs[UICommandID.EditUngroup].IsEnabled;

			_vMenuItemsImageOperation[(int)ContextMenuItemID.ViewGrids].Enabled
				= defs[UICommandID.ViewGrids].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.ViewGuideLines].Enabled
				= defs[UICommandID.ViewGuideLines].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.ViewShapesVisible].Enabled
				= defs[UICommandID.ViewShapesVisible].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.ViewImageVisible].Enabled
				= defs[UICommandID.ViewImageVisible].IsEnabled;

			// Finish and cancel are enabled here in both modes but made visible only while a
			// vertex shape is being created.
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditFinish].Enabled
				= defs[UICommandID.EditFinish].IsEnabled;
			_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCancel].Enabled
				= defs[UICommandID.EditCancel].IsEnabled;

			// Checked is set through the helper, which skips missing keys and non-menu items
			// instead of throwing.
			CheckImageOperationItem((int)ContextMenuItemID.ViewGrids,defs[UICommandID.ViewGrids].IsChecked);
			CheckImageOperationItem((int)ContextMenuItemID.ViewGuideLines,defs[UICommandID.ViewGuideLines].IsChecked);
			CheckImageOperationItem((int)ContextMenuItemID.ViewShapesVisible,defs[UICommandID.ViewShapesVisible].IsChecked);
			CheckImageOperationItem((int)ContextMenuItemID.ViewImageVisible,defs[UICommandID.ViewImageVisible].IsChecked);

			// While a vertex shape is being created, the only top-level entries left visible are
			// finish, cancel and the unrecorded flip submenu; every other recorded top-level item,
			// separator and submenu parent is hidden. Children inside submenus are never touched
			// here.
			if(editController.IsCreatingVertexShape)
			{
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditFinish].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCancel].Visible = true;

				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditProperties].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSaveProperties].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAddToToolbox].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAddAsWatermark].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditFillWithCurImage].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSaveAsPicture].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape].Visible = false;
				// Offset keys: +1 is the separator after the single actions and +2 is the lock
				// submenu parent.
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape+1].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape+2].Visible = false;

				// The separator that follows the flip submenu.
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditXYFlip+1].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlign].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSizing].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCentralize].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacing].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditOrder].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditGrouping].Visible = false;
				// Offset keys: +1 is the separator before the view submenu and +2 is the view
				// submenu parent.
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditUngroup+1].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditUngroup+2].Visible = false;
			}
			else
			{
				// Exact mirror of the branch above: finish and cancel hidden, and every item that
				// branch hid is shown again, so a visibility change made through
				// SetMenuItemVisible on these keys lasts only until the next opening.
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditFinish].Visible = false;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCancel].Visible = false;

				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditProperties].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSaveProperties].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAddToToolbox].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAddAsWatermark].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditFillWithCurImage].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSaveAsPicture].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape+1].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditMeasureShape+2].Visible = true;

				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditXYFlip+1].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditAlign].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSizing].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditCentralize].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditSpacing].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditOrder].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditGrouping].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditUngroup+1].Visible = true;
				_vMenuItemsImageOperation[(int)ContextMenuItemID.EditUngroup+2].Visible = true;
			}
		}

		/// <summary>
		/// Sets Checked on a recorded item only when it is a ToolStripMenuItem; a missing key or a
		/// separator leaves everything unchanged rather than throwing.
		/// </summary>
		private void CheckImageOperationItem(int key, bool bChecked)
		{
			if (!_vMenuItemsImageOperation.ContainsKey(key))
			{
				return;
			}

			ToolStripMenuItem clickedItem = _vMenuItemsImageOperation[key] as ToolStripMenuItem;
			if (null != clickedItem)
			{
				clickedItem.Checked = bChecked;
			}
		}

		/// <summary>
		/// Resolves a menu and item ID pair to the stored object: a ToolStripItem for the
		/// image-operation menu, a MenuItem for drag-and-drop, or null for an unknown menu ID or an
		/// unrecorded item ID. Callers must test the type, since the two families share no type
		/// that exposes Visible, Enabled or Checked.
		/// </summary>
		private object GetMenuItem(int idMenu, int idItem)
		{
			object retItem = null;

			switch(idMenu)
			{
				case (int)ContextMenuEnumID.ContextMenuIDImageOperation:
					if (_vMenuItemsImageOperation.ContainsKey(idItem))
					{
						retItem = _vMenuItemsImageOperation[idItem];
					}
					break;

				case (int)ContextMenuEnumID.ContextMenuIDDragDropMenuItems:
					if (_vMenuItemsDragDrop.ContainsKey(idItem))
					{
						retItem = _vMenuItemsDragDrop[idItem];
					}
					break;

				default:
					break;
			}

			return retItem;
		}
		#endregion

		#region Events Handlers


		/// <summary>
		/// Each handler below wraps one controller call in try/catch and reports failures through
		/// LogHelper.ShowError, so an exception never escapes the click event.
		/// </summary>
		private void menuItemContextViewGuides_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.ShowGuideLines();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to _menuItemContextViewGrids, whose Checked state is refreshed from the ViewGrids
		/// command on the next opening.
		/// </summary>
		private void menuItemContextViewGrids_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.ShowGrids();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Named for toggling, unlike the grid and guide handlers, which call Show methods; the
		/// checked mark is refreshed from ViewShapesVisible on the next opening.
		/// </summary>
		private void menuItemContextViewShapes_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.ToggleShapesVisibility();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemContextViewImage_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.ToggleImageVisibility();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to _menuItemProperties, the item keyed EditSaveProperties.
		/// </summary>
		private void menuItemSaveDefault_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSavePropertiesAsDefault();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to _menuItemSaveDefault, the item keyed EditAddToToolbox.
		/// </summary>
		private void menuItemAddToToolbox_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAddToToolbox();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to the local _menuItemAddToToolbox, the item keyed EditAddAsWatermark.
		/// </summary>
		private void menuItemAddAsWatermark_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAddAsWatermark();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to the local _menuItemAddAsWatermark, the item keyed EditFillWithCurImage.
		/// </summary>
		private void menuItemEditFillWithCurImage_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditFillWithCurrentImage();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to the local _menuItemEditFillWithCurImage, the item keyed EditSaveAsPicture.
		/// </summary>
		private void menuItemEditSaveAsPicture_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSaveAsPicture();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Reachable only while IsCreatingVertexShape is true, since the cancel item is hidden
		/// otherwise.
		/// </summary>
		private void menuItemEditCancel_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditCancelOperation();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Like cancel, reachable only during vertex-shape creation.
		/// </summary>
		private void menuItemEditFinish_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditFinishOperation();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to _menuBasicObjectProperties, the item keyed EditProperties.
		/// </summary>
		private void menuItemProperties_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditCurrentShapeProperties();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to the local _menuItemEditSaveAsPicture, the item keyed EditMeasureShape.
		/// </summary>
		private void menuItemMeasurement_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditShowMeasurementForShape();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// The three lock handlers below sit under _menuEdit, which is hidden during vertex-shape
		/// creation.
		/// </summary>
		private void menuItemEditLock_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditLock();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemEditLockAll_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditLockAll();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemEditUnlock_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditUnlock();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// The flip handlers stay reachable during vertex-shape creation, because the flip submenu
		/// parent is never hidden.
		/// </summary>
		private void menuItemEditXFlip_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditXFlip();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemEditYFlip_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditYFlip();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemEditXYFlip_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditXYFlip();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Alignment handlers; their parent _menuAlign is hidden during vertex-shape creation and
		/// enabled from the EditAlign command.
		/// </summary>
		private void menuItemAlignLeft_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAlignLeft();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemAlignCenter_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAlignCenter();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemAlignRight_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAlignRight();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemAlignTop_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAlignTop();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemAlignMiddle_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAlignMiddle();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemAlignBottom_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditAlignBottom();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Sizing handlers under _menuSizing.
		/// </summary>
		private void menuItemSizeSameWidth_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSameWidth();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemSizeSameHeight_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSameHeight();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemSizeSameSize_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSameSize();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Centering handlers under _menuItemCenter, keyed EditCentralize.
		/// </summary>
		private void menuItemCenterHorizontal_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditCentralizeHorizontal();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemCenterVertical_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditCentralizeVertical();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to _menuItemSpacingHorizontal; the spacing handlers are bound by name, so their
		/// order in this file has no effect on which item runs which.
		/// </summary>
		private void menuItemSpacingEqualHorizontalSpace_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSpacingEqualHorizontalSpace();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemSpacingEqualVerticalSpace_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSpacingEqualVerticalSpace();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Bound to _menuItemSpacingNoVerticalSpace, though declared before its horizontal
		/// counterpart.
		/// </summary>
		private void menuItemSpacingNoVerticalSpace_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSpacingRemoveVerticalSpace();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemSpacingNoHorizontalSpace_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditSpacingRemoveHorizontalSpace();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Grouping handlers under _menuGrouping.
		/// </summary>
		private void menuItemUngroup_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditUngroup();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemGroup_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditGroup();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Order handlers under _menuOrder; the submenu shows them as forward, to-front, backward,
		/// to-back.
		/// </summary>
		private void menuItemOrderMoveForward_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditMoveForward();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemOrderMoveBackward_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditMoveBackward();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemOrderMoveToBack_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditMoveToBack();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void menuItemOrderMoveToFront_Click(object sender, EventArgs e)
		{
			try
			{
				_domainController.EditMoveToFront();
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Runs on every opening of the strip. When the controller disallows the main context menu,
		/// setting e.Cancel keeps the strip from appearing; otherwise item state is refreshed first
		/// so it matches the current commands. If the refresh throws, the error is shown and
		/// e.Cancel stays false, so the strip still opens.
		/// </summary>
		private void _mainContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(_domainController.MainContextMenuAllowed)
				{
					SetContextMenuStatus();
				}
				else
				{
					e.Cancel = true;
				}
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// Maps the clicked MenuItem to an operation by reference comparison with the recorded
		/// items; a sender that matches none leaves op as Unknown, which is still passed on. For
		/// example, clicking the fill item sets op to OpenImageFill and sends its int value to
		/// HandleAction.
		/// </summary>
		private void OnDragNDropMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				DragNDropImageOperation op = DragNDropImageOperation.Unknown;
				if(sender == _vMenuItemsDragDrop[(int)DragNDropMenuItemID.OpenImageNew])
				{
					op = DragNDropImageOperation.OpenImageNew;
				}
				else if(sender == _vMenuItemsDragDrop[(int)DragNDropMenuItemID.OpenImageAdd])
				{
					op = DragNDropImageOperation.OpenImageAdd;
				}
				else if(sender == _vMenuItemsDragDrop[(int)DragNDropMenuItemID.OpenImageFill])
				{
					op = DragNDropImageOperation.OpenImageFill;
				}
				else if(sender == _vMenuItemsDragDrop[(int)DragNDropMenuItemID.OpenImageCancel])
				{
					op = DragNDropImageOperation.Cancel;
				}

				// Throws if DragNDropHandler was never set; the catch below reports it.
				_handlerDragNDrop.HandleAction((int)op);
			}
			catch(Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}
		#endregion

		#region IUIResourceManager Members

		/// <summary>
		/// Does nothing when GetMenuItem returns null or a separator, since only ToolStripMenuItem
		/// and MenuItem are handled. For image-operation top-level items, SetContextMenuStatus
		/// overwrites Visible on the next opening for every key it sets; drag-and-drop items keep
		/// whatever is set here.
		/// </summary>
		public void SetMenuItemVisible(int idContextMenu, int idMenuItem, bool isVisible)
		{
			object retItem = GetMenuItem(idContextMenu, idMenuItem);
			if(retItem is ToolStripMenuItem)
			{
				((ToolStripMenuItem)retItem).Visible = isVisible;
			}
			else if(retItem is MenuItem)
			{
				((MenuItem)retItem).Visible = isVisible;
			}
		}

		/// <summary>
		/// For image-operation items SetContextMenuStatus resets Enabled from the command
		/// definitions on every opening, so a value set here on those keys lasts only until the
		/// strip next opens; drag-and-drop items keep it.
		/// </summary>
		public void SetMenuItemEnabled( int idContextMenu, int idMenuItem, bool isEnabled )
		{
			object retItem = GetMenuItem(idContextMenu, idMenuItem);
			if(retItem is ToolStripMenuItem)
			{
				((ToolStripMenuItem)retItem).Enabled = isEnabled;
			}
			else if(retItem is MenuItem)
			{
				((MenuItem)retItem).Enabled = isEnabled;
			}
		}

		/// <summary>
		/// Only the four view toggles have Checked reset on each opening; other image-operation
		/// items and drag-and-drop items keep the value set here.
		/// </summary>
		public void SetMenuItemChecked( int idContextMenu, int idMenuItem, bool isChecked )
		{
			object retItem = GetMenuItem(idContextMenu, idMenuItem);
			if(retItem is ToolStripMenuItem)
			{
				((ToolStripMenuItem)retItem).Checked = isChecked;
			}
			else if(retItem is MenuItem)
			{
				((MenuItem)retItem).Checked = isChecked;
			}		
		}

		/// <summary>
		/// Only the drag-and-drop menu ID is handled; any other ID, including the image-operation
		/// menu, does nothing. x and y are taken as screen coordinates.
		/// </summary>
		public void ShowContextMenu(Control control, int idContextMenu,int x, int y )
		{
			if((int)ContextMenuEnumID.ContextMenuIDDragDropMenuItems == idContextMenu)
			{
				// ContextMenu.Show takes a position relative to control, so screen (500, 300) over
				// a control whose client origin is at screen (400, 200) becomes (100, 100).
				Point p = control.PointToClient(new Point(x, y));
				_contextMenuDragDrop.Show(control, p);
			}
		}
		#endregion
    }
}
