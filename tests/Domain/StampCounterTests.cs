/*
 * Checks the number and letter stamp counters. The first test loads a temporary PNG into a started
 * main window and reaches the stamp controller, its settings and the document through private
 * fields. It then applies new start values and reads the document's next stamp strings, copying
 * the shared settings first and putting them back afterwards. The second test checks the letter
 * range messages and walks a document's letter counter past its end.
 */
using System.IO;
using System.Reflection;

using valsaVia.Domain;
using valsaVia.Domain.Properties;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    public class StampCounterTests
    {
        /// <summary>
        /// Tools > Stamps > Number Stamps..., start 4, second level 2 to 5, next 3, OK: the open
        /// image's next stamps read 4.3, 4.4, 5.2.
        /// </summary>
        [Fact]
        public void NewStartValuesRestartTheOpenImagesCounter()
        {
            string file = MainWindowHarness.NewTempPng("stamps", 100, 100);
            BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
            using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
            using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
            {
                Assert.True(dc.LoadImage(file));
                // These members are private and are read by reflection, so renaming the fields
                // breaks the test at run time, not at compile time.
                object stamps = typeof(DomainController).GetField("_stampController", field).GetValue(dc);
                IPicDocument doc = (IPicDocument)typeof(DomainController).GetField("_picDoc", field).GetValue(dc);
                object appSettings = stamps.GetType().GetField("_appSettings", field).GetValue(stamps);
                NumberStampSettings settings = (NumberStampSettings)appSettings.GetType().GetProperty("NumberStampSettings").GetValue(appSettings);
                // This settings object belongs to the running application's settings, so a copy is
                // kept and restored in the finally block for later tests.
                NumberStampSettings saved = new NumberStampSettings();
                saved.CopyFrom(settings);
                try
                {
                    NumberStampSettings data = new NumberStampSettings();
                    data.CopyFrom(settings);
                    data.StartNumber = 4;
                    data.SecondLevelNumberSettings.UseSecondLevelNumber = true;
                    data.SecondLevelNumberSettings.StartNumber = 2;
                    data.SecondLevelNumberSettings.EndNumber = 5;
                    // The second argument, 3, is the next second-level value, so with start 4 the
                    // first stamp reads 4.3.
                    stamps.GetType().GetMethod("ApplyNumberStamps", field).Invoke(stamps, new object[] { data, 3 });

                    Assert.Equal("4.3", doc.NextNumberStampStringValue);
                    // The first increment gives 4.4, and the second rolls the second level back to
                    // its start 2 while the first level rises to 5.
                    doc.IncreaseNextNumberStampValue();
                    doc.IncreaseNextNumberStampValue();
                    Assert.Equal("5.2", doc.NextNumberStampStringValue);
                }
                finally
                {
                    settings.CopyFrom(saved);
                }
            }
            File.Delete(file);
        }

        /// <summary>
        /// Letter Stamps..., start a, end d: the image's stamps read a, b, c, d, a. A start "5",
        /// an end "3", a start E with end B and a start A with end z (whose run would pass the
        /// signs between Z and a) are refused.
        /// </summary>
        [Fact]
        public void LetterStampsRunFromTheStartToTheEndLetter()
        {
            // CheckLetterRange returns null for a valid range, and otherwise the resource message
            // for a bad start, a bad end or a wrong order.
            Assert.Equal(Resources.FormConfigLetterStamps_ErrInvalidStartLetter, StampController.CheckLetterRange("5", "d"));
            Assert.Equal(Resources.FormConfigLetterStamps_ErrInvalidStopLetter, StampController.CheckLetterRange("a", "3"));
            Assert.Equal(Resources.FormConfigLetterStamps_ErrOrder, StampController.CheckLetterRange("E", "B"));
            Assert.Equal(Resources.FormConfigLetterStamps_ErrOrder, StampController.CheckLetterRange("A", "z"));
            Assert.Null(StampController.CheckLetterRange("a", "d"));

            LetterStampSettings letters = new LetterStampSettings { StartChar = 'a', EndChar = 'd' };
            IPicDocument doc = new valsaVia.Document.Document(new NumberStampSettings(), letters);
            // The counter is set to the start letter by hand, and five reads with an increment
            // after each show it going from d back to a.
            doc.NextLetterStampValue = letters.StartChar;
            string stamps = "";
            for (int i = 0; i < 5; i++)
            {
                stamps += doc.NextLetterStampValue;
                doc.IncreaseNextLetterStampValue();
            }
            Assert.Equal("abcda", stamps);
        }
    }
}
