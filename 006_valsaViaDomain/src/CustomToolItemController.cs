/*
 * Manages the user's custom toolbox items held in the app environment. One path lets the user edit
 * all categories in a dialog, and another turns the currently selected shapes into new items in a
 * chosen category. Both paths first write back default buttons picked in the toolbox when the
 * buttons provider reports changes. They then change the shared category collection, save it to
 * the extended toolbox items file, and raise the provider's data-changed event so the buttons are
 * rebuilt from the new data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Domain
{
    internal class CustomToolItemController
    {
        public CustomToolItemController(AppEnvironment env, IFileService fileService, DialogFactory dialogFactory, IExtendedButtonsProvider extendedButtonsProvider, IEditController editController, IWin32Window frmOwner)
        {
            _env = env;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
            _extendedButtonsProvider = extendedButtonsProvider;
            _editController = editController;
            _frmOwner = frmOwner;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. The dialog's edits are then copied
        /// into the shared categories, saved, and announced. On cancel, only the earlier
        /// default-button write-back is saved.
        /// </summary>
        public bool Config()
        {
            bool ret = false;
            // A default picked in the toolbox is written back first, as the items are saved and
            // the buttons rebuilt from them below.
            SaveDataWithExtendedButtonsProvider(_extendedButtonsProvider);
            FormExtendedToolboxItems frm = (FormExtendedToolboxItems)_dialogFactory.FetchDialog("Dialog_CustomToolItems");
            frm.SetData(_env.CustomToolItemCategories);
            if (frm.ShowDialog(_frmOwner) == DialogResult.OK)
            {
                frm.GetData(_env.CustomToolItemCategories);
                SaveData(_env.CustomToolItemCategories);
                _extendedButtonsProvider.TriggerEvent_DataChanged();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Copies each category's default button from the provider onto the category, skipping
        /// categories whose id comes back as Guid.Empty, then saves. Nothing is written when there
        /// are no categories, no provider, or the provider is not dirty.
        /// </summary>
        public void SaveDataWithExtendedButtonsProvider(IExtendedButtonsProvider extendedButtonsProvider)
        {
            CustomToolItemCategories data = _env.CustomToolItemCategories;

            if (data == null || extendedButtonsProvider == null || !extendedButtonsProvider.IsDirty) 
                return;

            foreach (CustomToolItemCategory category in data)
            {               
                System.Guid buttonId = extendedButtonsProvider.GetDefaultButton(category.ID);
                if(!buttonId.Equals(System.Guid.Empty))
                {
                    category.DefaultItem = buttonId;
                }
            }

            SaveData(data);
        }

        /// <summary>
        /// Returns false when nothing is selected, the dialog is cancelled, or the names don't pair
        /// one-to-one with the shapes. For example, three selected shapes get three names taken
        /// from their types and all go into the one chosen category.
        /// </summary>
        public bool AddCurrentShapesToToolbox()
        {
            string nameCategory = "";

            List<IShape> shapes = _editController.SelectedShapes;
            if (shapes == null || shapes.Count <= 0) 
                return false;

            List<string> vNames;
            if (!InputCategoryAndItemName(shapes, out nameCategory, out vNames))
                return false;

            if (vNames == null || vNames.Count != shapes.Count) 
                return false;

            // Each shape is added on its own, so the file is saved and the event raised once per
            // shape.
            for (int index = 0; index < shapes.Count; index++)
            {
                AddShapeToToolbox(shapes[index], nameCategory, vNames[index]);
            }
            return true;
        }

        private void SaveData(CustomToolItemCategories data)
        {
            CustomToolItemPersister.SaveItemsToFile(UtilAppFilePath.GetExtendedToolboxItemsFile(), data);
        }

        /// <summary>
        /// Builds default item names from the shape types, then asks for a category. With a single
        /// shape the user may rename the item, while with several the name field is disabled and
        /// the type names are kept. The out values are meaningful only when this returns true.
        /// </summary>
        private bool InputCategoryAndItemName(List<IShape> shapes, out string nameCategory, out List<string> vNames)
        {
            bool ret = false;
            string itemName = "";
            List<string> categories = GetCustomToolboxCategories();
            nameCategory = "";
            vNames = null;

            int shapesCount = shapes == null ? 0 : shapes.Count;
            if (shapesCount <= 0) return false;

            bool bPluralItemNames = shapesCount > 1;  

            vNames = new List<string>();
            foreach (IShape shape in shapes)
            {
                itemName = NameTypeConverter.GetShapeTypeName(shape.Type);
                vNames.Add(itemName);
            }


            #region form-FormAddShapeToToolbox
            nameCategory = "";
            using (FormAddShapeToToolbox frmAdd = new FormAddShapeToToolbox())
            {
                frmAdd.SetExistingCategoryList(categories);
                frmAdd.ItemName = bPluralItemNames ? "" : vNames[0];
                frmAdd.AllowItemName = !bPluralItemNames;
                if (frmAdd.ShowDialog(_frmOwner) == DialogResult.OK)
                {
                    nameCategory = frmAdd.Category;
                    // Here vNames holds exactly one entry, matching the single shape.
                    if (shapesCount == 1)
                        vNames[0] = frmAdd.ItemName;
                    ret = true;
                }
            }

            #endregion

            return ret;
        }

        private void AddShapeToToolbox(IShape shape, string nameCategory, string nameItem)
        {
            // As in Config, a default picked in the toolbox is written back before the rebuild.
            SaveDataWithExtendedButtonsProvider(_extendedButtonsProvider);
            CustomToolItemCategory category1 = _env.CustomToolItemCategories.CheckCategoryByName(nameCategory);
            CustomToolItem item = CreateCustomToolItemForShape(shape, nameItem);
            category1.AddItem(item);
            SaveData(_env.CustomToolItemCategories);
            _extendedButtonsProvider.TriggerEvent_DataChanged();
        }

        /// <summary>
        /// The rotation is copied onto the item alongside the shape serialized to a string.
        /// </summary>
        private CustomToolItem CreateCustomToolItemForShape(IShape shape, string nameItem) 
        {
            string fragment = PersistHelper.PersistShapeToString(shape);
            CustomToolItem item = new CustomToolItem(nameItem, fragment);
            item.Rotation = shape.Rotation;            
            return item;
        } 

        /// <summary>
        /// Returns null rather than an empty list when the collection has no data, and that null is
        /// handed to the add dialog as the existing category list.
        /// </summary>
        private List<string> GetCustomToolboxCategories()
        {
            List<CustomToolItemCategory> data = _env.CustomToolItemCategories.Data;
            if(data == null)  return null;
            List<string> ret = new List<string>();
            foreach (CustomToolItemCategory categry in data)
            {
                ret.Add(categry.Name);
            }           
            return ret;
        }                           

        #region MyRegion
        private AppEnvironment _env;
        private IFileService _fileService;
        private DialogFactory _dialogFactory;
        private IExtendedButtonsProvider _extendedButtonsProvider;
        private IEditController _editController;
        private IWin32Window _frmOwner;
        #endregion
 
    }
}
