using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Edits the list of paper sizes offered for new images: a grid of name, width and height
    /// (inches), where rows can be added, changed and deleted.
    /// </summary>
    public class PageSizesControl : UserControl
    {
        private readonly DataGridView _grid = new DataGridView();
        private bool _changedByCode;

        public event EventHandler DataChanged;

        public PageSizesControl()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = true;
            _grid.AllowUserToDeleteRows = true;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("Name", Properties.Resources.PageSizesControl_ColumnName);
            _grid.Columns.Add("Width", Properties.Resources.PageSizesControl_ColumnWidth);
            _grid.Columns.Add("Height", Properties.Resources.PageSizesControl_ColumnHeight);
            _grid.CellValidating += OnGridCellValidating;
            _grid.CellValueChanged += OnGridChanged;
            _grid.RowsRemoved += OnGridChanged;
            Controls.Add(_grid);
            Size = new Size(320, 240);
        }

        public void SetData(PageSizes data)
        {
            _changedByCode = true;
            try
            {
                _grid.Rows.Clear();
                if (data == null)
                {
                    return;
                }
                foreach (PageSize size in data)
                {
                    _grid.Rows.Add(size.Name, size.Width.ToString(CultureInfo.CurrentCulture), size.Height.ToString(CultureInfo.CurrentCulture));
                }
            }
            finally
            {
                _changedByCode = false;
            }
        }

        /// <summary>
        /// Rows without a name or with a size that is not a positive number are left out.
        /// </summary>
        public void GetData(PageSizes data)
        {
            if (data == null)
            {
                return;
            }
            data.Clear();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                string name = Convert.ToString(row.Cells[0].Value, CultureInfo.CurrentCulture);
                double width, height;
                if (!string.IsNullOrWhiteSpace(name)
                    && double.TryParse(Convert.ToString(row.Cells[1].Value, CultureInfo.CurrentCulture), NumberStyles.Float, CultureInfo.CurrentCulture, out width)
                    && double.TryParse(Convert.ToString(row.Cells[2].Value, CultureInfo.CurrentCulture), NumberStyles.Float, CultureInfo.CurrentCulture, out height)
                    && width > 0 && height > 0)
                {
                    data.AddItem(name.Trim(), width, height);
                }
            }
        }

        /// <summary>
        /// Each cell is checked as in DisplaySizesControl; the row for a new item is not checked
        /// until something is typed into it.
        /// </summary>
        private void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || !_grid.Rows[e.RowIndex].IsNewRow)
            {
                DisplaySizesControl.ValidateSizeCell(_grid, e);
            }
        }

        private void OnGridChanged(object sender, EventArgs e)
        {
            if (!_changedByCode && DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }
    }
}
