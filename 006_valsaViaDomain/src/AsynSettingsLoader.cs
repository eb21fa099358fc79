/*
 * Loads application settings on a background thread, running each loader on the shared
 * AppEnvironment in turn and reporting errors and completion to the main form. Stop clears a flag
 * that is checked before each step, so loading ends after the current step and later errors go
 * unreported.
 */
using System;
using System.Threading;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain {
	public class AsynSettingsLoader {
		private bool _isRunning;
		private bool _canContinue;
		private IMainForm _mainUI;
		public AsynSettingsLoader(IMainForm mainUI) {
			_mainUI = mainUI;
		}
		public void StartLoadSettings() {
			Thread thd = new Thread(new ThreadStart(this.LoadSettingsProc));
			// Gives the worker the caller's UI culture so that its messages match the UI.
			thd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			// Flags are set before Start so IsRunning is already true when this method returns.
			_isRunning = true;
			_canContinue = true;
			thd.Start();
		}

		public void Stop() { _canContinue = false; }		//停止加载

		public bool IsRunning {
			get { return _isRunning; }
			set { _isRunning = value; }
		}

		private void LoadSettingsProc() {
			AppEnvironment env = AppEnvironment.GetInstance();
			try {
				this.LoadSettings(env);
			} catch (Exception e) {
				if (_canContinue) {
					_mainUI.ShowException(e);
				}
			}
            // Marked as loaded even after a stop or failure, before the form is notified.
            env.AllSettingsLoaded = true;
			this.IsRunning = false;
			_canContinue = false;
			_mainUI.OnLoadingCompleted();
		}

		private void LoadSettings(AppEnvironment env) {
			// Collects errors from every step, and they are shown together once at the end.
			SeriesErrorHandler handler = new SeriesErrorHandler();
			try {
				if (_canContinue) {
					env.LoadExtendedToolboxItems(handler);
				}
				if (_canContinue) {
					env.LoadWatermarks(handler);
				}
				if (_canContinue) {
					env.LoadLineStyles(handler);
				}
				if (_canContinue) {
					env.LoadLineArrowHeads(handler);
				}
				//Colors
				if (_canContinue) {
					env.LoadColorPalettes(handler);
				}
			} finally {
				if (handler.HasErrors && _canContinue) {
					_mainUI.ShowErrorMessage(handler.GetAllErrors());
				}
			}			

		}
	}
}
