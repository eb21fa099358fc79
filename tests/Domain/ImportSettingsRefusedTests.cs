using System;
using System.IO;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Tools > Settings > Import Settings of a file that is no settings file: another XML file, or no XML at all.
    /// </summary>
    public class ImportSettingsRefusedTests
    {
        /// <summary>
        /// The program's file service, whose open dialog for settings files answers with the given file.
        /// </summary>
        private class SettingsFileChooser : SysService, IFileService
        {
            public string File;
            public new string ChooseOpenAppSettingsFile() { return File; }
        }

        [Theory]
        [InlineData("<Shapes><Item Name=\"Box\" /></Shapes>")]
        [InlineData("Name=Box")]
        public void OtherFileIsRefusedWithAMessage(string content)
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-other-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, content);
            AppEnvironment env = AppEnvironment.GetInstance();
            string lastFile = env.AppSettings.ImportExportSettings.LastFile;
            bool imported = true;
            int messages = MainWindowHarness.RunClosingMessageBoxes(() =>
            {
                imported = new ImportExportSettingsController(null, env, new SettingsFileChooser { File = file },
                    new CommandShortcutController(env.AppSettings.ShortcutSettings)).ImportSettings();
            });
            File.Delete(file);

            Assert.False(imported);
            Assert.Equal(1, messages);
            Assert.Equal(lastFile, env.AppSettings.ImportExportSettings.LastFile);
        }
    }
}
