/*
 * Loads a temporary PNG into a started main window and adds a text shape through the edit
 * controller. It then drives the Replace dialog by setting its private search and replace boxes
 * and invoking its run handler. Finally it checks the new text, the dirty flag and the undo.
 */
using System;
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
        [Fact]
        public void ReplaceMarksTheDocumentChangedAndCanBeUndone()
        {
            string file = MainWindowHarness.NewTempPng("replace", 200, 150);
            using (MainWindowHarness.MainForm frm = new MainWindowHarness.MainForm())
            using (DomainController dc = MainWindowHarness.Start(frm, out MainImageControl img))
            {
                Assert.True(dc.LoadImage(file));
                EditController editor = (EditController)dc.EditController;
                editor.CreateTextShape("Hello world", 20, 20);
                IShape shape = SystemEnv.GetInstance().CurrentPicDoc.ActiveLayerShapes[0];
                // The flag is cleared so that the IsDirty assert below can only pass if the
                // replace itself set it.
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
                // The shape reference was taken before the replace, so this check shows that Undo
                // put the old text back on that same object.
                editor.Undo();
                Assert.Equal("Hello world", shape.BlockText.Text);
            }
            File.Delete(file);
        }
    }
}
