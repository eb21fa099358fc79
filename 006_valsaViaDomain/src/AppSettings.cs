/*
 * Holds the application's global settings as one object. Each group of options is a separate
 * settings object created with the instance and exposed through a read-only property; only the
 * gradient list and the updates server address can be replaced through setters. The constructor
 * wires the objects that depend on each other: the drawing defaults with their default end arrow,
 * the stamp shapes, the unit displayer fed with the general and unit settings, and a preferred
 * shadow. Reset repeats the same wiring after restoring each group, so the constructor and Reset
 * must be kept in step. A shared lock object guards the two methods that write several values at
 * once.
 */
namespace valsaVia.Domain {

    using System.Collections.Generic;
    using Editor;
    using Interface;
    using Render;
    using Utility;

    /// <summary>
    /// 程序全局设置
    /// </summary>
    internal class AppSettings {
        /// <summary>
        /// Lock target for multi-step updates. Within this class only UpdateScreenCaptureOperation
        /// and Reset take it, and the property getters do not. Outside code that needs to read or
        /// change several settings as a unit can lock on SyncObject as well.
        /// </summary>
        private readonly object _objSync = new object();
        /// <summary>
        /// Left null here and built in the constructor, because it needs the leader line, dimension
        /// and jagged rectangle objects passed in, and a default end arrow set afterwards.
        /// </summary>
        private DrawingSettings _drawingSettings = null;
        /// <summary>
        /// Created in the constructor before InitPreferredShadow runs, since that method writes
        /// into this instance.
        /// </summary>
        private ShadowSettings _preferredShadowSettings = null;
        private Layout _layout = new Layout();
        private LogSettings _logSettings = new LogSettings();
        private PrintSettings _printSettings = new PrintSettings();
        private GridGuideSettings _gridGuideSettings = new GridGuideSettings();
        private ScreenCaptureSettings _screenCaptureSettings = new ScreenCaptureSettings();
        private ScreenCaptureOperation _screenCaptureOperation = new ScreenCaptureOperation();
        private EditSettings _editSettings = new EditSettings();
        private MapSettings _mapSettings = new MapSettings();
        private ShapeAsPictureSettings _shapeAsPictureSettings = new ShapeAsPictureSettings();
        private CommonExportImageSettings _exportImageSettings = new CommonExportImageSettings();
        private ScreenOperationSettings _screenOperationSettings = new ScreenOperationSettings();
        private BatchWatermarkSettings _batchWatermark = new BatchWatermarkSettings();
        private BatchImageConversionSettings _batchImageConversion = new BatchImageConversionSettings();
        private NewImageSettings _newImageSettings = new NewImageSettings();
        private ImportExportSettings _importExportSettings = new ImportExportSettings();
        private ExternalAppSettings _externalAppSettings = new ExternalAppSettings();
        private NumberStampSettings _numberStampSettings = new NumberStampSettings();
        private LetterStampSettings _letterStampSettings = new LetterStampSettings();
        private MSOfficeSettings _msOfficeSettings = new MSOfficeSettings();
        private UnitSettings _unitSettings = new UnitSettings();
        private GeneralSettings _generalSettings = new GeneralSettings();
        /// <summary>
        /// Recent files and recent fonts are separate lists; Reset clears the fonts list but leaves
        /// the recent files in place.
        /// </summary>
        private StringItemList _recentFiles = new StringItemList(10);
        private StringItemList _recentFonts = new StringItemList(10);
        private TextSearchSettings _textSearchSettings = new TextSearchSettings();
        /// <summary>
        /// Can be swapped out through the GradientItems setter; Reset clears whichever list is
        /// current at that time.
        /// </summary>
        private List<GradientGalleryItem> _vGradientItems = new List<GradientGalleryItem>();
        private List<DashDef> _vCustomLineDashItems = new List<DashDef>();
        private ShortcutSettings _shortcutSettings = new ShortcutSettings();
        private SpecialCharSymbolSettings _specialCharSymbols = new SpecialCharSymbolSettings();
        private StringItemList _knowAboutDialogs = new StringItemList();
        private PageSizes _pageSizes = new PageSizes();
        private DisplaySizes _displaySizes = new DisplaySizes();
        private SplitShapeSettings _splitShapeSettings = new SplitShapeSettings();
        private GridOverlay _defaultGridOverlay = new GridOverlay();
        private TextLists _textLists = new TextLists();
        private ColorReplacementSettings _colorReplacementSettings = new ColorReplacementSettings();
        /// <summary>
        /// Starts at the default address. The UpdatesServer setter and Reset are the only other
        /// writers in this class, and neither stores a blank value.
        /// </summary>
        private string _updatesServer = DefaultUpdatesServer;

        /// <summary>
        /// Address the updates are looked up at unless the settings name another server.
        /// </summary>
        public const string DefaultUpdatesServer = "http://downloads.example";
        /// <summary>
        /// The order matters here. The drawing settings and shadow object must exist before
        /// anything reads them, and the unit displayer is initialised with the same general and
        /// unit settings instances this object exposes.
        /// </summary>
        public AppSettings() {
            LeaderLineSettings leaderLineSettings = new LeaderLineSettings();
            ExtendedLinearDimensionSettings extendedLinearDimensionSettings = new ExtendedLinearDimensionSettings();
            JaggedRectData jaggedRectData = new JaggedRectData();
            _drawingSettings = new DrawingSettings(leaderLineSettings, extendedLinearDimensionSettings, jaggedRectData);
            // The default end arrow comes from the arrow head provider rather than from
            // DrawingSettings itself, so Reset has to assign it again after resetting the drawing
            // settings.
            _drawingSettings.EndArrow = LineArrowHeadsProvider.GetInstance().CreateDefaultEndArrow();

            // Both stamp settings are passed through StampHelper.CheckStampShape once built. Reset
            // calls it again after each stamp Reset, so the check is applied to the restored
            // values too.
            StampHelper.CheckStampShape(_numberStampSettings);
            StampHelper.CheckStampShape(_letterStampSettings);

            // Hands UnitValueDisplayer the general and unit settings held in this object's fields.
            UnitValueDisplayer.Init(_generalSettings, _unitSettings);
            _preferredShadowSettings = new ShadowSettings();
            InitPreferredShadow();
        }
        /// <summary>
        /// Restores the preferred shadow: it first resets the shadow object, then turns the shadow
        /// on with an offset of 8, a blur level of 8 and the default shadow colour from Constants.
        /// Both the constructor and Reset call it, so both give the same starting shadow.
        /// </summary>
        private void InitPreferredShadow() {
            _preferredShadowSettings.Reset();
            _preferredShadowSettings.Offset = 8;
            _preferredShadowSettings.UseShadow = true;
            _preferredShadowSettings.BlurLevel = 8;
            _preferredShadowSettings.Color.SetColor(Constants.DefaultShadowColor);
        }
        public object SyncObject {
            get {
                return _objSync;
            }
        }
        /// <summary>
        /// 布局相关的设置
        /// </summary>
        public Layout Layout {
            get { return _layout; }
        }
        /// <summary>
        /// 最近打开的文件
        /// </summary>
        public StringItemList RecentFiles {
            get { return _recentFiles; }
        }
        /// <summary>
        /// 最近打开字体
        /// </summary>
        public StringItemList RecentFonts {
            get { return _recentFonts; }
        }
        /// <summary>
        /// 日志设置
        /// </summary>
        public LogSettings LogSettings {
            get { return _logSettings; }
        }
        /// <summary>
        /// 绘图相关设置
        /// </summary>
        public DrawingSettings DrawingSettings {
            get { return _drawingSettings; }
        }
        /// <summary>
        /// 打印相关设置
        /// </summary>
        public PrintSettings PrintSettings {
            get { return _printSettings; }
        }
        /// <summary>
        /// 下拉菜单渐变颜色条目
        /// </summary>
        public List<GradientGalleryItem> GradientItems {
            get { return _vGradientItems; }
            // Assigning here replaces the list object itself, and the value is stored without any
            // check. A caller still holding the old list keeps that one and will not see later
            // changes.
            set { _vGradientItems = value; }
        }
        /// <summary>
        /// 下拉菜单虚线条目
        /// </summary>
        public List<DashDef> CustomLineDashItems {
            get { return _vCustomLineDashItems; }
        }
        /// <summary>
        /// 网格、辅助线以及网格辅助线等设置
        /// </summary>
        public GridGuideSettings GridGuideSettings {
            get { return _gridGuideSettings; }
        }
        /// <summary>
        /// 编辑相关设置
        /// </summary>
        public EditSettings EditSettings {
            get { return _editSettings; }
        }
        /// <summary>
        /// 屏幕擷取时的相关设置
        /// </summary>
        public ScreenCaptureSettings ScreenCaptureSettings {
            get { return _screenCaptureSettings; }
        }

        /// <summary>
        /// 屏幕擷取相关操作设置
        /// </summary>
        public ScreenCaptureOperation ScreenCaptureOperation {
            get { return _screenCaptureOperation; }
        }

        /// <summary>
        /// 比如，设置外部的编辑器是Photoshop，FLash等
        /// </summary>
        public ExternalAppSettings ExternalAppSettings {
            get { return _externalAppSettings; }
        }

        /// <summary>
        /// 常规设置
        /// </summary>
        public GeneralSettings GeneralSettings {
            get {
                return _generalSettings;
            }
        }

        /// <summary>
        /// 是否有屏幕擷取设置
        /// </summary>
        public bool HasScreenCaptureOperationDefined {
            get {
                // True only when a capture operation object exists and its type is anything other
                // than Ignored. A region set through UpdateScreenCaptureOperation together with
                // the Ignored type therefore still counts as not defined.
                return _screenCaptureOperation != null && _screenCaptureOperation.CaptureType != ScreenCaptureType.Ignored;
            }
        }
        /// <summary>
        /// 地图相关设置
        /// </summary>
        public MapSettings MapSettings {
            get {
                return _mapSettings;
            }
        }
        /// <summary>
        /// 软件快捷键配置
        /// </summary>
        public ShortcutSettings ShortcutSettings {
            get {
                return _shortcutSettings;
            }
        }
        /// <summary>
        /// 以图片形式导出形状相关的设置
        /// </summary>
        public ShapeAsPictureSettings ShapeAsPictureSettings {
            get {
                return _shapeAsPictureSettings;
            }
        }
        /// <summary>
        /// 图像导出相关的设置
        /// </summary>
        public CommonExportImageSettings CommonExportImageSettings {
            get {
                return _exportImageSettings;
            }
        }
        /// <summary>
        /// 文本符号
        /// </summary>
        public SpecialCharSymbolSettings SpecialCharSymbols {
            get {
                return _specialCharSymbols;
            }
        }
        /// <summary>
        /// 屏幕操作时的相关设置
        /// </summary>
        public ScreenOperationSettings ScreenOperationSettings {
            get {
                return _screenOperationSettings;
            }
        }
        /// <summary>
        /// 批量添加水印设置
        /// </summary>
        public BatchWatermarkSettings BatchWatermarkSettings {
            get {
                return _batchWatermark;
            }
        }
        /// <summary>
        /// 批量图像格式转换
        /// </summary>
        public BatchImageConversionSettings BatchImageConversionSettings {
            get { return _batchImageConversion; }
        }
        /// <summary>
        /// 创建新图像时的相关设置
        /// </summary>
        public NewImageSettings NewImageSettings {
            get { return _newImageSettings; }
        }

        /// <summary>
        /// 软件更新服务器地址 (the list of releases is SoftwareUpdates.xml there, the downloads
        /// are in its "download" folder).
        /// </summary>
        public string UpdatesServer {
            get { return _updatesServer; }
            // Null or blank input falls back to DefaultUpdatesServer, and anything else is stored
            // trimmed. For example, "  host  " is kept as "host", while "   " becomes the default
            // address.
            set { _updatesServer = string.IsNullOrWhiteSpace(value) ? DefaultUpdatesServer : value.Trim(); }
        }

        /// <summary>
        /// 记录不再出现的对话框
        /// </summary>
        public StringItemList KnowAboutDialogs {
            get {
                return _knowAboutDialogs;
            }
        }

        /// <summary>
        /// 图像导入和导出相关设置
        /// </summary>
        public ImportExportSettings ImportExportSettings {
            get { return _importExportSettings; }
        }

        /// <summary>
        /// 数字图章设置
        /// </summary>
        public NumberStampSettings NumberStampSettings {
            get {
                return _numberStampSettings;
            }
        }
        /// <summary>
        /// 字母图章设置
        /// </summary>
        public LetterStampSettings LetterStampSettings {
            get {
                return _letterStampSettings;
            }
        }
        /// <summary>
        /// 办公设置
        /// </summary>
        public MSOfficeSettings OfficeSettings {
            get {
                return _msOfficeSettings;
            }
        }

        /// <summary>
        /// 单位设置
        /// </summary>
        public UnitSettings UnitSettings {
            get {
                return _unitSettings;
            }
        }

        /// <summary>
        /// 纸张大小
        /// </summary>
        public PageSizes PageSizes {
            get {
                return _pageSizes;
            }
        }

        /// <summary>
        /// 显示尺寸
        /// </summary>
        public DisplaySizes DisplaySizes {
            get { return _displaySizes; }
        }
        /// <summary>
        /// 拆分图像相关设置
        /// </summary>
        public SplitShapeSettings SplitShapeSettings {
            get { return _splitShapeSettings; }
        }
        /// <summary>
        /// 网格排列相关默认设置
        /// </summary>
        public GridOverlay DefaultGridOverlay {
            get { return _defaultGridOverlay; }
        }
        /// <summary>
        /// 经常使用的文字列表
        /// </summary>
        public TextLists TextLists {
            get {
                return _textLists;
            }
        }
        /// <summary>
        /// 文本搜索
        /// </summary>
        public TextSearchSettings TextSearchSettings {
            get { return _textSearchSettings; }
        }
        /// <summary>
        /// 偏好使用的阴影参数
        /// </summary>
        public ShadowSettings PreferredShadow {
            get { 
                return _preferredShadowSettings; 
            }
        }
        /// <summary>
        /// 颜色替换目标
        /// </summary>
        public ColorReplacementSettings ColorReplacementSettings {
            get { 
                return _colorReplacementSettings; 
            }
        }

        /// <summary>
        /// Writes the capture type and the region's left, top, width and height in one locked step,
        /// so a reader that also locks SyncObject never sees a new type paired with an old region.
        /// The values are stored as given, with no range check on the region.
        /// </summary>
        public void UpdateScreenCaptureOperation(ScreenCaptureType operationType, int regionLeft, int regionTop, int regionWidth, int regionHeight) {
            lock (_objSync) {
                _screenCaptureOperation.CaptureType = operationType;
                _screenCaptureOperation.RegionLeft = regionLeft;
                _screenCaptureOperation.RegionTop = regionTop;
                _screenCaptureOperation.RegionWidth = regionWidth;
                _screenCaptureOperation.RegionHeight = regionHeight;
            }
        }
        /// <summary>
        /// 重置设置
        /// </summary>
        public void Reset() {
            // The whole reset runs under the lock, so an UpdateScreenCaptureOperation call cannot
            // interleave with it.
            lock (_objSync) {
                _layout.Reset();
                _recentFonts.Clear();
                _logSettings.Reset();
                // Resetting the drawing settings is followed by assigning a fresh default end
                // arrow, the same step the constructor takes.
                _drawingSettings.Reset();
                _drawingSettings.EndArrow = LineArrowHeadsProvider.GetInstance().CreateDefaultEndArrow();
                _printSettings.Reset();
                _gridGuideSettings.Reset();
                _screenCaptureSettings.Reset();
                _screenCaptureOperation.Reset();
                _editSettings.Reset();
                _mapSettings.Reset();
                _shapeAsPictureSettings.Reset();
                _exportImageSettings.Reset();
                _screenOperationSettings.Reset();
                _batchWatermark.Reset();
                _batchImageConversion.Reset();
                _newImageSettings.Reset();
                // Lists owned here are emptied in place rather than replaced, so references handed
                // out earlier through the getters see the change.
                _vGradientItems.Clear();
                _vCustomLineDashItems.Clear();
                _shortcutSettings.Clear();
                // Some groups are restored by re-seeding them from system defaults instead of
                // calling Reset. This covers the special character symbols here, and the units,
                // page sizes and display sizes below through their helper classes.
                _specialCharSymbols.InitWithSystemSpecialCharSymbols();
                _knowAboutDialogs.Clear();
                _importExportSettings.Reset();
                _externalAppSettings.Clear();
                _generalSettings.Reset();

                _numberStampSettings.Reset();
                StampHelper.CheckStampShape(_numberStampSettings);
                _letterStampSettings.Reset();
                StampHelper.CheckStampShape(_letterStampSettings);

                _msOfficeSettings.Reset();

                // Units are re-seeded into the same UnitSettings instance that UnitValueDisplayer
                // was given in the constructor; UnitValueDisplayer.Init is not called again here.
                UnitHelper.InitWithSystemUnits(_unitSettings);

                PageSizeHelper.InitWithSystemPageSizes(_pageSizes);

                DisplaySizeHelper.InitWithSystemDisplaySizes(_displaySizes);
                _splitShapeSettings.Reset();
                _defaultGridOverlay.Reset();
                _textLists.Reset();
                _textSearchSettings.Clear();
                // Restores the preferred shadow defaults the same way the constructor does.
                InitPreferredShadow();
                _colorReplacementSettings.Reset();
                // Written to the field directly, since the constant needs none of the setter's
                // blank check or trimming.
                _updatesServer = DefaultUpdatesServer;
            }
        }
    }
}
