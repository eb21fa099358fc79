/*
 * Holds the application's single set of user settings and style collections, and loads and saves
 * each of them to its own file. The private constructor builds empty or default collections, and
 * several fields (dashes, special symbols, units) point at objects owned by the AppSettings
 * instance, so saving the settings also saves them. LoadSettings reads the settings file and
 * points those fields at the settings' current objects again; ApplySystemDefaultSettings then
 * fills any list that is still empty. The other Load methods report read failures to a caller's
 * error handler and fall back to system defaults when the collection stays empty. Two
 * message-center events let other parts of the program change settings and add line styles, which
 * are then saved at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using valsaVia.Interface;
using valsaVia.Controls;
using valsaVia.Utility;
using valsaVia.Domain.Properties;
using valsaVia.Render;

namespace valsaVia.Domain
{
    internal class AppEnvironment : IDisposable
    {
        /// <summary>
        /// Created on first GetInstance call and kept for the life of the process; it is cleared
        /// only by the class itself, never reset to null.
        /// </summary>
        private static AppEnvironment _instance;
        private AppSettings _settings;
        private CustomToolItemCategories _customToolItemCategories;
        private ImageTypeManager _imageTypeMng;
        private FtpConnectionInfo _ftpConnectionInfo;
        private GradientCollections _gradients;
        private DashCollections _dashCollections;
        private SpecialCharSymbolSettings _specialCharSymbols;
        private LineStyleCollection _lineStyleCollection;
        private MarkerStyleCollection _markerStyleCollection;
        private WatermarkCollection _watermarkCollection;
        private StyleItemCollection _lineArrowHeadCollection;
        private ColorPalettes _colorPalettes;
        private MapURL _mapURL;
        private UnitSettings _units;
        /// <summary>
        /// Set from outside through AllSettingsLoaded; Dispose uses it to decide whether the
        /// watermark collection is disposed.
        /// </summary>
        private bool _allSettingsLoaded;
        private bool _disposed;

        /// <summary>
        /// The lock around the null check makes sure two threads cannot each build an instance,
        /// which would also subscribe the event handlers twice.
        /// </summary>
        public static AppEnvironment GetInstance()
        {
            lock (_objSync)
            {
                if (_instance == null)
                {
                    _instance = new AppEnvironment();
                }
                return _instance;
            }
        }

        private AppEnvironment()
        {
            _settings = new AppSettings();
            _customToolItemCategories = new CustomToolItemCategories();
            _imageTypeMng = new ImageTypeManager();
            _ftpConnectionInfo = new FtpConnectionInfo();
            _gradients = new GradientCollections();
            _dashCollections = new DashCollections();
            // The dash list is the settings' own list, so it is saved with them even without a settings file at start.
            _dashCollections.Data = _settings.CustomLineDashItems;
            _lineStyleCollection = new LineStyleCollection();
            _markerStyleCollection = new MarkerStyleCollection();
            // The special symbols are those of the settings, so they are saved with them even without a settings file at start.
            _specialCharSymbols = _settings.SpecialCharSymbols;
            _watermarkCollection = new WatermarkCollection();
            _lineArrowHeadCollection = new StyleItemCollection();
            _mapURL = new MapURL();
            // The units are those of the settings, which the editor and the settings file use.
            _units = _settings.UnitSettings;

            // A copy is taken so that loading or resetting palettes changes this instance and not
            // the shared predefined set; it is also why LoadColorPalettes needs no
            // empty-collection fallback.
            _colorPalettes = PredefinedColorPalettes.CreateCopy();

            // Event handler should be the last because some of them may refer initialized data
            InitEventHandlers();
        }

        private void InitEventHandlers()
        {
            SystemEnv.GetInstance().MessageCenter.SubscribeEvent(SysEventType.AskToUpdateSettings, OnAskToUpdateSettings);
            SystemEnv.GetInstance().MessageCenter.SubscribeEvent(SysEventType.AskToAddSettingsData, OnAskToAddSettingsData);
        }

        private void RemoveEventHandlers()
        {
            SystemEnv.GetInstance().MessageCenter.UnsubscribeEvent(SysEventType.AskToUpdateSettings, OnAskToUpdateSettings);
            SystemEnv.GetInstance().MessageCenter.UnsubscribeEvent(SysEventType.AskToAddSettingsData, OnAskToAddSettingsData);
        }

        /// <summary>
        /// The finalizer path only marks the object disposed; unsubscribing and disposing the
        /// watermarks happen only through the public Dispose.
        /// </summary>
        ~AppEnvironment()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Unsubscribing first stops the message center from calling handlers on an
                // instance whose watermarks are about to be disposed.
                RemoveEventHandlers();

                if (_allSettingsLoaded && _watermarkCollection != null)
                {
                    _watermarkCollection.Dispose();
                    _watermarkCollection = null;
                }
            }
            _disposed = true;
        }

        public AppSettings AppSettings
        {
            get { return _settings; }
        }

        public CustomToolItemCategories CustomToolItemCategories
        {
            get { return _customToolItemCategories; }
        }

        /// <summary>
        /// get the Help file's name like: "valsaVia.chm"
        /// </summary>
        public string HelpFileName
        {
            get { return (@"valsaVia.chm"); }
        }

        public ImageTypeManager ImageTypeManager
        {
            get { return _imageTypeMng; }
        }

        public FtpConnectionInfo FtpConnectionInfo
        {
            get { return _ftpConnectionInfo; }
        }

        public IGradientCollections Gradients
        {
            get { return _gradients; }
        }

        public IDashCollections DashCollections
        {
            get { return _dashCollections; }
        }

        public IMarkerStyleCollection MarkerStyleCollections
        {
            get { return _markerStyleCollection; }
        }

        public ILineStyleCollection LineStyleCollections
        {
            get { return _lineStyleCollection; }
        }

        public ISpecialCharSymbolSettings SpecialCharSymbols
        {
            get { return _specialCharSymbols; }
        }

        public IWatermarkCollection Watermarks
        {
            get { return _watermarkCollection; }
        }

        public IStyleItemCollection LineArrowHeads
        {
            get { return _lineArrowHeadCollection; }
        }

        public ColorPalettes ColorPalettes
        {
            get { return _colorPalettes; }
        }

        public MapURL MapURL
        {
            get { return _mapURL; }
        }

        public UnitSettings Units
        {
            get { return _units; }
        }

        /// <summary>
        /// Callers set this after they have run the load steps; it is not changed anywhere in this
        /// class.
        /// </summary>
        public bool AllSettingsLoaded
        {
            get { return _allSettingsLoaded; }
            set { _allSettingsLoaded = value; }
        }

        public void SaveSettings()
        {
            string file = UtilAppFilePath.GetAppSettingsFile();
            // Gradients live in the settings file, so the current gradient items are copied into
            // the settings just before they are written.
            _settings.GradientItems = _gradients.GetItems();

            // No catch here: a write error reaches the caller, unlike the line-style, watermark,
            // arrowhead and palette saves.
            AppSettingsPersister.SaveSettingsToFile(file, _settings);
        }

        public void SaveLineStyles()
        {
            string file = UtilAppFilePath.GetLineStylesFile();
            try
            {
                LineStylesPersister.SaveDataToFile(file, _lineStyleCollection);
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(string.Format(Resources.AppEnvironment_ErrSaveFile, file), ex);
            }
        }

        /// <summary>
        /// Exceptions from this save are not caught here either.
        /// </summary>
        public void SaveExtendedToolboxItems()
        {
            CustomToolItemPersister.SaveItemsToFile(UtilAppFilePath.GetExtendedToolboxItemsFile(), this.CustomToolItemCategories);
        }

        /// <summary>
        /// Settings and toolbox items are saved first and can throw, which stops the remaining
        /// saves; the last three get a null handler, so their failures are dropped silently.
        /// </summary>
        public void SaveAll()
        {
            SaveSettings();
            SaveExtendedToolboxItems();
            SaveLineStyles();
            SaveWatermarks(null);
            SaveLineArrowHeads(null);
            SaveColorPalettes(null);
        }

        public void LoadSettings()
        {
            string file = UtilAppFilePath.GetAppSettingsFile();
            if (System.IO.File.Exists(file))
            {
                LoadSettings(file);
            }
        }

        /// <summary>
        /// The handler is used only when reading throws, so it must not be null if the file may
        /// fail to load; a missing file is not an error.
        /// </summary>
        public void LoadExtendedToolboxItems(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetExtendedToolboxItemsFile();
            try
            {
                if (System.IO.File.Exists(file))
                {
                    CustomToolItemPersister.ReadItemsFromFile(file, _customToolItemCategories);
                }
            }
            catch (System.Exception e)
            {
                string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                errHandler.AddError(strErr, e);
            }
        }

        /// <summary>
        /// Reads the watermarks file if present, then fills the collection with system watermarks
        /// when it is still empty, whether because the file was missing, failed to read, or held
        /// none.
        /// </summary>
        public void LoadWatermarks(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetWatermarksFile();
            try
            {
                if (System.IO.File.Exists(file))
                {
                    WatermarksPersister.ReadDataFromFile(file, _watermarkCollection);
                }
            }
            catch (System.Exception e)
            {
                string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                errHandler.AddError(strErr, e);
            }

            // Init watermarks with the default watermarks
            if (_watermarkCollection.Count <= 0)
            {
                _watermarkCollection.InitWithSystemWatermarks();
            }
        }

        public void SaveWatermarks(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetWatermarksFile();
            try
            {
                WatermarksPersister.SaveDataToFile(file, _watermarkCollection);
            }
            catch (System.Exception e)
            {
                // A null handler is allowed for saves, so SaveAll can call this without collecting
                // errors.
                if (errHandler != null)
                {
                    string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                    errHandler.AddError(strErr, e);
                }
            }
        }

        /// <summary>
        /// Same pattern as LoadWatermarks: read errors go to the handler, and an empty collection
        /// afterwards is filled with the system arrowheads.
        /// </summary>
        public void LoadLineArrowHeads(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetLineArrowHeadsFile();
            try
            {
                if (System.IO.File.Exists(file))
                {
                    LineArrowHeadsPersister.ReadDataFromFile(file, _lineArrowHeadCollection);
                }
            }
            catch (System.Exception e)
            {
                string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                errHandler.AddError(strErr, e);
            }

            // Init line arrow heads with the default LineArrowHeads
            if (_lineArrowHeadCollection.Count <= 0)
            {
                LineArrowHeadsProvider.GetInstance().InitWithSystemLineArrows(_lineArrowHeadCollection);
            }
        }

        public void SaveLineArrowHeads(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetLineArrowHeadsFile();
            try
            {
                LineArrowHeadsPersister.SaveDataToFile(file, _lineArrowHeadCollection);
            }
            catch (System.Exception e)
            {
                if (errHandler != null)
                {
                    string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                    errHandler.AddError(strErr, e);
                }
            }
        }

        /// <summary>
        /// Unlike the other loads there is no fallback step, because the palettes already start as
        /// a copy of the predefined ones.
        /// </summary>
        public void LoadColorPalettes(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetColorPalettesFile();
            try
            {
                if (System.IO.File.Exists(file))
                {
                    ColorPalettesPersister.ReadDataFromFile(file, _colorPalettes);
                }
            }
            catch (System.Exception e)
            {
                string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                errHandler.AddError(strErr, e);
            }
        }

        public void SaveColorPalettes(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetColorPalettesFile();
            try
            {
                // The extra true argument is passed through to the persister; its meaning is
                // defined there.
                ColorPalettesPersister.SaveDataToFile(file, _colorPalettes, true);
            }
            catch (System.Exception e)
            {
                if (errHandler != null)
                {
                    string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                    errHandler.AddError(strErr, e);
                }
            }
        }

        /// <summary>
        /// Read errors go to the handler, and if no line styles were loaded the collection is
        /// filled with the system styles.
        /// </summary>
        public void LoadLineStyles(SeriesErrorHandler errHandler)
        {
            string file = UtilAppFilePath.GetLineStylesFile();
            try
            {
                if (System.IO.File.Exists(file))
                {
                    LineStylesPersister.ReadDataFromFile(file, _lineStyleCollection);
                }
            }
            catch (System.Exception e)
            {
                string strErr = string.Format(Resources.AppEnvironment_ErrLoadFile, file);
                errHandler.AddError(strErr, e);
            }

            // Init StyleItems with the default StyleItems
            if (_lineStyleCollection.Count <= 0)
            {
                _lineStyleCollection.InitWithSystemLineStyles();
            }
        }

        /// <summary>
        /// A null list does nothing. The collection is updated, written to disk, and only then is
        /// its changed event raised, so listeners react to data that has already been saved.
        /// </summary>
        public void UpdateAndSaveLineStyles(List<LineStyleGalleryItem> vItems)
        {
            if (vItems != null)
            {
                LineStyleCollections.UpdateWithData(vItems);
                SaveLineStyles();
                LineStyleCollections.TriggerEvent_DataChanged();
            }
        }

        /// <summary>
        /// Meant to run after loading: each list is filled with system values only when empty, so
        /// anything the user saved is kept. For example, if the settings file held three page
        /// sizes, PageSizes stays at those three.
        /// </summary>
        public void ApplySystemDefaultSettings()
        {
            // Gradients
            if (_gradients.Count <= 0)
                _gradients.InitWithSystemGradients();

            if (_specialCharSymbols.Count <= 0)
                _specialCharSymbols.InitWithSystemSpecialCharSymbols();

            // Checked on every call, whether or not the units were loaded from a file.
            UnitHelper.CheckSystemUnits(_units);
            
            if (_settings.PageSizes.Count <= 0)
                PageSizeHelper.InitWithSystemPageSizes(_settings.PageSizes);

            if (_settings.DisplaySizes.Count <= 0)
                DisplaySizeHelper.InitWithSystemDisplaySizes(_settings.DisplaySizes);

            // Every global hotkey the settings lack gets its default key.
            GlobalHotkeyHelper.CheckAgainstDefaultHotkeys(_settings.ScreenCaptureSettings.GlobalHotkeys);
        }

        /// <summary>
        /// Covers settings (with their special symbols), toolbox items, watermarks, palettes and
        /// arrowheads. Line styles, gradients and dashes are not touched here.
        /// </summary>
        public void Reset()
        {
            // The settings reset comes first; the other collections are then returned to their
            // empty or system state one by one.
            _settings.Reset();
            _customToolItemCategories.Clear();
            _watermarkCollection.InitWithSystemWatermarks();
            _colorPalettes.Reset();
            LineArrowHeadsProvider.GetInstance().InitWithSystemLineArrows(_lineArrowHeadCollection);
        }

        /// <summary>
        /// Builds a new bundle from the current settings objects on each call, so the editor gets
        /// the objects held now, not copies.
        /// </summary>
        public EditorFacadeSettings GetSettingsForEditor()
        {
            return new EditorFacadeSettings(_settings.DrawingSettings, _settings.EditSettings, _settings.ShapeAsPictureSettings,
                this.SpecialCharSymbols, _settings.NumberStampSettings,
                _settings.LetterStampSettings, _settings.UnitSettings, _settings.GeneralSettings);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// After the read, the gradient, dash, special-symbol and unit fields are pointed again at
        /// the objects the settings now hold, so the collections and the settings share the same
        /// data for later saves.
        /// </summary>
        private void LoadSettings(string file)
        {
            AppSettingsPersister.ReadSettingsFromFile(file, _settings);

            _gradients.Data = _settings.GradientItems;
            _dashCollections.Data = _settings.CustomLineDashItems;
            _specialCharSymbols = _settings.SpecialCharSymbols;
            _units = _settings.UnitSettings;
        }

        /// <summary>
        /// Handles requests to change one kind of stored setting. The new value is copied into the
        /// existing settings object, so anyone holding that object sees the change. A SettingsType
        /// other than the three handled still leads to a save and the info balloon.
        /// </summary>
        private void OnAskToUpdateSettings(object sender, SysEventArgs args)
        {
            try
            {
                // Returns quietly on null arguments or on data of another type, since the cast
                // with as yields null.
                if (args == null)
                    return;

                UpdateSystemSettings data = (args == null ? null : args.Data) as UpdateSystemSettings;
                if (data == null)
                    return;

                switch (data.SettingsType)
                {
                    case SettingsType.BlockText:
                        // If the payload is not a LineSpacing, the as cast passes null to
                        // CopyFrom.
                        _settings.DrawingSettings.BlockText.LineSpacing.CopyFrom(data.Data as LineSpacing);
                        break;

                    case SettingsType.Shadow:
                        _settings.PreferredShadow.CopyFrom(data.Data as ShadowSettings);
                        break;

                    case SettingsType.Highlight:
                        ((HighlightSettings)_settings.EditSettings.HighlightSettings).CopyFrom(data.Data as HighlightSettings);
                        break;

                    default:
                        break;
                }

                // Every handled request is written to the settings file straight away, so the
                // change survives a crash.
                SaveSettings();

                // Display tips
                SystemEnv.GetInstance().ShowInfoBalloon(Resources.AppEnvironment_InfoConfigurationSaved);
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles requests to add an item to a stored collection; only line styles are handled,
        /// and other types change nothing and show no balloon.
        /// </summary>
        private void OnAskToAddSettingsData(object sender, SysEventArgs args)
        {
            try
            {
                if (args == null)
                    return;

                AddSystemSettingsData data = (args == null? null : args.Data) as AddSystemSettingsData;
                if (data == null)
                    return;

                bool settingsUpdated = false;
                switch (data.SettingsType)
                {
                    case SettingsType.LineStyle:
                        LineStyleGalleryItem item = data.Data as LineStyleGalleryItem;
                        if (item != null)
                        {
                            // A copy is stored so that later changes to the sender's item do not
                            // alter the saved gallery.
                            LineStyleGalleryItem newItem = new LineStyleGalleryItem();
                            newItem.CopyFrom(item);
                            _lineStyleCollection.AddItem(newItem);
                            SaveLineStyles();
                            settingsUpdated = true;
                        }
                        break;
                }

                if (settingsUpdated == true)
                {
                    // Display tips
                    SystemEnv.GetInstance().ShowInfoBalloon(Resources.AppEnvironment_InfoConfigurationSaved);
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.ShowError(ex); //always let end-user know error occurred
            }
        }

        /// <summary>
        /// Lock object for GetInstance.
        /// </summary>
        static private object _objSync = new object();
    }
}
