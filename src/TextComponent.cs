/*
 * A digits-only text box paired with a check box, exposed together as a nullable int. Checking the
 * box clears the text and makes it read-only. TextValue returns null while the box is checked and
 * otherwise parses the text; setting it drives both controls. SelectedElementChange is raised by
 * changes to either control.
 */
namespace WinFormsLibrary1
{
    public partial class TextComponent : UserControl
    {

        public TextComponent()
        {
            InitializeComponent();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox1.Checked) 
            {
                textBox1.ReadOnly = true;
                textBox1.Clear();
            }
            else
            {
                textBox1.ReadOnly = false;
            }
               
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char num = e.KeyChar;

            // Control characters such as Backspace pass, and other non-digits are dropped. Text
            // that is pasted or set in code bypasses this filter.
            if (!Char.IsDigit(num) && !Char.IsControl(num))
                e.Handled = true;
        }

        /// <summary>
        /// Свойство для элемента textBox1
        /// </summary>
        public int? TextValue
        {
            get
            {
                if(!checkBox1.Checked)
                {
                    // Empty or unparseable text throws.
                    int result = -1;
                    // Digit-only text can still fail here: 3000000000 exceeds int.MaxValue and
                    // throws.
                    bool isNum = int.TryParse(textBox1.Text, out result);
                    if (!isNum)
                        throw new Error("Несоответсвие");
                    return result;
                }
                return null;
            }
            set
            {
                if(value == null)
                {
                    // If the box was unchecked, this runs checkBox1_CheckedChanged, which clears
                    // the text and locks the box.
                    checkBox1.Checked = true;
                    textBox1.Text = null;
                }
                else
                {
                    checkBox1.Checked = false;
                    textBox1.Text = value.ToString();
                }
            }
        }
        /// <summary>
        /// Событие после изменения галочки и значения в textBox1
        /// </summary>
        public event EventHandler SelectedElementChange
        {
            add
            {
                // One handler is attached to both controls, so a single user action can raise it
                // twice. Checking the box fires CheckedChanged, and also TextChanged if clearing
                // removes text.
                checkBox1.CheckedChanged += value;
                textBox1.TextChanged += value;
            }
            remove
            {
                checkBox1.CheckedChanged -= value;
                textBox1.TextChanged -= value;
            }
        }
    }
}
