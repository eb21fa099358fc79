/*
 * Config builds six settings controls, loads each from the live AppSettings with SetData, and
 * shows them as tab pages of a form assembled in code. After OK it writes every control back into
 * the same settings objects with GetData; Config itself saves nothing. ConfigHotkeys edits the
 * screen-capture hotkeys in place through FormScreenCaptureHotkeys, optionally re-registers them,
 * and saves the settings itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The options of the program (general, units, new images, export, external applications,
    /// image sizes) in one dialog of pages, and the global screen capture hotkeys. The settings
    /// change only on OK.
    /// </summary>
    internal class OptionsController
    {
        /// <summary>
        /// Source of AppSettings; its sub-settings are edited in place rather than replaced.
        /// </summary>
        private readonly AppEnvironment _appEnv;
        private readonly IFileService _fileService;
        private readonly CommandShortcutController _commandShortcutController;
        private readonly IWin32Window _owner;

        public OptionsController(AppEnvironment appEnv, IFileService fileService,
            CommandShortcutController commandShortcutController, IWin32Window owner)
        {
            _appEnv = appEnv;
            _fileService = fileService;
            _commandShortcutController = commandShortcutController;
            _owner = owner;
        }

        /// <summary>
        /// Shows the options; true when they were confirmed (the caller applies and saves them).
        /// </summary>
        public bool Config(DialogFactory dialogFactory)
        {
            // The live settings object: SetData reads from it now and GetData writes into it after
            // OK.
            AppSettings settings = _appEnv.AppSettings;
            GeneralSettingsControl general = new GeneralSettingsControl();
            general.SetData(settings.GeneralSettings);
            UnitSettingsControl units = new UnitSettingsControl();
            // Init gets the current document before SetData loads the unit values.
            units.Init(SystemEnv.GetInstance().CurrentPicDoc);
            units.SetData(settings.UnitSettings);
            NewFileSettingsControl newFile = new NewFileSettingsControl();
            newFile.SetData(settings.NewImageSettings);
            ExportImageSettingsControl export = new ExportImageSettingsControl();
            export.SetData(settings.CommonExportImageSettings);
            ExternalAppSettingsControl externalApps = new ExternalAppSettingsControl();
            externalApps.SetData(settings.ExternalAppSettings);
            ImageSizesControl sizes = new ImageSizesControl();
            // Page sizes and display sizes are edited together in one control.
            sizes.SetData(settings.PageSizes, settings.DisplaySizes);

            // Disposing the form also disposes the tab pages and settings controls added to it.
            using (Form frm = new Form())
            {
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                AddPage(tabs, Properties.Resources.OptionsController_General, general);
                AddPage(tabs, Properties.Resources.OptionsController_Units, units);
                AddPage(tabs, Properties.Resources.OptionsController_NewImage, newFile);
                AddPage(tabs, Properties.Resources.OptionsController_Export, export);
                AddPage(tabs, Properties.Resources.OptionsController_ExternalApplications, externalApps);
                AddPage(tabs, Properties.Resources.OptionsController_ImageSizes, sizes);
                // With right-to-left flow the first control added lands rightmost, so Cancel ends
                // up to the right of OK.
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                Button cancel = new Button { Text = Properties.Resources.Dialog_Cancel, DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = Properties.Resources.Dialog_OK, DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                // Tabs go in before the button panel so the Fill-docked tabs take only the space
                // left above the Bottom-docked buttons.
                frm.Controls.Add(tabs);
                frm.Controls.Add(buttons);
                frm.AcceptButton = ok;
                frm.CancelButton = cancel;
                frm.Text = Properties.Resources.OptionsController_Title;
                frm.ClientSize = new Size(640, 480);
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowInTaskbar = false;
                frm.MinimizeBox = false;
                // Cancelling returns before any GetData, so the settings keep their old values.
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                // Collected before the dialog is disposed: disposing it empties the paper-size grid.
                general.GetData(settings.GeneralSettings);
                units.GetData(settings.UnitSettings);
                newFile.GetData(settings.NewImageSettings);
                // Runs just after newFile.GetData has written the new image settings.
                NewImageFileNameCreator.CheckNewImageDefaultFolderChange();
                export.GetData(settings.CommonExportImageSettings);
                externalApps.GetData(settings.ExternalAppSettings);
                sizes.GetData(settings.PageSizes, settings.DisplaySizes);
            }
            return true;
        }

        /// <summary>
        /// Each control is docked to fill its page, so it resizes with the dialog.
        /// </summary>
        private static void AddPage(TabControl tabs, string title, Control control)
        {
            TabPage page = new TabPage(title);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Edits the global screen capture hotkeys; on OK they are registered anew (when asked)
        /// and saved.
        /// </summary>
        public bool ConfigHotkeys(bool registerAfterChange)
        {
            // The live hotkeys object; GetData writes the edits straight into it.
            HotkeySettings hotkeys = _appEnv.AppSettings.ScreenCaptureSettings.GlobalHotkeys;
            HotkeySettings defaults = new HotkeySettings();
            // A fresh default set goes through CheckAgainstDefaultHotkeys and is handed to the
            // dialog next to the current hotkeys.
            GlobalHotkeyHelper.CheckAgainstDefaultHotkeys(defaults);
            using (FormScreenCaptureHotkeys frm = new FormScreenCaptureHotkeys())
            {
                frm.SetData(hotkeys, defaults);
                // On cancel nothing is read back, re-registered or saved.
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return false;
                }
                frm.GetData(hotkeys);
            }
            if (registerAfterChange)
            {
                AppService.ClearHotkeys();
                AppService.RegisterHotkeys();
            }
            // Saved whether or not the hotkeys were re-registered.
            _appEnv.SaveSettings();
            return true;
        }
    }
}
