namespace WinFormsLibrary1
{
    public partial class List : UserControl
    {
        public List()
        {
            InitializeComponent();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each string becomes one item added after any existing ones; nothing is cleared first, so
        /// call ClearList to replace the contents.
        /// </summary>
        public void ListSet(string[] strings)
        {
            foreach (var i in strings)
            {
                listView1.Items.Add(i);
            }
        }

        public void ClearList()
        {
            listView1.Items.Clear();
        }

        /// <summary>
        /// Получить или задать текст выбранного элемента.
        /// </summary>
        public string SelectedItem
        {
            // With no selection this yields an empty string rather than null, so callers cannot
            // tell "nothing selected" from an item whose text is empty.
            get
            {
                if (listView1.SelectedItems.Count > 0)
                {
                    return listView1.SelectedItems[0].Text;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Null or empty values, and a list with no selection, are ignored; otherwise this
                // renames the first selected item.
                if (value != null && !value.Equals(string.Empty) && listView1.SelectedItems.Count > 0)
                {
                    listView1.SelectedItems[0].Text = value;
                }
            }
        }

        /// <summary>
        /// Событие после изменения выбранного значения в listView1
        /// </summary>
        public event EventHandler SelectedElementChange
        {
            // Handlers attach straight to listView1.SelectedIndexChanged, so they receive
            // listView1 as sender.
            add
            {
                listView1.SelectedIndexChanged += value;
            }
            remove
            {
                listView1.SelectedIndexChanged -= value;
            }
        }
    }
}
