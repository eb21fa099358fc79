/*
 * Opens a 200×150 PNG in the main window, adds a text shape, and opens the glow dialog. A 200 ms
 * timer keeps ticking on the UI thread while the modal dialog pumps messages. When it finds the
 * open form titled Glow, it counts the visible controls of the settings panel whose bounds leave
 * that panel's client area. It then cancels the dialog so the call returns.
 */
using System.IO;
using System.Windows.Forms;

using valsaVia.Domain;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Effects > Glow...: the dialog is as large as the designed glow settings, so all of their
    /// controls (the on/off check box too) lie inside it.
    /// </summary>
    public class EffectDialogSizeTests
    {
        [Fact]
        public void GlowDialogShowsAllControlsOfItsSettings()
        {
            string file = MainWindowHarness.NewTempPng("glow", 200, 150);
            // -1 stays if the timer never found the dialog, so the final check fails in that case
            // too.
            int outside = -1;
            using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
            using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
            using (Timer timer = new Timer { Interval = 200 })
            {
                Assert.True(dc.LoadImage(file));
                dc.EditController.CreateTextShape("Glow", 20, 20);
                timer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open.Text != "Glow")
                            continue;
                        timer.Stop();
                        // The settings control is the first child unless that is a Panel, in which
                        // case it is the second.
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
            File.Delete(file);
            Assert.Equal(0, outside);
        }
    }
}
