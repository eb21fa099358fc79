using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Effects > Glow...: the dialog is as large as the designed glow settings, so all of their
    /// controls (the on/off check box too) lie inside it.
    /// </summary>
    public class EffectDialogSizeTests
    {
        private class MainForm : Form, IMainForm
        {
            public void ShowException(Exception ex) { throw ex; }
            public void ShowErrorMessage(string msg) { throw new InvalidOperationException(msg); }
            public void ShowNotifyBalloon(string msg, ToolTipIcon iconType) { }
            public void ShowInfoBalloon(string msg) { }
            public void ApplyLayoutToMainWindow() { }
            public void OnLoadingCompleted() { }
        }

        [Fact]
        public void GlowDialogShowsAllControlsOfItsSettings()
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-glow-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bmp = new Bitmap(200, 150))
            {
                bmp.Save(file, ImageFormat.Png);
            }
            int outside = -1;
            using (MainForm frm = new MainForm())
            {
                MainImageControl img = new MainImageControl();
                MainToolbarControl toolbar = new MainToolbarControl();
                MainToolboxControl toolbox = new MainToolboxControl();
                MainPropertyControl prop = new MainPropertyControl();
                MainStatusBarControl status = new MainStatusBarControl();
                frm.Controls.AddRange(new Control[] { img, toolbar, toolbox, prop, status });
                using (DomainController dc = new DomainController(frm, img, toolbar, toolbox, prop, status))
                using (Timer timer = new Timer { Interval = 200 })
                {
                    dc.InitUIControls();
                    Assert.True(dc.LoadImage(file));
                    dc.EditController.CreateTextShape("Glow", 20, 20);
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open.Text != "Glow")
                                continue;
                            timer.Stop();
                            Control settings = open.Controls[0] is Panel ? open.Controls[1] : open.Controls[0];
                            outside = 0;
                            foreach (Control c in settings.Controls)
                            {
                                if (c.Visible && !settings.ClientRectangle.Contains(c.Bounds))
                                    outside++;
                            }
                            open.DialogResult = DialogResult.Cancel;
                            break;
                        }
                    };
                    timer.Start();
                    dc.EffectsSetGlow();
                }
            }
            File.Delete(file);
            Assert.Equal(0, outside);
        }
    }
}
