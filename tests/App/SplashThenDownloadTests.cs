using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using valsaVia.App;
using valsaVia.App.Properties;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.App
{
    /// <summary>
    /// After the splash screen of a normal start has run on its own thread, an asynchronous download
    /// (as Check for Updates makes) still reports its completion on the UI thread.
    /// </summary>
    public class SplashThenDownloadTests
    {
        private class RecordingHost : IProgressTaskHost
        {
            public Action Completed;
            public void OnProgressCompleted() { Completed(); }
            public void OnProgressCanceled() { Completed(); }
            public void OnUpdateProgress(int percentage, string status) { }
        }

        [Fact]
        public void DownloadCompletesOnTheUIThreadAfterTheSplash()
        {
            string source = Path.GetTempFileName();
            string target = Path.GetTempFileName();
            File.WriteAllText(source, "<Version>9.9.9</Version>");

            // A domain of its own: the first WinForms synchronization context of a process is the one that
            // counts under Mono, and other tests of this process have made theirs already.
            AppDomain domain = AppDomain.CreateDomain("splash then download", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("source", source);
            domain.SetData("target", target);
            Thread ui = new Thread(() => domain.DoCallBack(StartWithSplashThenDownload));
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000));

            Assert.Equal("completed on the UI thread", domain.GetData("result"));
            Assert.Equal("<Version>9.9.9</Version>", File.ReadAllText(target));
            File.Delete(source);
            File.Delete(target);
        }

        private static void StartWithSplashThenDownload()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            SplashScreenController.ShowSplashScreen(Resources.App, Resources.Splash, Resources.Program_ProductInfo, new Point(54, 20), Resources.Program_Copyright, new Point(120, 226));
            SplashScreenController.CloseSplashScreen();

            int uiThread = Thread.CurrentThread.ManagedThreadId;
            domain.SetData("result", "no completion");
            using (Form form = new Form())
            using (UrlFileDownloader downloader = new UrlFileDownloader(new Uri((string)domain.GetData("source")), (string)domain.GetData("target")))
            using (System.Windows.Forms.Timer timeout = new System.Windows.Forms.Timer())
            {
                RecordingHost host = new RecordingHost();
                host.Completed = () =>
                    {
                        domain.SetData("result", Thread.CurrentThread.ManagedThreadId == uiThread ? "completed on the UI thread" : "completed on another thread");
                        form.Close();
                    };
                downloader.Host = host;
                form.Shown += (sender, e) => downloader.Start();
                timeout.Interval = 15000;
                timeout.Tick += (sender, e) => form.Close();
                timeout.Start();
                Application.Run(form);
            }
        }
    }
}
