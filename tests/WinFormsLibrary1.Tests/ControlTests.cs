/*
 * Drives the library's three controls inside a real, shown form and checks them through their
 * public members and through the inner WinForms controls they contain. xUnit builds a new instance
 * for each test, so each test gets its own form, and Dispose frees that form afterwards. Typing is
 * simulated by calling the protected OnKeyPress through reflection, so the library's key handlers
 * run without real keyboard input.
 */
using System.Reflection;
using WinFormsLibrary1;
using WinFormsLibrary1.HelperClasses;
using Xunit;

// WinForms controls are not safe to drive from several threads at once under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinFormsLibrary1.Tests;

public class ControlTests : IDisposable
{
    private readonly Form form = new Form();

    private T Show<T>(T control) where T : Control
    {
        // Showing the form creates the window handles the inner controls need before a test works
        // them.
        form.Controls.Add(control);
        form.Show();
        return control;
    }

    public void Dispose() => form.Dispose();

    [Fact]
    public void List_FillSelectRenameAndClear()
    {
        var list = Show(new List());
        var changes = 0;
        list.SelectedElementChange += (s, e) => changes++;
        list.ListSet(new[] { "Иванов", "Петров" });
        // Straight after filling, nothing is selected and the item reads as an empty string, not
        // null.
        Assert.Equal(string.Empty, list.SelectedItem);

        var view = list.Controls.OfType<ListView>().Single();
        // With nothing selected, setting SelectedItem leaves the items as they were.
        list.SelectedItem = "Сидоров";
        Assert.Equal(new[] { "Иванов", "Петров" }, view.Items.Cast<ListViewItem>().Select(item => item.Text));
        view.Items[1].Selected = true;
        Assert.Equal("Петров", list.SelectedItem);
        Assert.True(changes > 0);

        // Once an item is selected, setting SelectedItem renames that item instead of selecting
        // another.
        list.SelectedItem = "Сидоров";
        Assert.Equal("Сидоров", view.Items[1].Text);

        list.ClearList();
        Assert.Empty(view.Items);
        Assert.Equal(string.Empty, list.SelectedItem);
    }

    [Fact]
    public void TextComponent_ValueCheckboxTypingAndChange()
    {
        var field = Show(new TextComponent());
        var changes = 0;
        field.SelectedElementChange += (s, e) => changes++;
        var box = field.Controls.OfType<TextBox>().Single();

        field.TextValue = 42;
        Assert.Equal(42, field.TextValue);
        Assert.True(changes > 0);

        // Letters are blocked, while digits and backspace get through.
        Assert.False(KeyPress(box, 'a'));
        Assert.True(KeyPress(box, '7'));
        Assert.True(KeyPress(box, '\b'));

        // A null value ticks the checkbox, empties the box and makes it read-only.
        field.TextValue = null;
        Assert.Null(field.TextValue);
        Assert.True(field.Controls.OfType<CheckBox>().Single().Checked);
        Assert.Equal(string.Empty, box.Text);
        Assert.True(box.ReadOnly);
    }

    [Fact]
    public void TextComponent_TextThatIsNoNumberIsAnError()
    {
        var field = Show(new TextComponent());
        // Setting Text directly bypasses the key filter, so the mismatch only shows up when the
        // value is read.
        field.Controls.OfType<TextBox>().Single().Text = "12a";
        Assert.Equal("Несоответсвие", Assert.Throws<Error>(() => field.TextValue).Message);
    }

    /// <summary>
    /// Raises KeyPress on the box as typing does; true when the key gets through.
    /// </summary>
    private static bool KeyPress(TextBox box, char key)
    {
        var args = new KeyPressEventArgs(key);
        // OnKeyPress is protected, so it is looked up on Control and invoked; the handlers
        // attached by the library may set Handled.
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(box, new object[] { args });
        return !args.Handled;
    }

    /// <summary>
    /// Only three columns are set, so the students' Group has no column.
    /// </summary>
    private static TableComponent Students(TableComponent table)
    {
        table.ConfigureColumns(new List<(string, string, float)>
        {
            ("Номер", "Number", 1), ("ФИО", "FullName", 3), ("Курс", "Course", 1)
        });
        table.FillData(new List<Student>
        {
            new Student { Number = 1, Group = "ПИбд-21", FullName = "Иванов", Course = 2 },
            new Student { Number = 2, Group = "ПИбд-31", FullName = "Петров", Course = 3 }
        });
        return table;
    }

    [Fact]
    public void TableComponent_FillSelectReadAndClear()
    {
        var table = Students(Show(new TableComponent()));
        Assert.Equal(2, table.dataGridView1.Rows.Count);

        table.SelectedRowIndex = 1;
        Assert.Equal(1, table.SelectedRowIndex);
        var student = table.GetSelectedObject<Student>();
        // Group comes back null although it was filled, because the object is built again from the
        // table's columns only.
        Assert.Equal((2, "Петров", 3, (string?)null), (student.Number, student.FullName, student.Course, student.Group));

        table.ClearRows();
        Assert.Equal(0, table.dataGridView1.Rows.Count);

        table.ConfigureColumns(new List<(string, string, float)> { ("Оценка", "Mark", 1) });
        // A nullable property works as a column: the second Grade has no Mark and reads back as
        // null.
        table.FillData(new List<Grade> { new Grade { Mark = 5 }, new Grade() });
        table.SelectedRowIndex = 0;
        Assert.Equal(5, table.GetSelectedObject<Grade>().Mark);
        table.SelectedRowIndex = 1;
        Assert.Null(table.GetSelectedObject<Grade>().Mark);
    }

    public class Grade
    {
        public int? Mark { get; set; }
    }

    [Fact]
    public void TableComponent_SelectionOutOfRangeIsIgnoredAndNoSelectionIsAnError()
    {
        var table = Students(Show(new TableComponent()));
        table.SelectedRowIndex = 0;
        // Indexes 2 and -1 are outside the two rows, so both are ignored and row 0 stays selected.
        table.SelectedRowIndex = 2;
        table.SelectedRowIndex = -1;
        Assert.Equal(0, table.SelectedRowIndex);

        // With no row selected, reading the object throws the library's Error.
        table.dataGridView1.ClearSelection();
        Assert.Equal("Нет выбранной строки.", Assert.Throws<Error>(() => table.GetSelectedObject<Student>()).Message);
    }
}
