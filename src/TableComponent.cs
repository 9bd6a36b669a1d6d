/*
 * Wraps a DataGridView as a single-selection, full-row grid that shows objects of any type by
 * matching each column's DataPropertyName to a property name through reflection. ConfigureColumns
 * defines the columns and must run first. FillData then reads each object's matching properties
 * into a row. GetSelectedObject reverses this, building a new T from the selected row's cells.
 * SelectedRowIndex reads or moves the single selection.
 */
using System.Collections;
using System.Linq;
using System.Reflection;

namespace WinFormsLibrary1
{
    public partial class TableComponent : UserControl
    {
        public DataGridView dataGridView1; 

        public TableComponent()
        {
            InitializeComponent();
            ConfigureDataGridView();
        }

        /// <summary>
        /// Runs after InitializeComponent, so these settings override the designer's. Fill sizing
        /// replaces displayed-cells sizing, and the grid allows a single selection with no new-row
        /// placeholder, so Rows.Count counts data rows only.
        /// </summary>
        private void ConfigureDataGridView()
        {
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }


        /// <summary>
        /// заполнить колонки в таблице
        /// </summary>
        /// <param name="columns">колонки</param>
        public void ConfigureColumns(List<(string Header, string PropertyName, float fillwidth)> columns)
        {
            dataGridView1.Columns.Clear();

            foreach (var column in columns)
            {
                // FillWeight is relative under Fill sizing. For example, weights 1, 1 and 2 give
                // the columns a quarter, a quarter and half of the width.
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = column.Header,
                    DataPropertyName = column.PropertyName,
                    FillWeight = column.fillwidth
                });
            }
        }

        /// <summary>
        /// очистить строки
        /// </summary>
        public void ClearRows()
        {
            dataGridView1.Rows.Clear();
        }

        /// <summary>
        /// Получить или задать выбранную строку
        /// </summary>
        public int SelectedRowIndex
        {
            get
            {
                // Throws when no row is selected, for example on an empty grid.
                return dataGridView1.SelectedRows[0].Index;
            }
            set
            {
                // Out-of-range indexes, including -1, are ignored and leave the current selection
                // unchanged.
                if (value >= 0 && value < dataGridView1.Rows.Count)
                {
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[value].Selected = true;
                }
            }
        }

        /// <summary>
        /// Получить объект из выбранной строки
        /// </summary>
        /// <typeparam name="T">класс</typeparam>
        /// <exception cref="Error">нет выбранной строки</exception>
        public T GetSelectedObject<T>() where T : new()
        {
            if (dataGridView1.SelectedRows.Count == 0)
                throw new Error("Нет выбранной строки.");
                

            var selectedRow = dataGridView1.SelectedRows[0];
            var obj = new T(); 
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                // Columns whose DataPropertyName matches no public property of T are skipped, so T
                // may have fewer properties than the grid has columns.
                var property = typeof(T).GetProperty(column.DataPropertyName);
                if (property != null)
                {
                    var value = selectedRow.Cells[column.Index].Value;
                    // A nullable property takes its underlying type, or null from a cell holding
                    // null; a null cell fails for other value-type properties.
                    var type = Nullable.GetUnderlyingType(property.PropertyType);
                    // Example: an int? property with a cell holding 5 is set to 5, and a null cell
                    // sets it to null. A string cell holding "5" also converts to an int property.
                    property.SetValue(obj, value == null && type != null ? null : Convert.ChangeType(value, type ?? property.PropertyType));
                }
            }
            return obj;
        }

        /// <summary>
        /// Заполнить таблицу
        /// </summary>
        /// <typeparam name="T">класс</typeparam>
        /// <param name="objects">элеметы</param>
        public void FillData<T>(List<T>? objects)
        {
            // Rows are cleared first, so a null or empty list leaves the grid empty.
            dataGridView1.Rows.Clear();

            if (objects == null || !objects.Any()) return;

            var columns = dataGridView1.Columns;

            foreach (var item in objects)
            {
                List<object?> values = new List<object?>();
                PropertyInfo[] properties = typeof(T).GetProperties();
                for (int i = 0; i < columns.Count; i++)
                {
                    // Every column must match a public property of T. First throws
                    // InvalidOperationException for a column with no match, whereas
                    // GetSelectedObject skips such a column.
                    IEnumerable<PropertyInfo> matches = properties.Where(p => p.Name == columns[i].DataPropertyName);
                    values.Add(matches.First().GetValue(item));
                }
                // Values are added in column order, so cell i holds the property named by column
                // i.
                dataGridView1.Rows.Add(values.ToArray());
            }

        }

        private void TableComponent_Load(object sender, EventArgs e)
        {

        }
    }
}
