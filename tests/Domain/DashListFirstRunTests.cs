/*
 * Checks that a dash pattern and a symbol added after loading settings from an empty data folder
 * are written by SaveSettings, reading the file back into a fresh AppSettings.
 */
using System.Collections.Generic;
using System.IO;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Domain
{
    public class DashListFirstRunTests
    {
        [Fact]
        public void DashAndSymbolAddedWithoutASettingsFileAreSavedWithTheSettings()
        {
            string oldDataPath = UtilPath.DataPath;
            // A random name in the temp folder that this code never creates, so LoadSettings finds
            // no settings file.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            UtilPath.SetDataPath(folder);
            try
            {
                // first run: no settings file in the data folder
                AppEnvironment env = AppEnvironment.GetInstance();
                env.LoadSettings();
                env.DashCollections.UpdateWithData(new List<DashDef> { new DashDef("5 3", 0) });
                env.SpecialCharSymbols.AddItem(new SpecialCharSymbol('\u2211', "Sum"));
                env.SaveSettings();

                // A separate instance, so the assertions see only what reached the file.
                AppSettings read = new AppSettings();
                AppSettingsPersister.ReadSettingsFromFile(UtilAppFilePath.GetAppSettingsFile(), read);
                Assert.Contains(read.CustomLineDashItems, d => d.Pattern == "5 3");
                Assert.Contains(read.SpecialCharSymbols.Items, s => s.Name == "Sum");
            }
            finally
            {
                // Put back even when an assertion fails, so later tests use the old data folder.
                UtilPath.SetDataPath(oldDataPath);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
