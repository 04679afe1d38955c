/*
 * Shows a modal grid from which the user picks one or more rows of a DataTable. The caller sets
 * the columns, table, sort expression and filter column before the form loads. Load builds text
 * columns bound by name and wraps the table in a DataView. Typing in the search box rebuilds the
 * view's RowFilter. OK copies the selected grid rows' underlying DataRows into the result list and
 * closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Util.Scan
{
    /// <summary>
    /// Grid picker: shows xDataSource in the columns of xColumnList sorted by xSortColumn, filters on xDisplayMember, returns the chosen rows.
    /// </summary>
    public class FrmMultiSelectDialog : Form
    {
        #region Fields

        /// <summary>
        /// Starts empty, so Load adds no columns if the caller never sets xColumnList; with
        /// AutoGenerateColumns off, the grid then shows nothing.
        /// </summary>
        private List<DataGridViewColumn> _columnList = new List<DataGridViewColumn>();
        private DataTable _dataSource;
        private string _displayMember;
        private string _sortColumn;
        /// <summary>
        /// Filled only by btnOk_Click, so it stays empty when the dialog is cancelled.
        /// </summary>
        private List<DataRow> _selectedRows = new List<DataRow>();

        private DataGridView grid;
        private Label labelSearch;
        private TextBox txtSearch;
        private Label labelRowCount;
        private Button btnOk;
        private Button btnCancel;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The input properties are write-only and are read only in the Load handler. They must be
        /// set before the form is shown; setting them later does not change the grid.
        /// </summary>
        public List<DataGridViewColumn> xColumnList
        {
            set { _columnList = value; }
        }

        public DataTable xDataSource
        {
            set { _dataSource = value; }
        }

        public string xDisplayMember
        {
            set { _displayMember = value; }
        }

        public string xSortColumn
        {
            set { _sortColumn = value; }
        }

        public List<DataRow> xSelectedRows
        {
            get { return _selectedRows; }
        }

        #endregion Properties

        #region Constructors

        public FrmMultiSelectDialog()
        {
            InitializeComponent();
            Text = rs.selectADevice;
            labelSearch.Text = rs.search;
            btnOk.Text = rs.ok;
            btnCancel.Text = rs.cancel;
        }

        #endregion Constructors

        #region Event handling

        private void FrmMultiSelectDialog_Load(object sender, EventArgs e)
        {
            // Each template column is copied into a new text column whose DataPropertyName is its
            // Name. A template's Name must therefore equal a DataTable column name for its cells
            // to be filled.
            foreach (DataGridViewColumn col in _columnList)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = col.Name;
                column.DataPropertyName = col.Name;
                column.HeaderText = col.HeaderText;
                column.AutoSizeMode = col.AutoSizeMode;
                grid.Columns.Add(column);
            }
            // The DataView sorts and filters without altering the table, and it makes each bound
            // item a DataRowView, which btnOk_Click casts to.
            DataView view = new DataView(_dataSource);
            view.Sort = _sortColumn;
            grid.DataSource = view;
            ShowRowCount();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            StringBuilder filter = new StringBuilder();
            // Escapes the typed text for a DataView LIKE pattern: *, %, [ and ] are wrapped in
            // brackets so they match literally, and a quote is doubled so it stays inside the
            // literal. For example, typing 50%'s gives [col] LIKE '%50[%]''s%', and empty text
            // gives '%%'.
            foreach (char c in txtSearch.Text)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    filter.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    filter.Append("''");
                else
                    filter.Append(c);
            }
            ((DataView)grid.DataSource).RowFilter = "[" + _displayMember + "] LIKE '%" + filter + "%'";
            // The count is refreshed after every filter change because the visible rows change
            // with it.
            ShowRowCount();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nothing selected, a warning is shown and the dialog stays open.
            if (grid.SelectedRows.Count == 0)
            {
                MessageBox.Show(rs.selectADevice, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                // The cast holds because every bound item comes from the DataView set in Load.
                _selectedRows.Add(((DataRowView)row.DataBoundItem).Row);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// RowIndex is -1 for the column header, so double-clicking a header does not confirm.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                btnOk_Click(sender, e);
        }

        private void ShowRowCount()
        {
            // The grid is bound to the filtered view, so this count is the number of rows the
            // current filter leaves.
            labelRowCount.Text = grid.Rows.Count == 0 ? rs.itemNotFound : string.Format(rs.rows, grid.Rows.Count);
        }

        #endregion Event handling

        #region Windows Form Designer generated code

        /// <summary>
        /// Cancel needs no click handler: its DialogResult closes the form, and AcceptButton and
        /// CancelButton map Enter and Esc to the two buttons. The Load event is wired here, and the
        /// columns are built in that handler.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            labelSearch = new Label();
            txtSearch = new TextBox();
            labelRowCount = new Label();
            btnOk = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            SuspendLayout();
            // 
            // labelSearch / txtSearch
            // 
            labelSearch.Location = new System.Drawing.Point(8, 11);
            labelSearch.Size = new System.Drawing.Size(90, 17);
            labelSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtSearch.Location = new System.Drawing.Point(104, 9);
            txtSearch.Size = new System.Drawing.Size(308, 21);
            txtSearch.TabIndex = 0;
            txtSearch.TextChanged += txtSearch_TextChanged;
            // 
            // grid
            // 
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoGenerateColumns = false;
            grid.Location = new System.Drawing.Point(8, 38);
            grid.MultiSelect = true;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new System.Drawing.Size(404, 280);
            grid.TabIndex = 1;
            grid.CellDoubleClick += grid_CellDoubleClick;
            // 
            // labelRowCount / btnOk / btnCancel
            // 
            labelRowCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelRowCount.Location = new System.Drawing.Point(8, 330);
            labelRowCount.Size = new System.Drawing.Size(190, 17);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(206, 326);
            btnOk.Size = new System.Drawing.Size(100, 25);
            btnOk.TabIndex = 2;
            btnOk.Click += btnOk_Click;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(312, 326);
            btnCancel.Size = new System.Drawing.Size(100, 25);
            btnCancel.TabIndex = 3;
            // 
            // FrmMultiSelectDialog
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(420, 359);
            Controls.Add(labelSearch);
            Controls.Add(txtSearch);
            Controls.Add(grid);
            Controls.Add(labelRowCount);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "FrmMultiSelectDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmMultiSelectDialog_Load;
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
