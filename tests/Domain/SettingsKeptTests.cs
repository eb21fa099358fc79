using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Settings that must be kept: the external program read back from the settings file, the
    /// paper sizes after OK on the options, and the length units on a first start.
    /// </summary>
    public class SettingsKeptTests
    {
        [Fact]
        public void ExternalProgramIsReadBackFromTheSettingsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-settings-" + Guid.NewGuid().ToString("N") + ".xml");
            AppSettings saved = new AppSettings();
            saved.ExternalAppSettings.SetFirstItemValue(new ExternalApp("Viewer", "/usr/bin/viewer", "\"<%F>\""));
            AppSettingsPersister.SaveSettingsToFile(file, saved);

            AppSettings read = new AppSettings();
            AppSettingsPersister.ReadSettingsFromFile(file, read);
            File.Delete(file);

            Assert.NotNull(read.ExternalAppSettings.FirstExternalApp);
            Assert.Equal("Viewer", read.ExternalAppSettings.FirstExternalApp.Name);
            Assert.Equal("/usr/bin/viewer", read.ExternalAppSettings.FirstExternalApp.File);
        }

        /// <summary>
        /// Number Stamps > Custom, a triangle chosen, then a restart: the stamp's shape is read
        /// back as a triangle (the class name written as its Type collided with the shape's own).
        /// </summary>
        [Fact]
        public void CustomStampShapeIsReadBackFromTheSettingsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-settings-" + Guid.NewGuid().ToString("N") + ".xml");
            AppSettings saved = new AppSettings();
            saved.NumberStampSettings.ShapeType = StampShapeType.Custom;
            saved.NumberStampSettings.Shape = new valsaVia.Render.ShapeTriangle();
            AppSettingsPersister.SaveSettingsToFile(file, saved);

            AppSettings read = new AppSettings();
            AppSettingsPersister.ReadSettingsFromFile(file, read);
            File.Delete(file);

            Assert.Equal(StampShapeType.Custom, read.NumberStampSettings.ShapeType);
            Assert.IsType<valsaVia.Render.ShapeTriangle>(read.NumberStampSettings.Shape);
        }

        [Fact]
        public void OkOnTheOptionsKeepsThePaperSizes()
        {
            AppEnvironment env = AppEnvironment.GetInstance();
            AppSettings settings = env.AppSettings;
            PageSizeHelper.InitWithSystemPageSizes(settings.PageSizes);
            int count = settings.PageSizes.Count;
            NewImageFileNameCreator.Init(settings.NewImageSettings, settings.ScreenCaptureSettings);
            bool confirmed = false;
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    // OK is pressed on the first page as soon as the dialog shows.
                    System.Windows.Forms.Timer ok = new System.Windows.Forms.Timer { Interval = 300 };
                    ok.Tick += (s, e) =>
                    {
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            ((Button)dialog.AcceptButton).PerformClick();
                        }
                    };
                    ok.Start();
                    confirmed = new OptionsController(env, null, null, null).Config(null);
                    ok.Dispose();
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Null(error);
            Assert.True(confirmed);
            Assert.True(count > 0);
            Assert.Equal(count, settings.PageSizes.Count);
        }

        [Fact]
        public void LengthUnitsAreThereOnAFirstStart()
        {
            // No settings file is read on a first start: only the system defaults are applied.
            AppEnvironment env = AppEnvironment.GetInstance();
            env.ApplySystemDefaultSettings();

            UnitSettings editorUnits = env.GetSettingsForEditor().UnitSettings;
            Assert.True(editorUnits.LengthUnits.CurrentUnits.Count > 0);
            Assert.NotNull(editorUnits.LengthUnits.SearchUnitByID(editorUnits.LengthUnits.DefaultUnit));
        }
    }
}
