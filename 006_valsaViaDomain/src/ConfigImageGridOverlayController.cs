/*
 * Runs the grid overlay settings dialog for the current picture document and records a confirmed
 * result as a command. A snapshot of the starting values is taken first, and the dialog receives
 * this controller both as its preview target and as its persist target. Through those roles the
 * dialog can push live changes into the document and save defaults to the app settings. On both OK
 * and Cancel the document overlay is restored from the snapshot.
 */
using valsaVia.Controls;
using valsaVia.Editor;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// 画布格子配置
    /// </summary>
    internal class ConfigImageGridOverlayController
        : IPreviewGridOverlay, IPersistGridOverlay
    {
        private ControllersProxy _controllerProxy;
        private AppEnvironment _appEnv;
        private CommandManager _commandManager;

        public ConfigImageGridOverlayController(ControllersProxy controllerProxy, AppEnvironment appEnv, CommandManager commandManager)
        {
            _controllerProxy = controllerProxy;
            _appEnv = appEnv;
            _commandManager = commandManager;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK.
        /// </summary>
        public bool ConfigGridOverlay()
        {
            bool result = false;
            //复制一份数据
            ImageGridOverlay snapshot = new ImageGridOverlay();
            // Uses the app-wide default whenever the document has no overlay or one not yet
            // initialized.
            if (_controllerProxy.PicDoc.GridOverlay != null && _controllerProxy.PicDoc.GridOverlay.Initialized)
            {
                snapshot.CopyFrom(_controllerProxy.PicDoc.GridOverlay);
            }
            else
            {
                ((GridOverlay)snapshot).CopyFrom(_appEnv.AppSettings.DefaultGridOverlay);
            }

            using (var config = new FormConfigImageGridOverlay(this, this))
            {
                config.Init(_appEnv.DashCollections);
                config.SetData(snapshot);
                //有修改
                if (config.ShowDialog(_controllerProxy.WindowOwner) == System.Windows.Forms.DialogResult.OK)
                {
                    // Undoes any live preview so the document is back at its pre-dialog state
                    // before the edited values go to the command manager.
                    _controllerProxy.PicDoc.GridOverlay.CopyFrom(snapshot);

                    ImageGridOverlay after = new ImageGridOverlay();
                    config.GetData(after);
                    // Marking it initialized makes the next call start from the document's overlay
                    // rather than the default.
                    after.Initialized = true;
                    _commandManager.AddCommandUpdateGridOverlay(after);

                    result = true;
                }
                else//如果点击取消,撤销修改
                {
                    _controllerProxy.PicDoc.GridOverlay.CopyFrom(snapshot);
                }
            }
            return result;
        }

        public void UpdateWithGridOverlay(ImageGridOverlay data)
        {
            _controllerProxy.PicDoc.GridOverlay.CopyFrom(data);
            // Repaints so previewed changes show at once.
            _controllerProxy.PicBox.RefreshImage();
        }

        public IPicDocument PicDoc
        {
            get { return _controllerProxy.PicDoc; }
        }

        public IPicBox PicBox
        {
            get { return _controllerProxy.PicBox; }
        }

        public LengthUnitSettings LengthUnitSettings
        {
            get { return _appEnv.AppSettings.UnitSettings.LengthUnits; }
        }

        public void PersistGridOverlay(GridOverlay data)
        {
            // A null value is ignored: nothing is saved and no balloon appears.
            if (data != null)
            {
                _appEnv.AppSettings.DefaultGridOverlay.CopyFrom(data);
                _appEnv.SaveSettings();
                _controllerProxy.MainForm.ShowInfoBalloon(Properties.Resources.ConfigImageGridOverlayController_SaveAsDefaultSuccessful);
            }
        }
    }
}
