using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// The main window as the tests build it (its form, its five controls and the domain
    /// controller joining them) and blank pictures to open in it.
    /// </summary>
    internal static class MainWindowHarness
    {
        internal class MainForm : Form, IMainForm
        {
            public void ShowException(Exception ex) { throw ex; }
            public void ShowErrorMessage(string msg) { throw new InvalidOperationException(msg); }
            public void ShowNotifyBalloon(string msg, ToolTipIcon iconType) { }
            public void ShowInfoBalloon(string msg) { }
            public void ApplyLayoutToMainWindow() { }
            public void OnLoadingCompleted() { }
        }

        /// <summary>
        /// Puts the main window's controls on the form and starts a domain controller on them
        /// (InitUIControls); the caller disposes it.
        /// </summary>
        internal static DomainController Start(MainForm frm, out MainImageControl img)
        {
            img = new MainImageControl();
            MainToolbarControl toolbar = new MainToolbarControl();
            MainToolboxControl toolbox = new MainToolboxControl();
            MainPropertyControl prop = new MainPropertyControl();
            MainStatusBarControl status = new MainStatusBarControl();
            frm.Controls.AddRange(new Control[] { img, toolbar, toolbox, prop, status });
            DomainController dc = new DomainController(frm, img, toolbar, toolbox, prop, status);
            try
            {
                dc.InitUIControls();
            }
            catch
            {
                dc.Dispose();
                throw;
            }
            return dc;
        }

        /// <summary>
        /// Runs the action on a thread of its own with a timer that closes each modal form (a
        /// message box) as soon as it shows; gives back how many it closed.
        /// </summary>
        internal static int RunClosingMessageBoxes(Action action)
        {
            int messages = 0;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 300 };
                close.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        messages++;
                        box.Close();
                    }
                };
                close.Start();
                action();
                close.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return messages;
        }

        /// <summary>
        /// Saves a blank PNG of the size as the file and gives the file back.
        /// </summary>
        internal static string SaveBlankPng(string file, int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            {
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        /// <summary>
        /// A blank PNG in the temp folder, named "valsaVia-{name}-{guid}.png".
        /// </summary>
        internal static string NewTempPng(string name, int width, int height)
        {
            return SaveBlankPng(Path.Combine(Path.GetTempPath(), "valsaVia-" + name + "-" + Guid.NewGuid().ToString("N") + ".png"), width, height);
        }
    }
}
