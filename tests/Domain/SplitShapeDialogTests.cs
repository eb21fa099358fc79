using System;
using System.Reflection;
using valsaVia.Domain;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// The Split Shape dialog opened with saved wavy-line settings.
    /// </summary>
    public class SplitShapeDialogTests
    {
        /// <summary>
        /// Saved 37 ridges: after any change in the dialog its settings still hold 37 ridges, not
        /// the option page's default.
        /// </summary>
        [Fact]
        public void SavedWavyRidgesSurviveAChange()
        {
            SplitShapeSettings data = new SplitShapeSettings();
            data.JaggedLine.WavyLineData.Ridges = 37;
            using (FormSplitShape frm = new FormSplitShape(null, data))
            {
                frm.Show();
                typeof(FormSplitShape).GetMethod("OnDataChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(frm, new object[] { frm, EventArgs.Empty });

                SplitShapeSettings result = new SplitShapeSettings();
                frm.GetData(result);
                Assert.Equal(37, result.JaggedLine.WavyLineData.Ridges);
            }
        }
    }
}
