/*
 * Manages three kinds of watermark: the program-wide collection in _appEnv, the watermarks of any
 * given WatermarkInfoGroup, and those of the image open in the picture box. The program-wide
 * collection is either rebuilt from the config dialog or extended from shapes, then saved.
 * Watermarks for the current image are previewed while their dialog is open, then committed as one
 * undoable command. While that dialog is open, changes come back through OnDataChanged, which
 * writes them to the document and repaints. ProcessTextVariables fills in text variables from the
 * project's file path and the picture box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Watermarks: the program's own watermarks (edited, or added from shapes), the watermark of
    /// the current image (previewed while the dialog is open, then set by an undoable command)
    /// and watermarking a folder of images.
    /// </summary>
    internal class WatermarkController : IEditWatermarks, IWatermarkEventListener, IWatermarkTextSubstituter
    {
        private readonly IWin32Window _owner;
        private readonly AppEnvironment _appEnv;
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly CommandManager _commandManager;
        private readonly IFileService _fileService;
        private readonly DialogFactory _dialogFactory;
        private readonly ImageProjectManager _projectManager;

        public WatermarkController(IWin32Window owner, AppEnvironment appEnv, IPicBox picBox, IPicDocument picDoc,
            ICommandManager commandManager, IFileService fileService, DialogFactory dialogFactory,
            ImageProjectManager projectManager)
        {
            _owner = owner;
            _appEnv = appEnv;
            _picBox = picBox;
            _picDoc = picDoc;
            // The cast throws InvalidCastException for any other ICommandManager implementation,
            // so callers must pass a CommandManager.
            _commandManager = (CommandManager)commandManager;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
            _projectManager = projectManager;
        }

        /// <summary>
        /// Adds each shape as a watermark of the program under the name the user gives.
        /// </summary>
        public bool AddShapesAsWatermark(List<IShape> shapes)
        {
            // A null or empty list returns false before the name prompt, so the user is never
            // asked.
            if (shapes == null || shapes.Count <= 0)
            {
                return false;
            }
            // The prompt is prefilled with the default name from resources; a null result means
            // the user cancelled, and nothing is added.
            string name = PromptWatermarkName(Properties.Resources.WatermarkController_WatermarkName);
            if (name == null)
            {
                return false;
            }
            IWatermarkCollection watermarks = _appEnv.Watermarks;
            for (int i = 0; i < shapes.Count; i++)
            {
                WatermarkInfo info = new WatermarkInfo();
                // With the name "Logo" and three shapes, the names are "Logo 1", "Logo 2" and
                // "Logo 3"; a single shape keeps "Logo" with no number.
                info.Name = shapes.Count == 1 ? name : string.Format("{0} {1}", name, i + 1);
                // The watermark is given a clone rather than the caller's shape object.
                info.ShapeInfo.AssignShape((IShape)shapes[i].Clone());
                watermarks.AddItem(info);
                info.Dispose();
            }
            // DataChanged is raised once after every item is added, not once per item, and only
            // then is the collection saved.
            watermarks.TriggerEvent_DataChanged();
            _appEnv.SaveWatermarks(null);
            return true;
        }

        /// <summary>
        /// Asks for a name; null when cancelled. An empty name is refused.
        /// </summary>
        private string PromptWatermarkName(string defaultName)
        {
            // The dialog is built in code; the using block disposes the form and the controls it
            // holds, on every return path.
            using (Form frm = new Form())
            {
                Label label = new Label { Text = Properties.Resources.WatermarkController_WatermarkNameInput, Location = new Point(12, 12), AutoSize = true };
                TextBox txt = new TextBox { Text = defaultName, Location = new Point(12, 34), Width = 280 };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK, Location = new Point(136, 66) };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(217, 66) };
                frm.Controls.AddRange(new Control[] { label, txt, ok, cancel });
                // Enter acts as OK and Esc as Cancel.
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.ClientSize = new Size(304, 100);
                frm.Text = SystemEnv.GetInstance().ApplicationName;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                // The dialog is shown again after each empty-name warning. Only Cancel, or closing
                // the window, leaves the loop and returns null.
                while (frm.ShowDialog(_owner) == DialogResult.OK)
                {
                    // Surrounding spaces are trimmed, so "  Logo " becomes "Logo" and "   "
                    // becomes empty, which is refused.
                    string name = txt.Text.Trim();
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                    UtilMsgBox.ShowWarningMsg(Properties.Resources.WatermarkController_ErrWatermarkNameEmpty);
                }
            }
            return null;
        }

        /// <summary>
        /// Both edit methods use this to build the config form, initialised with the document, file
        /// service, dialog factory and the program's shared gradients, dashes, symbols, arrow heads
        /// and line styles.
        /// </summary>
        private FormConfigWatermark CreateConfigForm()
        {
            FormConfigWatermark frm = new FormConfigWatermark();
            frm.Init(_picDoc, _fileService, _dialogFactory, _appEnv.Gradients, _appEnv.DashCollections,
                _appEnv.SpecialCharSymbols, _appEnv.LineArrowHeads, _appEnv.LineStyleCollections);
            return frm;
        }

        /// <summary>
        /// Edits the program's watermarks and saves them on OK.
        /// </summary>
        public bool EditSystemWatermarks()
        {
            using (FormConfigWatermark frm = CreateConfigForm())
            {
                frm.SetData(_appEnv.Watermarks);
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                // The collection is cleared and refilled from the dialog only on OK; Cancel leaves
                // it untouched and saves nothing.
                IWatermarkCollection watermarks = _appEnv.Watermarks;
                watermarks.Clear();
                foreach (WatermarkInfo info in frm.GetData())
                {
                    watermarks.AddItem(info);
                    info.Dispose();
                }
                watermarks.TriggerEvent_DataChanged();
            }
            // Saving runs after the form has been disposed, and only on the OK path.
            _appEnv.SaveWatermarks(null);
            return true;
        }

        /// <summary>
        /// Edits the watermarks of a group (for example of the current image) in place.
        /// </summary>
        public bool EditWatermarks(WatermarkInfoGroup watermarks)
        {
            // A null group returns false without showing a dialog.
            if (watermarks == null)
            {
                return false;
            }
            using (FormConfigWatermark frm = CreateConfigForm())
            {
                frm.SetData(watermarks);
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                // IsValid is saved before SetWatermarks and restored after it, so the group's
                // IsValid after the edit equals its value before, whatever SetWatermarks does to
                // it.
                bool isValid = watermarks.IsValid;
                watermarks.SetWatermarks(frm.GetData());
                watermarks.IsValid = isValid;
            }
            return true;
        }

        /// <summary>
        /// Returns true whatever the batch dialog's result is.
        /// </summary>
        public bool BatchWatermark()
        {
            using (FormBatchWatermark frm = new FormBatchWatermark(_appEnv, _picDoc, _fileService, _dialogFactory))
            {
                frm.Init(this);
                frm.ShowDialog(_owner);
            }
            return true;
        }

        /// <summary>
        /// The watermark dialog of the current image; the image shows each change, and OK keeps
        /// the result as one undoable change (Cancel restores the original).
        /// </summary>
        public bool SetWatermarkForCurrentImage()
        {
            // Without an open image, the method returns false and shows no dialog.
            if (!_picBox.HasImageOpened)
            {
                return false;
            }
            // The snapshot is a separate copy of the document's watermarks, so the dialog's live
            // preview edits do not change it; it is disposed when the method ends.
            using (WatermarkInfoGroup original = new WatermarkInfoGroup())
            {
                original.CopyFrom(_picDoc.Watermarks);
                using (FormWatermarkForCurrentImage frm = new FormWatermarkForCurrentImage(_appEnv, _picDoc))
                {
                    frm.Init(this, this);
                    frm.SetWatermark(_picDoc.Watermarks);
                    DialogResult dr = frm.ShowDialog(_owner);
                    // The document goes back to the original first; the command then sets the
                    // result so that undo returns to the original.
                    _picDoc.SetWatermarks(original);
                    if (dr != DialogResult.OK)
                    {
                        // The original has already been put back, so this repaint removes the
                        // preview from the screen.
                        _picBox.RefreshImage();
                        return false;
                    }
                    // CurrentWatermark is read while the form is still alive, inside its using
                    // block; the command holds both the original and the result for undo and redo.
                    _commandManager.AddCommandSetWatermark(original, frm.CurrentWatermark, this);
                }
            }
            _picBox.RefreshImage();
            return true;
        }

        /// <summary>
        /// Preview of the dialog's watermark on the image.
        /// </summary>
        public void OnDataChanged(WatermarkInfoGroup data)
        {
            // Each dialog change goes straight into the document and is repainted. This is the
            // preview that SetWatermarkForCurrentImage later reverts before committing.
            _picDoc.SetWatermark(data, this);
            _picBox.RefreshImage();
        }

        /// <summary>
        /// Variables are resolved against the project's current file path and the picture box, that
        /// is, the open image rather than a batch file.
        /// </summary>
        public void ProcessTextVariables(WatermarkInfo data)
        {
            WatermarkVariableSubstituter.SubstituteTextVariables(data, _projectManager.FilePath, _picBox);
        }

        public void ProcessTextVariables(WatermarkInfoGroup data)
        {
            WatermarkVariableSubstituter.SubstituteTextVariables(data, _projectManager.FilePath, _picBox);
        }
    }
}
