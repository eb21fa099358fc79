/*
 * Edits a WatermarkInfo held by reference. SetDataReference hands its shape, anchor and tile parts
 * to three child editors, and UpdateUI copies the data into the controls. Any child or radio
 * change runs OnDataChanged, which writes the position choice back, shows the matching position
 * group box and raises DataChanged. SetDataReference must come first: until then, UpdateUI,
 * CollectDataFromUI and SetStatus return without doing anything.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCConfigWatermark : UserControl
    {
        /// <summary>
        /// Maps the two position radio buttons to WatermarkPositionType values cast to int, so the
        /// selected button's id casts straight back to the enum.
        /// </summary>
        private RadioButtonGroup _radioButtonsPositionType;

        /// <summary>
        /// True while UpdateUI writes data into controls; OnDataChanged then ignores the change
        /// events those writes cause.
        /// </summary>
        private bool _changedByCode;
        private WatermarkInfo _data;

        public event EventHandler DataChanged;

        public UCConfigWatermark()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _changedByCode = false;
            // The tile group box is moved onto the anchor box so both share one spot; both start
            // hidden and SetStatus shows the one matching the position type.
            _gboxPositionTile.Location = _gboxPositionAnchor.Location;
            _gboxPositionAnchor.Visible = false;
            _gboxPositionTile.Visible = false;

            _radioButtonsPositionType = new RadioButtonGroup();
            _radioButtonsPositionType.AddButton(_rbPositionAnchor,
                                                (int) WatermarkPositionType.Anchor);
            _radioButtonsPositionType.AddButton(_rbPositionTile,
                                                (int) WatermarkPositionType.Tile);
        }

        public void Init( IPicDocument picDoc, IShapeProvider shapeProvider, IFileService fileService, IDialogFactory dialogFactory,
            IGradientCollections gradients, IDashCollections dashCollections, ISpecialCharSymbolSettings specialCharSymbols, IStyleItemCollection lineArrowHeads,ILineStyleCollection lineStyles)
        {
            _ucWatermarkBasicSettings.Init(picDoc, shapeProvider, fileService, dialogFactory, gradients, dashCollections, specialCharSymbols, lineArrowHeads, lineStyles);
        }

        public void SetDataReference(WatermarkInfo data)
        {
            _data = data;
            _ucWatermarkBasicSettings.SetDataReference(data.ShapeInfo);
            _ucAnchorSettings.SetData(data.PositionInfo.Anchor);
            _ucTileSettings.SetData(data.PositionInfo.Tile);
        }

        public void CollectDataFromUI()
        {
            if (_data == null)
            {
                return;
            }
            _data.PositionInfo.PositionType =
                (WatermarkPositionType) _radioButtonsPositionType.GetSelectedButtonID();

            // Anchor and Tile settings are both collected from their editors, whichever position
            // type is selected.
            _ucAnchorSettings.GetData(_data.PositionInfo.Anchor);
            _ucTileSettings.GetData(_data.PositionInfo.Tile);
        }

        public void UpdateUI()
        {
            if (_data == null)
            {
                return;
            }
            // The old flag is restored in finally, so an exception, or a call made while the flag
            // is already set, leaves it as it was.
            bool oldValue = _changedByCode;
            try
            {
                _changedByCode = true;
                _radioButtonsPositionType.SelectButtonByID((int) _data.PositionInfo.PositionType);
                _ucWatermarkBasicSettings.UpdateUI();
                _ucTileSettings.UpdateUI();
                _ucAnchorSettings.UpdateUI();
            }
            finally
            {
                _changedByCode = oldValue;
            }
        }

        public void SetStatus()
        {
            if (_data == null)
            {
                return;
            }
            _gboxPositionAnchor.Visible = _data.PositionInfo.PositionType == WatermarkPositionType.Anchor;
            _gboxPositionTile.Visible = _data.PositionInfo.PositionType == WatermarkPositionType.Tile;
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Switching position type raises CheckedChanged on both radio buttons, so this runs twice
        /// for one click, each time collecting all data and raising DataChanged.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }
            try
            {
                CollectDataFromUI();
                SetStatus();
                FireEvent_DataChanged();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }

        /// <summary>
        /// Fills the controls from data set before the control loads, then shows the matching
        /// position group box; with no data both group boxes stay hidden.
        /// </summary>
        private void UCConfigWatermark_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                SetStatus();
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }
        }
    }
}
