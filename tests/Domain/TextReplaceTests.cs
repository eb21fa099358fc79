using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Text > Replace changes the text through the editor's text command: the document is
    /// marked changed and Undo brings the old text back.
    /// </summary>
    public class TextReplaceTests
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
        public void ReplaceMarksTheDocumentChangedAndCanBeUndone()
        {
            string file = Path.Combine(Path.GetTempPath(), "valsaVia-replace-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bmp = new Bitmap(200, 150))
            {
                bmp.Save(file, ImageFormat.Png);
            }
            using (MainForm frm = new MainForm())
            {
                MainImageControl img = new MainImageControl();
                MainToolbarControl toolbar = new MainToolbarControl();
                MainToolboxControl toolbox = new MainToolboxControl();
                MainPropertyControl prop = new MainPropertyControl();
                MainStatusBarControl status = new MainStatusBarControl();
                frm.Controls.AddRange(new Control[] { img, toolbar, toolbox, prop, status });
                using (DomainController dc = new DomainController(frm, img, toolbar, toolbox, prop, status))
                {
                    dc.InitUIControls();
                    Assert.True(dc.LoadImage(file));
                    EditController editor = (EditController)dc.EditController;
                    editor.CreateTextShape("Hello world", 20, 20);
                    IShape shape = SystemEnv.GetInstance().CurrentPicDoc.ActiveLayerShapes[0];
                    editor.IsDirty = false;

                    using (FormFindText form = new FormFindText(new FindReplaceController(editor, null), SearchDialogMode.Replace, editor))
                    {
                        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                        ((ComboBox)typeof(FormFindText).GetField("_cboxSearch", flags).GetValue(form)).Text = "world";
                        ((ComboBox)typeof(FormFindText).GetField("_cboxReplace", flags).GetValue(form)).Text = "there";
                        typeof(FormFindText).GetMethod("OnRunClick", flags).Invoke(form, new object[] { null, EventArgs.Empty });
                    }

                    Assert.Equal("Hello there", shape.BlockText.Text);
                    Assert.True(editor.IsDirty);
                    editor.Undo();
                    Assert.Equal("Hello world", shape.BlockText.Text);
                }
            }
            File.Delete(file);
        }
    }
}
