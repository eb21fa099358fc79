using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.App
{
    /// <summary>
    /// The options given on the command line, one switch per CommandLineParameterType, e.g.
    /// valsaVia.exe -Open photo.png -ZoomTo "0,0,200,100" -WindowSize 800,600 -WindowPosition 10,20
    /// -MaximizeWindow No -SplashScreen Off -DataFile photo_data.xml -Help.
    /// A lone argument with no switch is the file to open.
    /// </summary>
    public class CmdLineParametersObject
    {
        private static CmdLineParametersObject _instance;

        private StringDictionary _vParams = new StringDictionary();
        private string[] _vArgs = new string[0];
        private string _openFileName = string.Empty;

        public static CmdLineParametersObject GetInstance()
        {
            lock (typeof(CmdLineParametersObject))
            {
                if (_instance == null)
                {
                    _instance = new CmdLineParametersObject();
                }
            }

            return _instance;
        }

        private CmdLineParametersObject()
        {
        }

        /// <summary>
        /// Replaces the options of an earlier call; -Help shows the list of switches.
        /// </summary>
        public void UpdateParametersWithArguments(string[] args)
        {
            _vParams = new StringDictionary();
            _vArgs = new string[0];
            _openFileName = string.Empty;
            if (args == null || args.Length <= 0)
            {
                return;
            }

            _vArgs = args;
            _vParams = UtilCommandLineParser.SplitArgString(args);
            if (HasCommand(CommandLineParameterType.Open))
            {
                _openFileName = GetValue(CommandLineParameterType.Open);
            }
            else if (!IsSwitch(args[0]))
            {
                // A file dropped onto the program arrives as the first argument, with no switch.
                _openFileName = args[0];
            }

            if (HasCommand(CommandLineParameterType.Help))
            {
                UtilMsgBox.ShowInfoMsg(HelpText);
            }
        }

        public string HelpText
        {
            get
            {
                StringBuilder buf = new StringBuilder();
                buf.AppendLine(Constants.AppName + " [file] [switches]");
                buf.AppendLine("-Open <file>: opens the image or project file");
                buf.AppendLine("-DataFile <file>: loads the shapes of the opened image from this file");
                buf.AppendLine("-ZoomTo \"<x>,<y>,<width>,<height>\": zooms the opened image to this extent");
                buf.AppendLine("-WindowSize <width>,<height>: size of the main window");
                buf.AppendLine("-WindowPosition <x>,<y>: position of the main window");
                buf.AppendLine("-MaximizeWindow [Yes|No]: maximizes the main window");
                buf.AppendLine("-SplashScreen On|Off: shows or hides the splash screen");
                buf.AppendLine("-Help: shows this list");
                return buf.ToString();
            }
        }

        public bool HasHelpCommand
        {
            get { return HasCommand(CommandLineParameterType.Help); }
        }

        /// <summary>
        /// The splash screen shows unless -SplashScreen says otherwise.
        /// </summary>
        public bool ShouldShowSplashScreen
        {
            get
            {
                if (!HasCommand(CommandLineParameterType.SplashScreen))
                {
                    return true;
                }
                return IsYes(GetValue(CommandLineParameterType.SplashScreen));
            }
        }

        public bool HasOpenFileCommand
        {
            get { return !string.IsNullOrEmpty(_openFileName) && !IsYes(_openFileName); }
        }

        public string OpenFileName
        {
            get { return _openFileName; }
        }

        public bool HasDataFileCommand
        {
            get { return HasValue(CommandLineParameterType.DataFile); }
        }

        public string DataFileName
        {
            get { return HasDataFileCommand ? GetValue(CommandLineParameterType.DataFile) : string.Empty; }
        }

        public bool HasZoomToCommand
        {
            get
            {
                RectangleF r;
                return HasValue(CommandLineParameterType.ZoomTo) &&
                       CommonDataPersister.ReadRectangleFromString(GetValue(CommandLineParameterType.ZoomTo), out r) &&
                       r.Width > 0 && r.Height > 0;
            }
        }

        public RectangleF ZoomToExtent
        {
            get
            {
                RectangleF r = RectangleF.Empty;
                if (HasValue(CommandLineParameterType.ZoomTo))
                {
                    CommonDataPersister.ReadRectangleFromString(GetValue(CommandLineParameterType.ZoomTo), out r);
                }
                return r;
            }
        }

        public bool HasMaximizeWindowCommand
        {
            get { return HasCommand(CommandLineParameterType.MaximizeWindow); }
        }

        /// <summary>
        /// A bare -MaximizeWindow maximizes; "No", "Off" or "false" after it do not.
        /// </summary>
        public bool ShouldMaximizeWindow
        {
            get { return HasMaximizeWindowCommand && IsYes(GetValue(CommandLineParameterType.MaximizeWindow)); }
        }

        public bool HasWindowSizeCommand
        {
            get
            {
                List<double> nums = GetNumbers(CommandLineParameterType.WindowSize);
                return nums.Count == 2 && nums[0] > 0 && nums[1] > 0;
            }
        }

        public Size WindowSize
        {
            get
            {
                List<double> nums = GetNumbers(CommandLineParameterType.WindowSize);
                return nums.Count == 2 ? new Size((int)nums[0], (int)nums[1]) : Size.Empty;
            }
        }

        public bool HasWindowPositionCommand
        {
            get { return GetNumbers(CommandLineParameterType.WindowPosition).Count == 2; }
        }

        public Point WindowPosition
        {
            get
            {
                List<double> nums = GetNumbers(CommandLineParameterType.WindowPosition);
                return nums.Count == 2 ? new Point((int)nums[0], (int)nums[1]) : Point.Empty;
            }
        }

        #region private methods
        private bool HasCommand(CommandLineParameterType type)
        {
            return _vParams.ContainsKey(type.ToString());
        }

        /// <summary>
        /// A switch given without a value is stored as "true" by the parser, which is no value here.
        /// </summary>
        private bool HasValue(CommandLineParameterType type)
        {
            return HasCommand(type) && !string.IsNullOrEmpty(GetValue(type)) && !IsYes(GetValue(type));
        }

        /// <summary>
        /// The argument after a switch is its value even when the parser took it for a switch of its own,
        /// as it does with a path that starts with "/" (e.g. -Open /home/me/photo.png).
        /// </summary>
        private string GetValue(CommandLineParameterType type)
        {
            for (int i = 0; i + 1 < _vArgs.Length; i++)
            {
                if (IsSwitch(_vArgs[i], type) && !IsSwitch(_vArgs[i + 1]))
                {
                    return _vArgs[i + 1];
                }
            }
            return _vParams[type.ToString()];
        }

        /// <summary>
        /// "-Open", "--Open" or "/Open" (any letter case) for the type; any type when none is given. A path
        /// that starts with "/" is no switch.
        /// </summary>
        private static bool IsSwitch(string arg, CommandLineParameterType? type = null)
        {
            string name = arg.TrimStart('-', '/');
            if (name.Length == arg.Length)
            {
                return false;
            }
            if (arg.StartsWith("-"))
            {
                return type == null || name.Equals(type.ToString(), StringComparison.InvariantCultureIgnoreCase);
            }
            foreach (CommandLineParameterType t in Enum.GetValues(typeof(CommandLineParameterType)))
            {
                if ((type == null || t == type) && t != CommandLineParameterType.Unknown &&
                    name.Equals(t.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private List<double> GetNumbers(CommandLineParameterType type)
        {
            if (!HasValue(type))
            {
                return new List<double>();
            }
            return CommonDataPersister.ReadDoublesFromString(GetValue(type));
        }

        private static bool IsYes(string value)
        {
            return value != null &&
                   (value.Equals("true", StringComparison.InvariantCultureIgnoreCase) ||
                    value.Equals("yes", StringComparison.InvariantCultureIgnoreCase) ||
                    value.Equals("on", StringComparison.InvariantCultureIgnoreCase));
        }
        #endregion
    }
}
