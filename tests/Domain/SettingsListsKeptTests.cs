using System;
using System.IO;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// The entries of the settings' lists (paper sizes, special symbols) are written to the settings file and read back.
    /// </summary>
    public class SettingsListsKeptTests
    {
        [Fact]
        public void AddedPaperSizeIsReadBackFromTheSettingsFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-settings-" + Guid.NewGuid().ToString("N") + ".xml");
            AppSettings saved = new AppSettings();
            saved.PageSizes.AddItem("Poster", 500, 700);
            AppSettingsPersister.SaveSettingsToFile(file, saved);

            AppSettings read = new AppSettings();
            AppSettingsPersister.ReadSettingsFromFile(file, read);
            File.Delete(file);

            PageSize poster = read.PageSizes.FindSizeByName("Poster");
            Assert.NotNull(poster);
            Assert.Equal(500, poster.Width);
            Assert.Equal(700, poster.Height);
        }

        [Fact]
        public void SymbolAddedWithoutASettingsFileIsSavedWithTheSettings()
        {
            string oldDataPath = UtilPath.DataPath;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            UtilPath.SetDataPath(folder);
            try
            {
                // first run: no settings file in the data folder
                AppEnvironment env = AppEnvironment.GetInstance();
                env.LoadSettings();
                env.SpecialCharSymbols.AddItem(new SpecialCharSymbol('\u2211', "Sum"));
                env.SaveSettings();

                AppSettings read = new AppSettings();
                AppSettingsPersister.ReadSettingsFromFile(UtilAppFilePath.GetAppSettingsFile(), read);
                Assert.Contains(read.SpecialCharSymbols.Items, s => s.Name == "Sum");
            }
            finally
            {
                UtilPath.SetDataPath(oldDataPath);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
