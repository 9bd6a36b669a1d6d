/*
 * Builds one window from the library's list, numeric text field and table controls, all fed from a
 * fixed list of four students. A button press writes three PDF reports into the current folder.
 * Main has to set the PDFsharp font resolver before any PDF is produced. WritePdfs runs only from
 * the button's Click handler, and each of its three exports reads the same student list in its own
 * shape: a plain string grid, a column layout driven by property names, and chart series counted
 * by group and course.
 */
using OxyPlot.Legends;
using PdfSharp.Fonts;
using PdfSharp.Snippets.Font;
using WinFormsLibrary1;
using WinFormsLibrary1.HelperClasses;

namespace Example;

/// <summary>
/// One form with the library's three controls and a button that writes its three PDF files.
/// </summary>
public static class Program
{
    /// <summary>
    /// Both the controls and the PDFs read this one list: four students in two groups, spread over
    /// courses 1 to 3.
    /// </summary>
    private static readonly List<Student> students = new()
    {
        new Student { Number = 1, Group = "ПИбд-21", FullName = "Иванов Иван", Course = 1 },
        new Student { Number = 2, Group = "ПИбд-21", FullName = "Петров Пётр", Course = 2 },
        new Student { Number = 3, Group = "ПИбд-31", FullName = "Сидорова Анна", Course = 2 },
        new Student { Number = 4, Group = "ПИбд-31", FullName = "Смирнов Олег", Course = 3 }
    };

    [STAThread]
    public static void Main()
    {
        // On Linux PDFsharp finds no fonts by itself: the program sets a font resolver once.
        GlobalFontSettings.FontResolver = new FailsafeFontResolver();

        var list = new List { Location = new Point(0, 0) };
        // The list shows only the names, so its selected item is a string, not the Student.
        list.ListSet(students.Select(student => student.FullName).ToArray());
        // The field shows the number of students, here 4.
        var text = new TextComponent { Location = new Point(270, 0), TextValue = students.Count };
        var table = new TableComponent { Dock = DockStyle.Bottom, Height = 250 };
        // Each tuple pairs a header with a Student property name, and the table fills that column
        // from the property of that name.
        table.ConfigureColumns(new List<(string, string, float)>
        {
            ("Номер", "Number", 1), ("ФИО", "FullName", 3), ("Группа", "Group", 2), ("Курс", "Course", 1)
        });
        table.FillData(students);
        var button = new Button { Text = "Создать PDF", Location = new Point(700, 80), AutoSize = true };
        button.Click += (sender, e) => WritePdfs();

        var form = new Form { Text = "WinFormsLibrary1", ClientSize = new Size(900, 480) };
        form.Controls.AddRange(new Control[] { list, text, button, table });
        Application.Run(form);
    }

    private static void WritePdfs()
    {
        // The files go to the folder the program runs in, and the closing message reports this
        // path.
        var folder = Environment.CurrentDirectory;

        // Row 0 holds the headers, so four students need a 5 by 3 grid, and Course is turned into
        // text to fit the string cells.
        var cells = new string[students.Count + 1, 3];
        (cells[0, 0], cells[0, 1], cells[0, 2]) = ("ФИО", "Группа", "Курс");
        for (int i = 0; i < students.Count; i++)
            (cells[i + 1, 0], cells[i + 1, 1], cells[i + 1, 2]) = (students[i].FullName, students[i].Group, students[i].Course.ToString());
        new PDFTable().GeneratePdf(new PdfDocumentData(Path.Combine(folder, "table.pdf"), "Студенты", new List<string[,]> { cells }));

        // The last item of every column is 0 here; the tests show that a 1 makes a header cell
        // also cover the next column's header.
        new PDFTableCustom().GeneratePDFWithHead(new PDFTableSettings<Student>
        {
            FilePath = Path.Combine(folder, "students.pdf"),
            DocumentTitle = "Студенты",
            Columns = new() { ("Номер", 2, "Number", 0), ("ФИО", 5, "FullName", 0), ("Группа", 3, "Group", 0), ("Курс", 2, "Course", 0) },
            HeaderRowHeight = 1,
            DataRowHeight = 0.7f,
            DataList = students
        });

        // Counts students per group and course: ПИбд-21 gives {"1 курс": 1, "2 курс": 1} and
        // ПИбд-31 gives {"2 курс": 1, "3 курс": 1}, so the two series have different keys.
        var chart = students.GroupBy(student => student.Group).Select(group => new ChartData
        {
            SeriesName = group.Key,
            Data = group.GroupBy(student => student.Course).ToDictionary(course => $"{course.Key} курс", course => (double)course.Count())
        }).ToList();
        new PDFHistogram().CreateHistogramPdf(Path.Combine(folder, "histogram.pdf"), "Студенты", "Студенты по курсам",
            LegendPosition.RightTop, chart);

        // If any of the three exports throws, the exception leaves the Click handler before this
        // message is shown.
        MessageBox.Show($"PDF-файлы table.pdf, students.pdf и histogram.pdf записаны в папку {folder}");
    }
}
