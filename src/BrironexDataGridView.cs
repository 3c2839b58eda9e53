/*
 * Extends DataGridView with a bound DataTable and helpers that select one record by its key.
 * GridDataTable routes the table through a private BindingSource, and each lookup uses
 * BindingSource.Find on the column named by FieldName, then selects that row and makes its
 * FieldName1 cell current. DisplayRow holds the key value being tracked, and ActiveRow holds the
 * position where it was found. SetActiveRows restores that selection after the data changes, and
 * SetFind filters on the last clicked column. Header and cell clicks record that column in
 * SearchColIndex, so SetFind needs a click, or that property set, first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ZenroLor
{
    public class BrironexDataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Name of the grid column whose DataPropertyName is the key field for every Find call; it
        /// must name an existing column before any lookup runs, or the lookup throws.
        /// </summary>
        string varFieldName;
        /// <summary>
        /// Name of the column whose cell becomes the current cell on the selected row.
        /// </summary>
        string varFieldName1;
        /// <summary>
        /// Partial filter text that SetFind completes by putting the bracketed search column name
        /// in front, for example " = 5" becomes "[Col] = 5".
        /// </summary>
        string varFilterExpression;
        long varMasterID = 0;
        /// <summary>
        /// Position in the BindingSource returned by Find, which is -1 when the key is not present.
        /// </summary>
        int varActiveRow = 0;
        /// <summary>
        /// Holds a key value from the table's first column, not a row position; Find turns it into
        /// ActiveRow.
        /// </summary>
        int varDisplayRow = 0;
        System.Data.DataTable varDt = new System.Data.DataTable();

        /// <summary>
        /// Stays -1 until a column header or cell is clicked or the property is set; SetFind sorts
        /// and filters on this column.
        /// </summary>
        int varSearchColIndex = -1;
        int varSearchRowIndex = 0;
        /// <summary>
        /// Sits between varDt and the grid, so Find and sorting work on the same row order the grid
        /// shows.
        /// </summary>
        System.Windows.Forms.BindingSource bs = new System.Windows.Forms.BindingSource();

        private System.ComponentModel.IContainer components = null;

        public BrironexDataGridView()
        {
            InitializeComponent();
            this.EditMode = DataGridViewEditMode.EditOnF2;
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            // Header visual styles are turned off so that the custom header back colour below is
            // actually drawn.
            this.EnableHeadersVisualStyles = false;
            this.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(194, 220, 255);
            this.BackgroundColor = Color.White;
            // Header resizing is disabled so the fixed 25-pixel header height holds.
            this.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ColumnHeadersHeight = 25;
            this.GridColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.RowHeadersWidth = 25;
            this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            this.RowHeadersDefaultCellStyle.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
        }

        /// <summary>
        /// Only adds the grid to the container and runs InitializeComponent, so none of the styling
        /// from the parameterless constructor is applied.
        /// </summary>
        public BrironexDataGridView(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnColumnHeaderMouseClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // The base handling, which raises the ColumnHeaderMouseClick event, finishes before
            // the tracked row is selected again.
            base.OnColumnHeaderMouseClick(e);
            ColumnHeaderMouseClick1(e);
        }

        protected override void OnCellClick(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            OnCellClick1(e);
        }

        public long MasterID
        {
            get
            {
                return varMasterID;
            }
            set
            {
                varMasterID = value;
            }
        }

        public int ActiveRow
        {
            get
            {
                return varActiveRow;
            }
            set
            {
                varActiveRow = value;
            }
        }

        public int DisplayRow
        {
            get
            {
                return varDisplayRow;
            }
            set
            {
                varDisplayRow = value;
            }
        }

        public int SearchColIndex
        {
            get
            {
                return varSearchColIndex;
            }
            set
            {
                varSearchColIndex = value;
            }
        }

        public int SearchRowIndex
        {
            get
            {
                return varSearchRowIndex;
            }
            set
            {
                varSearchRowIndex = value;
            }
        }

        /// <summary>
        /// The getter returns the same table that bs wraps; setting it rebinds both bs and the grid
        /// to the new table.
        /// </summary>
        public System.Data.DataTable GridDataTable
        {
            get
            {
                return varDt;
            }

            set
            {
                varDt = value;
                bs.DataSource = varDt;
                this.DataSource = bs;
            }
        }

        public string FieldName
        {
            get
            {
                return varFieldName;
            }
            set
            {
                varFieldName = value;
            }
        }

        public string FieldName1
        {
            get
            {
                return varFieldName1;
            }
            set
            {
                varFieldName1 = value;
            }
        }

        public string FilterExpression
        {
            get
            {
                return varFilterExpression;
            }
            set
            {
                varFilterExpression = value;
            }
        }

        /// <summary>
        /// Selects the tracked DisplayRow again after a header click. Example: DisplayRow 42 is
        /// found at position 7, so row 7 is selected and its FieldName1 cell becomes current. Any
        /// exception, such as Rows[-1] when Find returns -1, is swallowed and leaves the selection
        /// cleared.
        /// </summary>
        private void ColumnHeaderMouseClick1(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            try
            {
                varSearchColIndex = e.ColumnIndex;
                // The selection is cleared first so that only the row found again stays selected.
                this.ClearSelection();
                ActiveRow = bs.Find(this.Columns[varFieldName].DataPropertyName, DisplayRow);
                SearchRowIndex = ActiveRow;
                this.Rows[ActiveRow].Selected = true;
                this.CurrentCell = this.Rows[ActiveRow].Cells[varFieldName1];
            }
            catch
            {
            }
        }

        private void OnCellClick1(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            varSearchColIndex = e.ColumnIndex;
        }

        /// <summary>
        /// With MasterID 0 it selects the last table row and makes its first-column value the
        /// DisplayRow. Otherwise it re-finds DisplayRow. If that is not found, MasterID is cleared
        /// and the last-row branch runs; a last row that is not found selects nothing. An empty
        /// table changes nothing. Errors are shown in a message box.
        /// </summary>
        public void SetActiveRows()
        {
            try
            {
                // bs is pointed at the current varDt so that Find searches the table as it is now.
                bs.DataSource = varDt;

                if (varDt.Rows.Count > 0)
                {
                    if (MasterID == 0)
                    {
                        // The first column of the table's last row is taken as the key, and
                        // Convert.ToInt32 on the next line needs that value to convert to an
                        // integer.
                        ActiveRow = bs.Find(this.Columns[varFieldName].DataPropertyName, varDt.Rows[varDt.Rows.Count - 1][0]);
                        DisplayRow = Convert.ToInt32(varDt.Rows[varDt.Rows.Count - 1][0]);
                    }
                    else
                        ActiveRow = bs.Find(this.Columns[varFieldName].DataPropertyName, DisplayRow);

                    if (ActiveRow != -1)
                    {
                        // The grid is bound to bs here, before Rows[ActiveRow] is indexed.
                        this.DataSource = bs;
                        this.Rows[ActiveRow].Selected = true;
                        this.CurrentCell = this.Rows[ActiveRow].Cells[varFieldName1];
                    }
                    else if (MasterID != 0)
                    {
                        MasterID = 0;
                        // The retry runs with MasterID 0, so it takes the last-row branch and
                        // cannot recurse again.
                        SetActiveRows();
                    }
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message.ToString());
            }
        }

        public void SetFind()
        {
            try
            {
                // Sorting by the search column first means the position Find returns below matches
                // the grid's sorted row order.
                this.Sort(this.Columns[varSearchColIndex], System.ComponentModel.ListSortDirection.Ascending);
                // The field keeps the combined expression, so FilterExpression must be set again
                // before each call or the column prefix is added a second time.
                varFilterExpression = "[" + this.Columns[varSearchColIndex].DataPropertyName + "]" + varFilterExpression;
                DataRow[] dr = varDt.Select(varFilterExpression);

                if (dr.Length != 0)
                {
                    // The first matching row's first-column value is the key, and Find on the
                    // FieldName column turns it into a grid position.
                    ActiveRow = bs.Find(this.Columns[varFieldName].DataPropertyName, dr[0][0]);
                    DisplayRow = Convert.ToInt32(dr[0][0]);
                    this.Rows[ActiveRow].Selected = true;
                    this.CurrentCell = this.Rows[ActiveRow].Cells[varFieldName1];
                }
                else
                    MessageBox.Show("No Record Found.", "Search Result", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                // Any exception here ends in this message, including a bad filter, a
                // SearchColIndex of -1, or a key that Find does not locate.
                MessageBox.Show("Input String Was Not In A Correct Format.", "Search Result");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only brackets BeginInit/EndInit and layout suspension; nothing is added to components,
        /// which stays null.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
