/*
 * Gives the editor one process-wide object that holds its shared state and the service references
 * its parts reach each other through. GetInstance creates it on first call under a static lock.
 * The recent-color queue is the only state guarded by an instance lock. Every read or change of it
 * goes through that lock. The other service and settings references are plain fields with no
 * locking. Apart from the message center, which the constructor creates, they stay null until
 * startup code assigns them. The object also supplies fixed font-size presets and bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// 编辑器所使用重要数据,非普通数据
    /// </summary>
    public class SystemEnv
    {
        /// <summary>
        /// 保存常用颜色时,最大队列限制.
        /// </summary>
        private const int MaxNumRecentColor = 10;
        /// <summary>
        /// Created with capacity MaxNumRecentColor. It is only touched inside lock(_objLock), so
        /// callers on different threads can add, replace or clear colors.
        /// </summary>
        private ColorQueue _crQueue;
        /// <summary>
        /// Instance lock used only for _crQueue. It is separate from the static s_syncObject that
        /// guards creating the instance.
        /// </summary>
        private readonly object _objLock;

        private Icon _iconApp;
        private string _appName;
        /// <summary>
        /// 生成程序实例
        /// </summary>
        private SystemEnv()
        {
            _appName = "valsaVia";
            _crQueue = new ColorQueue(MaxNumRecentColor);
            _objLock = new object();
            _messageCenter = new MessageCenter();
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <returns></returns>
        public static SystemEnv GetInstance()
        {
            // The null check runs inside the lock, so two threads making the first call at the
            // same time still produce a single instance.
            lock (s_syncObject)
            {
                if (_instance == null)
                {
                    _instance = new SystemEnv();
                }
            }
            return _instance;
        }

        public List<Color> RecentColors
        {
            get
            {
                List<Color> listRet;
                lock (_objLock)
                {
                    // Only the read of Colors happens under the lock. Anything the caller does
                    // with the returned list happens after the lock is released.
                    listRet = _crQueue.Colors;
                }
                return listRet;
            }
        }
        public Icon ApplicationIcon
        {
            get
            {
                return _iconApp;
            }
            set { _iconApp = value; }
        }
        public String ApplicationName
        {
            get { return _appName; }
        }

        /// <summary>
        /// Preset sizes offered to the user, in ascending order, 27 entries from 9 to 300. All of
        /// them lie within MinFontSize and MaxFontSize.
        /// </summary>
        private float[] _fontSizeList = new float[] { 9f, 10f, 11f, 12f, 14f, 16f, 18f, 20f, 24f, 28f, 32f, 36f, 40f, 44f, 48f, 54f, 60f, 66f, 72f, 80f, 88f, 96f, 120f, 150f, 200f, 250f, 300f };

        public float[] GetFontSizeList()
        {
            // Returns a new copy on each call, so a caller that edits the array cannot change the
            // presets that later callers see.
            float[] ret = new float[_fontSizeList.Length];
            _fontSizeList.CopyTo(ret, 0);
            return ret;
        }


        public float MinFontSize
        {
            get
            {
                // Fixed lower bound for font sizes, independent of the preset list.
                return 1f;
            }
        }
        public float MaxFontSize
        {
            get
            {
                // Fixed upper bound for font sizes. It is well above the largest preset (300),
                // which leaves room for sizes typed by hand.
                return 2000f;
            }
        }
        private IHistoryFontManager _recentFonts;
        /// <summary>
        /// This and the service properties below it are plain get/set pairs with no locking or null
        /// checks. They return null until some other code assigns them.
        /// </summary>
        public IHistoryFontManager RecentFonts
        {
            get { return _recentFonts; }
            set { _recentFonts = value; }
        }

        private IMessageCenter _messageCenter;
        public IMessageCenter MessageCenter
        {
            // Read-only; the instance is fixed at construction and cannot be replaced.
            get { return _messageCenter; }
        }
        private IConfigure _configureController;
        public IConfigure Configure
        {
            get { return _configureController; }
            set { _configureController = value; }
        }
        private ColorPalettes _colorPalettes;
        /// <summary>
        /// 共三部分组成,系统颜色调色板(System_Palette);自定义颜色调色板(Custom_Palette);Web安全调色板(WebSafe)
        /// </summary>
        public ColorPalettes SystemColorPalettes
        {
            get { return _colorPalettes; }
            set { _colorPalettes = value; }
        }

        private IPicDocument _currentPicDoc = null;
        /// <summary>
        /// Property CurrentPicDoc
        /// 当前活动文档.
        /// </summary>
        public IPicDocument CurrentPicDoc
        {
            get
            {
                return _currentPicDoc;
            }
            set
            {
                _currentPicDoc = value;
            }
        }

        private IPicBox _picBox;
        /// <summary>
        /// 对应含有图片显示控件的类
        /// </summary>
        public IPicBox PicBox
        {
            get { return _picBox; }
            set { _picBox = value; }
        }

        private TextLists _textLists;
        /// <summary>
        /// 字符集合:当前图像可用的字符(英文字符,汉字)集合的类
        /// </summary>
        public TextLists TextLists
        {
            get { return _textLists; }
            set { _textLists = value; }
        }

        private IMainForm _mainForm;
        public IMainForm MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }
        private IFileService _fileService = null;

        public IFileService FileService
        {
            get { return _fileService; }
            set { _fileService = value; }
        }
        private IDialogFactory _dialogFactory = null;
        public IDialogFactory DialogFactory
        {
            get { return _dialogFactory; }
            set { _dialogFactory = value; }
        }


        private IImageProjectManager _projectManager;
        /// <summary>
        /// Property Project
        /// 当前项目，只能有一个项目
        /// </summary>
        public IImageProjectManager ImageProjectManager
        {
            get
            {
                return _projectManager;
            }
            set
            {
                _projectManager = value;
            }
        }

        private IImageExporter _imageExporter;
        /// <summary>
        /// Property ImageExporter
        /// </summary>
        public IImageExporter ImageExporter
        {
            get
            {
                return _imageExporter;
            }
            set
            {
                _imageExporter = value;
            }
        }

        private IConfigureSettingsService _configureSettingsService = null;
        /// <summary>
        /// Property ConfigureSettingsService
        /// </summary>
        public IConfigureSettingsService ConfigureSettingsService
        {
            get
            {
                return _configureSettingsService;
            }
            set
            {
                _configureSettingsService = value;
            }
        }
        EditSettings _editSettings;
        public EditSettings EditSettings
        {
            get { return _editSettings; }
            set { _editSettings = value; }
        }

        GeneralSettings _generalSettings;
        public GeneralSettings GeneralSettings
        {
            get { return _generalSettings; }
            set { _generalSettings = value; }
        }
        IGradientCollections _gradientCollections;
        public IGradientCollections Gradients
        {
            get { return _gradientCollections; }
            set { _gradientCollections = value; }
        }

        public void AddColor(Color cr)
        {
            lock (_objLock)
            {
                _crQueue.AddColor(cr);
            }
        }
        public void AddColors(List<Color> colors)
        {
            // A null list is ignored rather than treated as an error.
            if (colors == null)
            {
                return;
            }
            // All colors are added in list order under one lock, so additions from another thread
            // cannot interleave with them.
            lock (_objLock)
            {
                foreach (Color cr in colors)
                {
                    _crQueue.AddColor(cr);
                }
            }

        }

        /// <summary>
        /// Takes SimpleColor items, unlike AddColor and AddColors, which take Color. A null list
        /// leaves the current colors unchanged.
        /// </summary>
        public void SetRecentColors(List<SimpleColor> colors)
        {
            if (colors == null)
            {
                return;
            }
            lock (_objLock)
            {
                _crQueue.SetColors(colors);
            }
        }


        public void ClearRecentColors()
        {
            lock (_objLock)
            {
                _crQueue.Clear();
            }
        }

        #region Toast Message
        public void ShowInfoBalloon(string message)
        {
            // The null-conditional call drops the message without error if MainForm has not been
            // assigned yet.
            _mainForm?.ShowInfoBalloon(message);
        }
        #endregion

        /// <summary>
        /// Static lock used only by GetInstance to serialize first-time creation.
        /// </summary>
        private static object s_syncObject = new object();
        /// <summary>
        /// Holds the single lazily created instance. It stays null until the first GetInstance
        /// call.
        /// </summary>
        private static SystemEnv _instance;
    }
}
