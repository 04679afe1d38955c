/*
 * The caller sets columns, data table, display and value member, caption and the multi-select
 * flag, then shows the dialog. Load makes one bound text column per given column and binds the
 * grid to a DataView over the table; typing filters that view with LIKE on the display column, and
 * OK or a double-click copies the selection out. Afterwards xSelectedRows holds the underlying
 * DataRows and xSelectedRow the chosen grid row; both stay empty when the dialog is closed without
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Doc.Client
{
    /// <summary>
    /// Grid picker: shows xDataSource in the columns of xColumnList, filters on xDisplayMember, returns the chosen row(s).
    /// </summary>
    internal class FrmSelectDialog : Form
    {
        private List<DataGridViewColumn> _columnList = new List<DataGridViewColumn>();
        private DataTable _dataSource;
        private string _displayMember;
        private string _valueMember;
        private bool _multiSelect;
        private DataGridViewRow _selectedRow;
        private List<DataRow> _selectedRows = new List<DataRow>();

        private DataGridView grid;
        private Label labelSearch;
        private TextBox txtSearch;
        private Label labelRowCount;
        private Button btnOk;

        #region Public properties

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

        public string xValueMember
        {
            set { _valueMember = value; }
        }

        public string xFormCaption
        {
            set { Text = value; }
        }

        public bool xMultiSelect
        {
            set { _multiSelect = value; }
        }

        public DataGridViewRow xSelectedRow
        {
            get { return _selectedRow; }
        }

        public object xSelectedValue
        {
            // Reads the value column from the DataRowView behind the grid row, so xValueMember
            // must name a column of the table.
            get { return _selectedRow == null ? null : ((DataRowView)_selectedRow.DataBoundItem)[_valueMember]; }
        }

        public List<DataRow> xSelectedRows
        {
            get { return _selectedRows; }
        }

        #endregion

        #region Constructors

        public FrmSelectDialog()
        {
            InitializeComponent();
            Text = rs.frmSelectDialogCaption;
            labelSearch.Text = rs.frmSelectDialogLabelSearch;
            btnOk.Text = rs.ok;
        }

        #endregion Constructors

        #region Event handling

        private void FrmSelectDialog_Load(object sender, EventArgs e)
        {
            foreach (DataGridViewColumn col in _columnList)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = col.Name;
                // DataPropertyName equals the name, so each given Name must be a column of the
                // table; with AutoGenerateColumns off, table columns not listed stay out of the
                // grid.
                column.DataPropertyName = col.Name;
                column.HeaderText = col.HeaderText;
                column.Visible = col.Visible;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grid.Columns.Add(column);
            }
            grid.MultiSelect = _multiSelect;
            // A DataView is bound, not the table itself, so the search box can set RowFilter on
            // it.
            grid.DataSource = new DataView(_dataSource);
            ShowRowCount();
        }

        /// <summary>
        /// Escapes the text for a DataView LIKE expression: *, %, [ and ] are wrapped in brackets
        /// and a quote is doubled. Typing 50% gives [Tag] LIKE '%50[%]%', which matches values
        /// containing "50%"; an empty box gives LIKE '%%', which matches every non-null value.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            StringBuilder filter = new StringBuilder();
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
            // Counts the rows left after filtering.
            ShowRowCount();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count == 0)
            {
                MessageBox.Show(rs.frmSelectDialogSelectItemWarning, rs.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The focused row wins when it is selected; otherwise the first entry of SelectedRows
            // is taken.
            _selectedRow = grid.CurrentRow != null && grid.CurrentRow.Selected ? grid.CurrentRow : grid.SelectedRows[0];
            // With multi-select off this loop sees at most one row.
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                _selectedRows.Add(((DataRowView)row.DataBoundItem).Row);
            }
            // Marks the result as OK for callers that check what ShowDialog returns.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, so double-clicking a header does nothing.
            if (e.RowIndex >= 0)
                btnOk_Click(sender, e);
        }

        private void ShowRowCount()
        {
            // Shows a no-records text at zero, otherwise the count put into the resource format
            // string.
            labelRowCount.Text = grid.Rows.Count == 0 ? rs.frmSelectDialogNoRecordsFound : string.Format(rs.frmSelectDialogRowCount, grid.Rows.Count);
        }

        #endregion Event handling

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            grid = new DataGridView();
            labelSearch = new Label();
            txtSearch = new TextBox();
            labelRowCount = new Label();
            btnOk = new Button();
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
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new System.Drawing.Size(404, 280);
            grid.TabIndex = 1;
            grid.CellDoubleClick += grid_CellDoubleClick;
            // 
            // labelRowCount / btnOk
            // 
            labelRowCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelRowCount.Location = new System.Drawing.Point(8, 330);
            labelRowCount.Size = new System.Drawing.Size(260, 17);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Image = Properties.Resources.ok10;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(312, 326);
            btnOk.Size = new System.Drawing.Size(100, 25);
            btnOk.TabIndex = 2;
            btnOk.Click += btnOk_Click;
            // 
            // FrmSelectDialog
            // 
            AcceptButton = btnOk;
            ClientSize = new System.Drawing.Size(420, 359);
            Controls.Add(labelSearch);
            Controls.Add(txtSearch);
            Controls.Add(grid);
            Controls.Add(labelRowCount);
            Controls.Add(btnOk);
            MinimizeBox = false;
            Name = "FrmSelectDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmSelectDialog_Load;
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
