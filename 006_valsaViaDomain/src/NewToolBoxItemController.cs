/*
 * Builds a new custom toolbox item by first asking the user, in a modal choice dialog, whether it
 * should come from an image file or from a shape, then running the matching creation path. The
 * image path reads a file through the file service and keeps its bytes. The shape path lets the
 * user pick one of the picture document's active layer shapes and stores it as a persisted string
 * plus its rotation. Every path returns null on cancel or unusable input, so callers must check
 * the result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    class NewToolBoxItemController
    {
        /// <summary>
        /// Choice ids shared by the dialog's list and the switch in CreateNewItem; they must stay
        /// distinct or the wrong path runs.
        /// </summary>
        private const int ImageItem = 0;
        private const int ShapeItem = 1;

        private IFileService _service;
        private IPicDocument _picDoc;
        private Interface.IImageProjectManager _projectManager;
        private IWin32Window _frmOwner;
        private DialogFactory _dialogFactory;

        /// <summary>
        /// Only stores the collaborators; nothing is checked for null here, so a missing one fails
        /// only when the path using it runs.
        /// </summary>
        public NewToolBoxItemController(IFileService service, IPicDocument picDoc, DialogFactory dialogFactory
            ,Interface.IImageProjectManager projectManager,IWin32Window frmOwner)
        {
            this._service = service;
            this._picDoc = picDoc;
            this._dialogFactory = dialogFactory;
            this._projectManager = projectManager;
            this._frmOwner = frmOwner;
        }

        public CustomToolItem CreateNewItem()
        {
            CustomToolItem item = null;

            using (FormChooseOption formChoose = this.CreateDialog())
            {
                if (formChoose.ShowDialog(this._frmOwner) == DialogResult.OK)
                {
                    // An id matching neither constant leaves item null.
                    switch (formChoose.GetSelectedItem())
                    {
                        case ImageItem:
                            item = this.CreateImageItem();
                            break;
                        case ShapeItem:
                            item = this.CreateShapeItem();
                            break;
                    }
                }
            }

            return item;
        }

        private FormChooseOption CreateDialog()
        {
            FormChooseOption formChoose = new FormChooseOption()
            {
                DialogTitle = Properties.Resources.NewToolBoxItemController_DialogTitle,
                TextInfo = Properties.Resources.NewToolBoxItemController_DialogInfo,
            };

            System.Collections.Generic.List<ChoiceItemDef> choices = new System.Collections.Generic.List<ChoiceItemDef>();

            ChoiceItemDef choiceImage = new ChoiceItemDef(ImageItem, Properties.Resources.NewToolBoxItemController_ChoiceImage, true);
            // The image choice is built with true, while the shape choice takes HasProject, so its
            // state follows whether the project manager reports a project.
            ChoiceItemDef choiceShape = new ChoiceItemDef(ShapeItem, Properties.Resources.NewToolBoxItemController_ChoiceShape,
                this._projectManager.HasProject);

            choices.Add(choiceImage);
            choices.Add(choiceShape);

            formChoose.SetList(choices);
            // Image is preselected, so the dialog has a default even when the shape choice depends
            // on HasProject.
            formChoose.SetDefaultChoice(ImageItem);

            return formChoose;
        }

        private CustomToolItem CreateImageItem()
        {
            CustomToolItem item = null;

            string strFile;
            byte[] data = null;

            this._service.ChooseOpenImage(out strFile, out data, false);
            // Null data and bytes failing the image check both give null; the name drops the
            // extension, so "logo.png" becomes "logo".
            if (data != null && UtilImage.IsImageData(data))
            {
                item = new CustomToolItem();
                item.ItemType = ExtendedToolboxItemType.Image;
                item.ImageData = data;
                item.Name = Path.GetFileNameWithoutExtension(strFile);
            }

            return item;
        }

        private CustomToolItem CreateShapeItem()
        {
            CustomToolItem item = null;

            IShape shape = null;

            using (FormChooseShape formChoose = this._dialogFactory.CreateNewDialog("Dialog_ChooseShape")
                as FormChooseShape)
            {
                formChoose.Init(this._picDoc.ActiveLayerShapes);
                if (formChoose.ShowDialog(this._frmOwner) == DialogResult.OK)
                {
                    shape = formChoose.GetSelectedShape();
                }

                // Rotation is copied separately from the persisted shape string, and the display
                // name comes from the shape's type, not from the shape itself.
                if (shape != null)
                {
                    item = new CustomToolItem();
                    item.ItemType = ExtendedToolboxItemType.Shape;
                    item.Rotation = shape.Rotation;
                    item.ShapeData = PersistHelper.PersistShapeToString(shape);
                    item.Name = NameTypeConverter.GetShapeTypeName(shape.Type);
                }
            }

            return item;
        }
    }
}
