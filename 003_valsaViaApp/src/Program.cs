/*
 * Entry point of the WinForms application. It parses the command line, applies the saved brief
 * info and may show a splash screen. It then runs the start-up process and the main form. After
 * the form closes, it restarts the application when the form has flagged a restart through the
 * shared AppRestarter. Any exception along this path is reported with a localized initialization
 * error.
 */
using System;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.App.Properties;
using valsaVia.Domain;
using System.Drawing;


namespace valsaVia.App
{
    static class Program
    {
        #region 主程序
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region 程序启动(初始化主体界面)

            Application.EnableVisualStyles();
            // This has to run before any window is created, since WinForms rejects the call
            // afterwards.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.DoEvents();                     //如果执行了ShowSplash，会出异常的。可能是时机的问题，在Xp下我试了AfterEnableVisual也是不行的。win7下执行了SetCompatibleTextRenderingDefault可以阻止该异常，但隐患尚存。
            AppRestarter appRestarter = new AppRestarter();

            try
            {
                //解析命令行
                CmdLineParametersObject cmdLineParamsObject = CmdLineParametersObject.GetInstance();
                // Parsing comes first because the splash decision below reads the parsed flags.
                cmdLineParamsObject.UpdateParametersWithArguments(args);

                //加载并应用"便于打开的信息 - AppBriefInfoObject"
                //这段代码应当放在最开始处，最好能早于CultureManager加载并应用语言文件。
                AppBriefInfoManager.LoadAndApplyData();

                //显示Splash
                if (cmdLineParamsObject.ShouldShowSplashScreen)
                {
                    ShowSplashScreen();
                }

                StartUp();

                using (FormMain form = new FormMain())
                {
                    // The form receives the restarter so that it can request a restart, which is
                    // checked once Application.Run returns.
                    form.Init(appRestarter);
                    Application.Run(form);
                }

                if (appRestarter.NeedRestart)
                {
                    appRestarter.RestartApp();
                }
            }
            catch (Exception exp)
            {
                // Failures in parsing, start-up or the form's lifetime all end here as a single
                // error report instead of an unhandled crash.
                LogHelper.ShowError(Resources.Program_ErrInit, exp);
            }

            #endregion

        #endregion
        }


        private static void ShowSplashScreen()
        {
            Bitmap bitmap = Resources.Splash;
            string strText = Resources.Program_ProductInfo;
            string copyright = Resources.Program_Copyright;
            SplashScreenController.ShowSplashScreen(Resources.App, bitmap, strText, new Point(54, 20), copyright, new Point(120, 226));
        }

        private static void StartUp()
        {
            StartProcess startProcess = new StartProcess();
            startProcess.StartUp();
        }
    }
}
