/*
 * Saves a fresh AppSettings with one added paper size to a uniquely named temporary XML file,
 * reads that file into a second fresh AppSettings, and checks that the entry comes back by name
 * with its width and height.
 */
using System;
using System.IO;
using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// The entries of the settings' lists (paper sizes) are written to the settings file and read back.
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
            // The file is deleted before the asserts, so a failing assert leaves no file behind.
            File.Delete(file);

            PageSize poster = read.PageSizes.FindSizeByName("Poster");
            Assert.NotNull(poster);
            Assert.Equal(500, poster.Width);
            Assert.Equal(700, poster.Height);
        }
    }
}
