/*
 * Holds one shared set of startup options parsed from the program's arguments: whether to show the
 * splash screen, whether only help is wanted, and a CommandItemManager queue of open and zoom
 * commands. ParseCommandLine resets these and refills them from a fresh argument array, so they
 * reflect only the last parse. BuildCmdForOpenFile and BuildCmdForZoom produce argument text with
 * the same Open and ZoomTo keys that ParseCommandLine reads back.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls;

namespace valsaVia.Domain
{
	public class CmdLineHelper
    {
		private static CmdLineHelper _instance = null;
        const string HelpInfo = @"valsaVia.exe -Open filename -SplashScreen On/Off";

		/// <summary>
        /// 获取单子实例
		/// </summary>
		/// <returns></returns>
		public static CmdLineHelper GetInstance()
		{
			// The instance is created at most once, under the lock, so concurrent first callers
			// receive the same object.
			lock (typeof(CmdLineHelper))
			{
				if (_instance == null)
				{
					_instance = new CmdLineHelper();
				}
			}
			return _instance;
		}

        private CmdLineHelper()
        {
            _showHelpOnly = false;
            _showSplashScreen = true;
            // The manager is created once and kept for the instance's lifetime. ParseCommandLine
            // clears it rather than replacing it, so callers holding this reference see the new
            // commands.
            _cmdManager = new CommandItemManager();
        }

        private bool _showSplashScreen;

        public bool ShowSplashScreen
        {
            get { return _showSplashScreen; }
            set { _showSplashScreen = value; }
        }

        private bool _showHelpOnly;

        public bool ShowHelpOnly
        {
            get { return _showHelpOnly; }
            set { _showHelpOnly = value; }
        }
        public string HelpText { get { return  HelpInfo;} }

        CommandItemManager _cmdManager = null;
        public CommandItemManager CommandItemManager
        {
            get { return _cmdManager; }
        }
        
        /// <summary>
        /// 解析命令行字符串数组
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public void ParseCommandLine(string[] args)
        {
            InitValues();
            _cmdManager.Clear();
            // A null array leaves the defaults from InitValues and an empty command list.
            if (args == null)
            {
                return;
            }
            StringDictionary vResult = UtilCommandLineParser.SplitArgString(args);
            if (vResult.ContainsKey("Help"))
            {
                _showHelpOnly = true;
            }
            // An Open value of "true", in any case, is not queued as a file name.
            if (vResult.ContainsKey("Open") && !vResult["Open"].Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                string strFile = vResult["Open"];
                _cmdManager.AddCommandItem(AppCommand.AppOpen, strFile);
            }
            if (vResult.ContainsKey("ZoomTo"))
            {
                string zoomData = vResult["ZoomTo"];
                _cmdManager.AddCommandItem(AppCommand.ZoomTo, zoomData);
            }

            // StringDictionary returns null for a missing key, so the splash setting changes only
            // when the key is given. Any value other than On, such as Off, turns the splash screen
            // off.
            if (vResult["SplashScreen"] != null)
            {
                _showSplashScreen = vResult["SplashScreen"].Equals("On", StringComparison.InvariantCultureIgnoreCase);
            }
            // When the parsed result has no entries but arguments were given, the first argument
            // is queued as a file to open.
            if (vResult.Count <= 0 && args != null && args.Length > 0)
            {
                string strFile = args[0];
                _cmdManager.AddCommandItem(AppCommand.AppOpen, strFile);
            }
        }
        /// <summary>
        /// 获取打开文件的命令
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public string BuildCmdForOpenFile(string strFile)
        {
            string strResult = "";
            // Null or empty names give an empty string. Otherwise "a.map" yields -Open "a.map",
            // with the name quoted so it stays one argument.
            if (string.IsNullOrEmpty(strFile))
            {
                return "";
            }
           
            strResult = string.Format("-{0} \"{1}\"", "Open", strFile);
            return strResult;
        }
        /// <summary>
        /// 获取放大显示的命令
        /// </summary>
        /// <param name="rExtent"></param>
        /// <returns></returns>
        public string BuildCmdForZoom(RectangleF rExtent)
        {
            string strResult = "";
            // A rectangle with zero or negative width or height yields an empty string instead of
            // a ZoomTo argument.
            if (rExtent.Width <= 0 || rExtent.Height <= 0)
            {
                return "";
            }

            string strExtent = CommonDataPersister.SaveRectangleToString(rExtent);
            strResult = string.Format("-{0} \"{1}\"", "ZoomTo", strExtent);
            
            return strResult;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitValues()
        {
            _showSplashScreen = true;
            _showHelpOnly = false;
        }
    }
}
