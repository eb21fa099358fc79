/*
 * Checks the program's start-up path and its restart command line. The first test runs on an STA
 * thread through RunOnUIThread. It feeds arguments to CmdLineParametersObject, loads the settings
 * and runs StartProcess.StartUp, then swaps in a RecordingLogger. Only then does it create,
 * initialise and show FormMain, checking the controls, menu, opened image, title, size and
 * position. The logger's errors are checked once that thread has ended. The second test builds a
 * command line with CmdLineBuilder, splits it as a shell would and parses it back through
 * CmdLineParametersObject.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using valsaVia.App;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Tests.Domain;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.App
{
    /// <summary>
    /// The program's start as Program.Main runs it: command line, settings, start-up steps, then FormMain
    /// created, initialised and shown.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Runs the action on an STA thread, as Main's [STAThread] does, and rethrows what it threw.
        /// </summary>
        private static void RunOnUIThread(Action action)
        {
            // Holds what the worker thread threw; Join below ensures the write is done before it
            // is read here.
            Exception error = null;
            Thread thread = new Thread(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                });
            // SetApartmentState must come before Start, since it throws once the thread is
            // running.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                // The original exception is kept as InnerException with its own stack trace, so
                // the test report shows the real cause.
                throw new Exception("on the UI thread", error);
            }
        }

        private static string CreateImageFile(int width, int height)
        {
            // Eight hex digits of a new GUID make each call's name unique, e.g. "photo
            // 3f2a9c1e.png" in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "photo " + Guid.NewGuid().ToString("N").Substring(0, 8) + ".png");
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.SteelBlue);
                }
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void MainWindowShowsItsControlsAndOpensTheFileFromTheCommandLine()
        {
            // A full path, which on Linux starts with "/" like a switch.
            string file = CreateImageFile(120, 80);
            RecordingLogger logger = new RecordingLogger();

            RunOnUIThread(() =>
                {
                    CmdLineParametersObject cmdLine = CmdLineParametersObject.GetInstance();
                    cmdLine.UpdateParametersWithArguments(new string[] {
                        "-Open", file, "-SplashScreen", "Off", "-WindowSize", "900,640", "-WindowPosition", "30,40" });
                    Assert.False(cmdLine.ShouldShowSplashScreen);

                    AppBriefInfoManager.LoadAndApplyData();
                    new StartProcess().StartUp();
                    // StartUp installs the program's logger, which shows a dialog; errors are recorded instead.
                    LogHelper.Init(logger);

                    using (FormMain form = new FormMain())
                    {
                        form.Init(new AppRestarter());
                        form.Show();
                        // Processes the messages queued by Show, such as layout and paint, so the
                        // visibility and sizes checked below are the settled ones.
                        Application.DoEvents();

                        foreach (string name in new string[] { "_menuStripMain", "_mainToolbarControl", "_mainToolboxControl",
                                                               "_mainImageControl", "_mainPropertyControl", "_mainStatusbarControl" })
                        {
                            // With true, Find also searches nested containers, and exactly one
                            // match is required for each name.
                            Control[] found = form.Controls.Find(name, true);
                            Assert.True(found.Length == 1 && found[0].Visible, name + " is shown");
                            Assert.True(found[0].Width > 0 && found[0].Height > 0, name + " has a size");
                        }

                        MenuStrip menu = (MenuStrip)form.Controls.Find("_menuStripMain", true)[0];
                        Assert.Equal(8, menu.Items.Count);
                        foreach (ToolStripItem item in menu.Items)
                        {
                            Assert.False(string.IsNullOrEmpty(item.Text), item.Name + " has a text");
                        }

                        // The controller is a private field, so it is read by reflection; if the
                        // field is renamed, GetField returns null and the test fails with a
                        // NullReferenceException.
                        IDomainController domain = (IDomainController)typeof(FormMain)
                            .GetField("_domainController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        Assert.True(domain.HasImageOpened);
                        // GetFullPath normalises the stored path, so a relative or differently
                        // written form still matches the full temp path.
                        Assert.Equal(file, Path.GetFullPath(domain.CurrentImageFile));
                        // For photo 3f2a9c1e.png the expected title is "photo 3f2a9c1e.png - "
                        // followed by Constants.AppName.
                        Assert.Equal(Path.GetFileName(file) + " - " + Constants.AppName, form.Text);

                        // These values come from the -WindowSize 900,640 and -WindowPosition 30,40
                        // arguments above.
                        Assert.Equal(new Size(900, 640), form.Size);
                        Assert.Equal(new Point(30, 40), form.Location);

                        form.Close();
                        Assert.False(form.Visible);
                    }
                });

            // Checked only after the UI thread has joined, so every error logged during the run is
            // already in the list; the errors are joined into the failure message.
            Assert.True(logger.Errors.Count == 0, string.Join(Environment.NewLine, logger.Errors));
            File.Delete(file);
        }

        [Fact]
        public void RestartCommandLineReopensTheImageAtItsExtent()
        {
            CmdLineParameters parameters = new CmdLineParameters();
            parameters.OpenFile = @"My Pictures\photo 1.png";
            // The fractional width checks that a non-integer value survives the trip through text
            // and back.
            parameters.ZoomTo = new RectangleF(10, 20, 300.5f, 150);

            string commandLine = CmdLineBuilder.BuildCommandLine(parameters);

            // The new process gets the line split into arguments as a shell does, quotes removed.
            List<string> args = new List<string>();
            // Splitting at double quotes gives alternate unquoted and quoted pieces: if the line
            // were -Open "My Pictures\photo 1.png", the pieces would be "-Open ", the path, and an
            // empty tail, which RemoveAll drops after trimming.
            foreach (string part in commandLine.Split('"'))
            {
                args.Add(part.Trim());
            }
            args.RemoveAll(string.IsNullOrEmpty);

            CmdLineParametersObject cmdLine = CmdLineParametersObject.GetInstance();
            cmdLine.UpdateParametersWithArguments(args.ToArray());
            Assert.True(cmdLine.HasOpenFileCommand);
            Assert.Equal(@"My Pictures\photo 1.png", cmdLine.OpenFileName);
            Assert.True(cmdLine.HasZoomToCommand);
            Assert.Equal(new RectangleF(10, 20, 300.5f, 150), cmdLine.ZoomToExtent);
            Assert.False(cmdLine.HasWindowSizeCommand);
            Assert.True(cmdLine.ShouldShowSplashScreen);
        }
    }
}
