/*
 * Opens the slice dialog for the displayed image, using options held across calls, and fills in a
 * default output folder on first use. After OK it shows a balloon naming the folder and can open
 * that folder at the first tile file. The same options object is passed in and read back on both
 * OK and Cancel, so the grid the user set stays until Clear resets it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Slices the current image into tiles through the slice dialog. The slice options are kept
    /// for the open image (so the grid the user set survives until the image is closed); after
    /// slicing the output folder is opened when asked.
    /// </summary>
    internal class SliceImageController
    {
        private readonly IWin32Window _owner;
        private readonly AppEnvironment _appEnv;
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly ImageProjectManager _projectManager;
        private readonly IFileService _fileService;
        private readonly DialogFactory _dialogFactory;
        /// <summary>
        /// One instance lives as long as the controller, and Options exposes it directly, so
        /// callers see and change the same values.
        /// </summary>
        private readonly SliceImageOptions _options = new SliceImageOptions();

        public SliceImageController(IWin32Window owner, AppEnvironment appEnv, IPicBox picBox, IPicDocument picDoc,
            ImageProjectManager projectManager, IFileService fileService, DialogFactory dialogFactory)
        {
            _owner = owner;
            _appEnv = appEnv;
            _picBox = picBox;
            _picDoc = picDoc;
            _projectManager = projectManager;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
        }

        public SliceImageOptions Options
        {
            get { return _options; }
        }

        public bool SliceImage()
        {
            if (!_picBox.HasImageOpened || !_projectManager.CheckImageVisible())
            {
                return false;
            }
            // Only an empty folder is filled in. A saved image gives its own directory, and a new
            // or unsaved one gives the default folder of the new-image settings; for example, a
            // file at D:\work\a.png gives D:\work.
            if (string.IsNullOrEmpty(_options.OutputFolder))
            {
                string file = _projectManager.FilePath;
                _options.OutputFolder = string.IsNullOrEmpty(file) || _projectManager.IsNewFile
                    ? _appEnv.AppSettings.NewImageSettings.DefaultFolder : Path.GetDirectoryName(file);
            }
            using (FormSliceImage frm = new FormSliceImage())
            {
                frm.Init(_picBox, _picDoc, _projectManager, _fileService, _appEnv.AppSettings);
                frm.SetData(_options);
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    // The options are read back even on Cancel, so the next call shows the user's
                    // edits again.
                    frm.GetData(_options);
                    return false;
                }
                frm.GetData(_options);
                SystemEnv.GetInstance().ShowInfoBalloon(string.Format(Properties.Resources.SliceImageController_TilesCreated,
                    _options.OutputFolder));
                // Explorer is opened only when the user asked for it and the dialog reports a
                // first tile file.
                if (frm.OpenContainingFolder && !string.IsNullOrEmpty(frm.FirstTileImageFile))
                {
                    UtilProcess.OpenFileExplorer(_options.OutputFolder, frm.FirstTileImageFile);
                }
            }
            return true;
        }

        /// <summary>
        /// Forgets the options of the closed image.
        /// </summary>
        public void Clear()
        {
            _options.Reset();
        }
    }
}
