using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{ 
    /// <summary>
    /// Handles a save dialog's OK event and asks before replacing an existing file. The exemption
    /// file is the one being re-saved, so choosing it never brings up the question.
    /// </summary>
    internal class FileSaveDialogOverwritePrompter : IFileOverwritePrompter
    { 
        private string _exemptionFile; 

        public FileSaveDialogOverwritePrompter(string exemptionFile) 
        { 
            _exemptionFile = exemptionFile; 
        } 

        public void OnDialogOK(object sender, CancelEventArgs e) 
        { 
            try
            { 
                SaveFileDialog dlg = sender as SaveFileDialog; 
                if (dlg == null) 
                { 
                    return; 
                } 

                string chosenFile = dlg.FileName;  
                // Case and spaces are ignored here, so the current file still matches when it is
                // typed with different casing.
                if (UtilString.EqualsByRemovingSpaces(chosenFile, _exemptionFile, StringComparison.InvariantCultureIgnoreCase)) 
                { 
                    return; 
                } 

                if (File.Exists(chosenFile)) 
                { 
                    string prompt = MessageResources.GetConfirmMsg_FileOverwrite(Path.GetFileName(chosenFile)); 
                    if (UtilMsgBox.ShowConfirmMsg2(prompt)!=DialogResult.Yes) 
                    { 
                        // Cancelling keeps the dialog open so another name can be chosen.
                        e.Cancel=true;   
                    } 
                } 
            } 
            catch (Exception ex) 
            { 
                // Errors are shown, not rethrown, and in that case the dialog is not cancelled.
                LogHelper.ShowError(ex);
            } 
        } 
    }
}
