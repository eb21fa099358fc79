/*
 * Opens the shared shape-properties dialog for the shapes currently selected in the IShapeProvider
 * and reports the outcome back to that provider. ShowProperties gathers several views of the
 * selection's settings through ShapeSettingsHelper and loads them into the dialog fetched from the
 * IDialogFactory. After the modal dialog closes, it calls OnDataChanged or OnDataUnchanged on the
 * provider, which must therefore also implement IPropertyEventListener or the cast throws. The
 * collections given to the constructor are only stored and passed on to the dialog's Init.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// PropertyDialogController
    /// </summary>
    public class PropertyDialogController : IPropertyDialogController
    {
        //class varaible       
        private IShapeProvider _shapeProvider;
        private IFileService _service;

        private IGradientCollections _presetGradients;
        private IDashCollections _dashCollections;
        private ISpecialCharSymbolSettings _specialCharSymbols;
        private IStyleItemCollection _lineArrowHeads;
        private ILineStyleCollection _lineStyles;
        
        private bool _bPropertyDialogInited;
        private IDialogFactory _dialogFactory;
        private IPicDocument _picDoc;
        private bool _variableButtonVisible;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="shapeProvider"></param>
        /// <param name="service"></param>
        /// <param name="dialogFactory"></param>
        /// <param name="picDoc"></param>
        /// <param name="presetGradients"></param>
        /// <param name="dashCollections"></param>
        /// <param name="specialCharSymbols"></param>
        /// <param name="lineArrowHeads"></param>
        /// <param name="lineStyles"></param>
        public PropertyDialogController(IShapeProvider shapeProvider, IFileService service, 
            IDialogFactory dialogFactory, IPicDocument picDoc, IGradientCollections presetGradients, 
            IDashCollections dashCollections, ISpecialCharSymbolSettings specialCharSymbols, 
            IStyleItemCollection lineArrowHeads, ILineStyleCollection lineStyles)
        {
            _dialogFactory = dialogFactory;
            _picDoc = picDoc;

            _shapeProvider = shapeProvider;
            _service = service;

            _presetGradients = presetGradients;
            _dashCollections = dashCollections;
            _specialCharSymbols = specialCharSymbols;
            _lineArrowHeads = lineArrowHeads;
            _lineStyles = lineStyles;
        }

        /// <summary>
        /// item property dialog
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="typeForCurrentPage"></param>
        public bool ShowProperties(IWin32Window owner, ShapeSettingsType typeForCurrentPage = ShapeSettingsType.NONE)
        {
            List<IShape> shapes = _shapeProvider.SelectedShapes;

            // do nothing when no shape is selected
            if (shapes == null) { return false; }

            // calc information
            ShapeSettingsType supportedSettings = ShapeTypeInfo.GetSupportedSettings(shapes);
            
            // This per-shape snapshot, taken before editing, goes into the dialog and later to
            // whichever listener callback runs, alongside or instead of the new settings.
            ISettingBucketMap oldSettingsMap = ShapeSettingsHelper.GetSettingsForShapes(shapes);

            ISettingBucket unionSettings = ShapeSettingsHelper.GetUnionSettingsForShapes(shapes);
            ISettingBucket groupSettings = ShapeSettingsHelper.GetGroupSettings(shapes);
            
            ISettingBucketMap basicSettingMap = ShapeSettingsHelper.GetBasicSettingsForGroupShapes(shapes);

            // The group bucket is flagged as group level before SetData hands it to the dialog.
            groupSettings.IsGroupLevel = true;

            // Evaluated before the dialog opens, so the later image-refresh decision reflects the
            // selection as it was shown.
            bool updateImageFlag = ShapeHelper.ContainsImageRegionModifier(shapes);

            // setting for dialog
            FormShapeProperties shapePropertiesDialog = GetPropertyDialog();
            shapePropertiesDialog.SetData(supportedSettings, unionSettings, oldSettingsMap, groupSettings, basicSettingMap);
            // NONE leaves tab selection to the dialog; any other value opens the dialog on that
            // settings page.
            if (typeForCurrentPage != ShapeSettingsType.NONE)
            {
                shapePropertiesDialog.SetCurrentTabPage(typeForCurrentPage);
            }


            // show dialog
            bool retValue = (shapePropertiesDialog.ShowDialog(owner) == DialogResult.OK);
            // OK with no changes falls through to the unchanged path but still returns true, and
            // so does any other result that is not OK.
            if (retValue && shapePropertiesDialog.IsDataChanged)
            {
                //// apply changes, and raise event for canvas window to redraw screen shape
                ISettingBucket newSettings;
                // Only the new settings come from the dialog; the pre-edit map computed above is
                // passed along with them.
                shapePropertiesDialog.GetData(out newSettings);
                ((IPropertyEventListener)_shapeProvider).OnDataChanged(newSettings, oldSettingsMap);
                return retValue;
            }
            
            ((IPropertyEventListener)_shapeProvider).OnDataUnchanged(oldSettingsMap);
            // need to update image when change of effect is clicked and then close dialog
            if (updateImageFlag)
            {
                // Refreshes through the global SystemEnv picture box, not a field of this class,
                // only when the selection contained an image region modifier.
                SystemEnv.GetInstance().PicBox.UpdateImage();
            }
            return retValue;
        }

        /// <summary>
        /// Update image with modifiers.
        /// </summary>
        /// <param name="modifiers"></param>
        public void UpdateImage(List<IImageRegionModifier> modifiers)
        {
            // Uses the same SystemEnv picture box as ShowProperties rather than anything held by
            // this controller.
            SystemEnv.GetInstance().PicBox.UpdateImageWithModifiers(modifiers);
        }

        /// <summary>
        /// Init the property dialog if it is not inited.
        /// </summary>
        private FormShapeProperties GetPropertyDialog()
        {
            // The factory is asked for the key Dialog_Properties and the result is cast, so that
            // key must yield a FormShapeProperties.
            FormShapeProperties propertyDialog = (FormShapeProperties)_dialogFactory.FetchDialog("Dialog_Properties");

            if (!_bPropertyDialogInited)
            {
                // Init receives this controller together with every stored collection. The
                // variable button flag is applied only in this branch, so a later
                // VariableButtonVisible change reaches the dialog only when this branch runs
                // again.
                propertyDialog.Init(_shapeProvider, _service, _dialogFactory, _picDoc, this, _presetGradients, _dashCollections, _specialCharSymbols, _lineArrowHeads, _lineStyles);
                propertyDialog.VariableButtonVisible = _variableButtonVisible;
            }
            return propertyDialog;
        }

        /// <summary>
        /// if the variable button can be visible
        /// </summary>
        public bool VariableButtonVisible
        {
            get { return _variableButtonVisible; }
            set
            {
                // Only stores the value; GetPropertyDialog copies it into the dialog.
                _variableButtonVisible = value;
            }
        }
    }
}
