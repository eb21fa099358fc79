using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Creates the program's dialogs by name. FetchDialog keeps one instance per name and hands
    /// it out again (a disposed one is made anew); CreateNewDialog makes a new one each time, for
    /// the caller to dispose.
    /// </summary>
    internal class DialogFactory : IDialogFactory, IDisposable
    {
        private readonly AppEnvironment _appEnv;
        private readonly SysService _sysService;
        private readonly DialogResources _dialogResources;
        private readonly ScreenOperationController _screenOperationController;
        private readonly ImageProjectManager _projectManager;
        private readonly IPicDocument _picDoc;
        private readonly IPicBox _picBox;
        private WatermarkController _watermarkController;
        private readonly Dictionary<string, Form> _vDialogs = new Dictionary<string, Form>();

        public DialogFactory(AppEnvironment appEnv, SysService sysService, DialogResources dialogResources,
            ScreenOperationController screenOperationController, ImageProjectManager projectManager,
            IPicDocument picDoc, IPicBox picBox)
        {
            _appEnv = appEnv;
            _sysService = sysService;
            _dialogResources = dialogResources;
            _screenOperationController = screenOperationController;
            _projectManager = projectManager;
            _picDoc = picDoc;
            _picBox = picBox;
        }

        /// <summary>
        /// The watermark controller is built after the factory, so it is handed in late.
        /// </summary>
        public void Init(WatermarkController watermarkController)
        {
            _watermarkController = watermarkController;
        }

        public WatermarkController WatermarkController
        {
            get { return _watermarkController; }
        }

        public Form FetchDialog(string name)
        {
            Form frm;
            if (_vDialogs.TryGetValue(name, out frm) && frm != null && !frm.IsDisposed)
            {
                return frm;
            }
            frm = CreateNewDialog(name);
            _vDialogs[name] = frm;
            return frm;
        }

        /// <summary>
        /// Called when the program closes, while the main window still stands. A kept dialog left
        /// to the finalizer lays itself out again when it drops the forms it owns (message boxes shown
        /// over it, as the FTP dialog's) and reads its fonts, which may already be finalized.
        /// </summary>
        public void Dispose()
        {
            foreach (Form frm in _vDialogs.Values)
            {
                frm.Dispose();
            }
            _vDialogs.Clear();
        }

        public Form CreateNewDialog(string nameDialog)
        {
            switch (nameDialog)
            {
                case "Dialog_BatchImageConversion":
                    return new FormBatchImageConversion(_appEnv, _sysService, this);
                case "Dialog_ChooseShape":
                    return new FormChooseShape();
                case "Dialog_FindTextInFiles":
                    return new FormFindTextInFiles();
                case "Dialog_ReplaceColors":
                    return new FormReplaceColors(_appEnv.AppSettings, _screenOperationController);
                case "Dialog_ShapeMeasurement":
                    return new FormShapeMeasurement(_appEnv.AppSettings.UnitSettings.LengthUnits,
                        _appEnv.AppSettings.GeneralSettings, _picDoc.ScaleInfo);
                case "Dialog_ConfigCanvas":
                    return new FormConfigCanvas();
                case "Dialog_CustomToolItems":
                    return new FormExtendedToolboxItems(_sysService, _picDoc, this, _projectManager);
                case "Dialog_ExportImage":
                    return new FormExportImage();
                case "Dialog_FtpImage":
                    return new FormFtpImage();
                case "Dialog_ImageBrightnessContrast":
                    return new FormImageBrightnessContrast();
                case "Dialog_ImageEmboss":
                    return new FormImageEmbossEffect();
                case "Dialog_ImageHueSaturation":
                    return new FormImageHueSaturation();
                case "Dialog_ImageInfo":
                    return new FormImageInfo();
                case "Dialog_Map":
                    return new FormMap();
                case "Dialog_Properties":
                    return new FormShapeProperties();
                default:
                    throw new ArgumentException(string.Format("Unknown dialog: {0}", nameDialog), "nameDialog");
            }
        }
    }
}
