/*
 * Keeps the enabled state of menu items, toolbar buttons and popup menu items in step with
 * application state: whether an image is loaded, the editor is dirty or has a selection, the file
 * is new, and undo or redo is available. Controls are first registered by command id into three
 * separate dictionaries. UpdateCommandStatus and UpdatePopupMenuItems then read the current state
 * and set Enabled on whichever controls were registered. Ids with no registered control are
 * skipped silently, so a host may register only some commands, and one id may appear in several
 * dictionaries.
 */
namespace valsaVia.App
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using valsaVia.App.Properties;
    using valsaVia.Editor;
    using valsaVia.Interface;

    //handle the state of uicommand by appicaltion state
    internal class UICommandController
    {
        /// <summary>
        /// One control per id in each dictionary; the same id can also be used as a key in the
        /// other two.
        /// </summary>
        private Dictionary<UICommandID, ToolStripMenuItem> _menuItems;
        private Dictionary<UICommandID, ToolStripMenuItem> _popupMenuItems;
        private Dictionary<UICommandID, ToolStripButton> _buttonItems;

        private EditController _editor;
        private IPicBox _picBox;
        private ICommandManager _commandManager;
        private ImageProjectManager _projManager;

        public UICommandController(IPicBox picBox, 
            EditController editor, 
            ImageProjectManager projManager)
        {
            _menuItems = new Dictionary<UICommandID, ToolStripMenuItem>();
            _buttonItems = new Dictionary<UICommandID, ToolStripButton>();
            _popupMenuItems = new Dictionary<UICommandID, ToolStripMenuItem>();

            _picBox = picBox;
            _editor = editor;
            // The command manager is read from the editor once, here, and later serves undo and
            // redo queries.
            _commandManager = _editor.CommandManager;
            _projManager = projManager;
        }

        public void AddMenuItem(UICommandID id, ToolStripMenuItem item)
        {
            // Dictionary.Add throws ArgumentException if this id is already registered, so each id
            // may be added once per dictionary.
            _menuItems.Add(id, item);
        }

        public void AddButtonItem(UICommandID id, ToolStripButton button)
        {
            _buttonItems.Add(id, button);
        }

        public void AddPopupMenuItem(UICommandID id, ToolStripMenuItem item)
        {
            _popupMenuItems.Add(id, item);
        }

        /// <summary>
        /// Meant to be called again after any change of image, selection, edit state or undo
        /// history, because nothing here watches for those changes.
        /// </summary>
        public void UpdateCommandStatus()
        {
            bool hasDoc = _picBox.HasImage;
            bool hasSel = false;
            bool hasModified = _editor.IsDirty;
            bool isNewImage = _projManager.IsNewFile;

            SetMenuItem(UICommandID.FileClose, hasDoc);
            // Save needs an image that is either modified or new. An open, unmodified, already
            // saved image leaves Save disabled.
            SetMenuItem(UICommandID.FileSave, hasDoc && (hasModified || isNewImage));
            SetMenuItem(UICommandID.FileExport, hasDoc);
            SetMenuItem(UICommandID.FilePrint, hasDoc);
            SetMenuItem(UICommandID.FileSend, hasDoc);

            SetButtonItem(UICommandID.FilePrint, hasDoc);
            SetButtonItem(UICommandID.FileSave, hasDoc && (hasModified || isNewImage));

            hasSel = (hasDoc && _editor.HasSelection);
            SetMenuItem(UICommandID.EditCut, hasSel);
            SetButtonItem(UICommandID.EditCut, hasSel);
            SetMenuItem(UICommandID.EditCopy, hasSel);
            SetButtonItem(UICommandID.EditCopy, hasSel);

            // hasSel is reused as a general flag; paste only needs an image to be loaded.
            hasSel = hasDoc;
            SetMenuItem(UICommandID.EditPaste, hasSel);
            SetButtonItem(UICommandID.EditPaste, hasSel);

            hasSel = (hasDoc && _editor.HasSelection);
            SetMenuItem(UICommandID.EditDelete, hasSel);

            // Undo and redo depend only on the command history, not on whether an image is loaded.
            hasSel = _commandManager.HasUndo;
            SetMenuItem(UICommandID.EditUndo, hasSel);
            SetButtonItem(UICommandID.EditUndo, hasSel);
            // The tooltip shows the generic label plus the name of the next command to undo,
            // joined by " - " in SetButtonItemToolTip.
            SetButtonItemToolTip(UICommandID.EditUndo, Resources.UICommandController_Undo, _commandManager.CurrentUndoName);

            hasSel = _commandManager.HasRedo;
            SetMenuItem(UICommandID.EditRedo, hasSel);
            SetButtonItem(UICommandID.EditRedo, hasSel);
            SetButtonItemToolTip(UICommandID.EditRedo, Resources.UICommandController_Redo, _commandManager.CurrentRedoName);

            hasSel = (hasDoc && _editor.HasSelection);
            SetButtonItem(UICommandID.EditProperties, hasSel);

            hasSel = hasDoc;
            SetMenuItem(UICommandID.ViewZoomIn, hasSel);
            SetMenuItem(UICommandID.ViewZoomOut, hasSel);
            SetMenuItem(UICommandID.ViewZoom2Window, hasSel);
            SetMenuItem(UICommandID.ViewZoom2ActualSize, hasSel);
            SetMenuItem(UICommandID.ViewFullScreen, hasSel);
            SetMenuItem(UICommandID.ViewGrids, hasSel);
            SetMenuItem(UICommandID.ViewGuideLines, hasSel);
            SetButtonItem(UICommandID.ViewZoomIn, hasSel);
            SetButtonItem(UICommandID.ViewZoomOut, hasSel);

            // Image information is offered only for images that are not new.
            hasSel = hasDoc && !isNewImage;
            SetMenuItem(UICommandID.ImageInfo, hasSel);

            SetMenuItem(UICommandID.ImageCopy, hasDoc);
            SetMenuItem(UICommandID.ImageConfigCanvas, hasDoc);
            SetMenuItem(UICommandID.ImageFlip, hasDoc);
            SetMenuItem(UICommandID.ImageNegative, hasDoc);
        }

        /// <summary>
        /// Separate from UpdateCommandStatus so the popup menu's state can be refreshed on its own.
        /// </summary>
        public void UpdatePopupMenuItems()
        {
            bool hasDoc = _picBox.HasImage;
            bool hasSel = false;

            hasSel = (hasDoc && _editor.HasSelection);
            SetPopupMenuItem(UICommandID.EditBring2Front, hasSel);
            SetPopupMenuItem(UICommandID.EditSend2Back, hasSel);
            SetPopupMenuItem(UICommandID.EditProperties, hasSel);
            SetPopupMenuItem(UICommandID.EditSaveAsDefault, hasSel);

            // The whole View submenu entry is toggled as one item.
            SetPopupMenuItem(UICommandID.View, hasDoc);
        }

        /// <summary>
        /// Ids that were never registered are ignored; the null check also skips an id that was
        /// registered with a null item.
        /// </summary>
        private void SetMenuItem(UICommandID id, bool enabled)
        {
            ToolStripMenuItem item = null;
            if (_menuItems.ContainsKey(id))
            {
                item = _menuItems[id];
            }
            if (item != null)
            {
                item.Enabled = enabled;
            }
        }

        private void SetPopupMenuItem(UICommandID id, bool enabled)
        {
            ToolStripMenuItem item = null;
            if (_popupMenuItems.ContainsKey(id))
            {
                item = _popupMenuItems[id];
            }
            if (item != null)
            {
                item.Enabled = enabled;
            }
        }

        private void SetButtonItem(UICommandID id, bool enabled)
        {
            ToolStripButton button = null;
            if (_buttonItems.ContainsKey(id))
            {
                button = _buttonItems[id];
            }
            if (button != null)
            {
                button.Enabled = enabled;
            }
        }

        private void SetButtonItemToolTip(UICommandID id, string strFirst, string strSecond)
        {
            string name;
            // When there is no command name the label alone is shown, for example "Undo" rather
            // than "Undo - ".
            if (strSecond == string.Empty)
            {
                name = strFirst;
            }
            else
            {
                name = string.Format("{0} - {1}", strFirst, strSecond);
            }
            SetButtonItemToolTip(id, name);
        }

        private void SetButtonItemToolTip(UICommandID id, string str)
        {
            ToolStripButton button = null;
            if (_buttonItems.ContainsKey(id))
            {
                button = _buttonItems[id];
            }
            if (button != null)
            {
                button.ToolTipText = str;
            }
        }
    }
}
