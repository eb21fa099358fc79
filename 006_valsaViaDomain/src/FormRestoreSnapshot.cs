/*
 * Shows the document's snapshots in a read-only grid so the user can pick one to restore or delete
 * one. Init must be called with a DocumentControl before the form loads, because Load reads the
 * snapshot list through it. Load builds three grid columns, fills a BindingSource with each
 * snapshot's Info, and enables Restore and Delete only while a row is current. Restore closes the
 * dialog with OK, and the caller then reads SelectedSnapshotID. Delete removes the snapshot
 * through the DocumentControl, sets IsDataChanged and refills the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Domain.Properties;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    public partial class FormRestoreSnapshot : Form,
        ISupportLayoutPersist
    {
        private DocumentControl _docControl;
        private BindingSource _dataBinding;
        /// <summary>
        /// Set to true once a delete is confirmed and never reset, so the caller learns the
        /// document changed even if the dialog is then closed with Cancel.
        /// </summary>
        private bool _bDataChanged;
        /// <summary>
        /// Serves as the Name column's width and as the value passed to UtilUI.AutoResizeLastColumn
        /// for the last column.
        /// </summary>
        private const int MinWidth_ColValue = 150;

        private void InitMembers()
        {
            _bDataChanged = false;
            _dataBinding = new BindingSource();
        }

        public FormRestoreSnapshot()
        {
            InitializeComponent();

            InitMembers();
        }

        /// <summary>
        /// Must run before the form is shown. UpdateUI dereferences _docControl.Document, and a
        /// null here surfaces only as an error caught in the Load handler.
        /// </summary>
        public void Init(DocumentControl docControl)
        {
            _docControl = docControl;
        }

        public bool IsDataChanged
        {
            get
            {
                return _bDataChanged;
            }
        }

        /// <summary>
        /// Returns Guid.Empty when no row is current, for example when the snapshot list is empty,
        /// so callers should check for it before restoring.
        /// </summary>
        public Guid SelectedSnapshotID
        {
            get
            {
                Guid selectedID = Guid.Empty;

                SnapshotInfo curSelSnapshot = GetCurrentSelectedSnapshot();
                if (curSelSnapshot != null)
                {
                    selectedID = curSelSnapshot.ID;
                }

                return selectedID;
            }
        }

        private void InitGrid()
        {
            // With auto-generation off, only the three columns below appear. They bind by
            // DataPropertyName to SnapshotInfo's Name, CreateTime and Description.
            _grdSnapshots.AutoGenerateColumns = false;
            _grdSnapshots.SuspendLayout();
            try
            {
                _grdSnapshots.Columns.Clear();
                {
                    DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                    newColumn.DataPropertyName = "Name";
                    newColumn.Name = "ColName";
                    newColumn.HeaderText = Resources.FormRestoreSnapshot_ColName;
                    newColumn.Width = MinWidth_ColValue;
                    newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    _grdSnapshots.Columns.Add(newColumn);
                }
                {
                    DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                    newColumn.DataPropertyName = "CreateTime";
                    newColumn.Name = "ColValue";
                    newColumn.HeaderText = Resources.FormRestoreSnapshot_ColCreateTime;
                    newColumn.Width = 130;
                    newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    _grdSnapshots.Columns.Add(newColumn);
                }
                {
                    DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                    newColumn.DataPropertyName = "Description";
                    newColumn.Name = "ColValue";
                    newColumn.HeaderText = Resources.FormRestoreSnapshot_ColDescription;
                    newColumn.Width = 200;
                    newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    _grdSnapshots.Columns.Add(newColumn);
                }
            }
            finally
            {
                _grdSnapshots.ResumeLayout();
            }
        }

        private void UpdateUI()
        {
            // Clearing first lets each call rebuild the list from the document, so deleted
            // snapshots disappear and no rows are duplicated.
            _dataBinding.Clear();
            _grdSnapshots.SuspendLayout();
            DocSnapshots snapshots = _docControl.Document.Snapshots;
            try
            {
                foreach (DocSnapshot snapshot in snapshots)
                {
                    _dataBinding.Add(snapshot.Info);
                }
                _grdSnapshots.DataSource = _dataBinding;

                UtilUI.AutoResizeLastColumn(_grdSnapshots, MinWidth_ColValue);
            }
            finally
            {
                _grdSnapshots.ResumeLayout();
            }
        }

        private void SetUIStatus()
        {
            // On an empty list Current is null, so both buttons end up disabled.
            SnapshotInfo curSelSnapshot = GetCurrentSelectedSnapshot();

            _btnRestore.Enabled = (curSelSnapshot != null);
            _btnDelete.Enabled = (curSelSnapshot != null);
        }

        private SnapshotInfo GetCurrentSelectedSnapshot()
        {
            // Because the grid is bound to _dataBinding, Current follows the selected row. The as
            // cast yields null when nothing is current.
            return _dataBinding.Current as SnapshotInfo;
        }

        private void FormRestoreSnapshot_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = SystemEnv.GetInstance().ApplicationIcon;

                UtilUI.HCenterControls(_pnlBottom, new Control[] { _btnRestore, _btnDelete, _btnClose });
                // This runs before InitGrid builds the real columns. The call inside UpdateUI is
                // the one that sizes them.
                UtilUI.AutoResizeLastColumn(_grdSnapshots, MinWidth_ColValue);

                InitGrid();
                UpdateUI();
                SetUIStatus();

                _grdSnapshots.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Keeps the buttons centred and the last column stretched on every resize. Errors are
        /// shown rather than rethrown, so a layout failure does not crash the dialog.
        /// </summary>
        private void FormRestoreSnapshot_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, new Control[] { _btnRestore, _btnDelete, _btnClose });
                UtilUI.AutoResizeLastColumn(_grdSnapshots, MinWidth_ColValue);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        //删除
        private void _btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                SnapshotInfo curSelSnapshot = GetCurrentSelectedSnapshot();
                if (curSelSnapshot != null)
                {
                    DialogResult dlgResult = UtilMsgBox.ShowConfirmMsg2(string.Format(Resources.FormRestoreSnapshot_ConfirmDelete, curSelSnapshot.Name));
                    if (dlgResult == DialogResult.Yes)
                    {
                        // Setting the flag first means that if RemoveSnapshot throws partway, the
                        // caller is still told the document may have changed.
                        _bDataChanged = true; //必须放在RemoveSnapshot()前面

                        _docControl.RemoveSnapshot(curSelSnapshot.ID);

                        // Reloads from the document and re-evaluates the buttons, which become
                        // disabled once the last snapshot is gone.
                        UpdateUI();
                        SetUIStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
