/*
 * Lets the user edit the custom drawing items kept in AppEnvironment and writes them to the custom
 * items file. Config opens the editing dialog on the current categories. Only on OK does it read
 * the edits back into the same collection and save it. SaveDataWithExtendedButtonsProvider copies
 * each category's default button from the toolbox provider into the categories and saves, but only
 * when the provider reports unsaved changes.
 */
using System;

using valsaVia.Interface;
using valsaVia.Controls;

namespace valsaVia.App
{
    public class CustDrawItemController
    {
        private AppEnvironment _env;
        IFileService _fileService;
        public CustDrawItemController(AppEnvironment env, IFileService fileService)
        {
            _env = env;
            _fileService = fileService;
        }

        public bool Config()
        {
            using (FormCurstDrawItems frm = new FormCurstDrawItems(_fileService))
            {
                frm.SetData(_env.CustDrawItemCategories);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    frm.GetData(_env.CustDrawItemCategories);
                    SaveData(_env.CustDrawItemCategories);
                    return true;
                }
            }

            return false;
        }

        public void SaveDataWithExtendedButtonsProvider(IExtenedButtonsProvider extendedButtonsProvider)
        {
            CustDrawItemCategories categories = _env.CustDrawItemCategories;
            if (categories == null ||
                extendedButtonsProvider == null)
            {
                return;
            }

            if (!extendedButtonsProvider.IsDirty)
            {
                return;
            }
            Guid idDefaultButton;
            foreach (CustDrawItemCategory cat in categories)
            {
                idDefaultButton = extendedButtonsProvider.GetDefaultButton(cat.ID);
                // An empty id leaves the category's stored default unchanged.
                if (!idDefaultButton.Equals(Guid.Empty))
                {
                    cat.DefaultItem = idDefaultButton;
                }
                
            }

            SaveData(categories);
        }

        /// <summary>
        /// Both save paths write the whole collection to the one file that UtilAppFilePath names.
        /// </summary>
        private void SaveData(CustDrawItemCategories data)
        {
            string file = UtilAppFilePath.GetCustDrawItemsFile();
            valsaVia.Controls.CustDrawItemPersister.SaveItemsToFile(file, data);
        }
    }
}
