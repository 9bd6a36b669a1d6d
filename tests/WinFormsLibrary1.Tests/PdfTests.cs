/*
 * Checks the three PDF writers by producing real files in a fresh temporary folder for each test
 * and reading them back. Text is read through the external pdftotext program and structure through
 * PDFsharp's reader. The base class makes that folder the process working folder and in Dispose
 * switches back and deletes it. Anything a writer leaves in the working folder is therefore caught
 * by the checks that the folder holds only the PDF, or nothing at all. Blank paths, no tables,
 * unknown properties and empty series must each throw ArgumentException before any file is
 * written.
 */
using System.Diagnostics;
using System.Text;
using OxyPlot.Legends;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Snippets.Font;
using WinFormsLibrary1;
using WinFormsLibrary1.HelperClasses;
using Xunit;

namespace WinFormsLibrary1.Tests;

/// <summary>
/// Runs each test in a temporary working folder, where PDFHistogram also writes its chart image.
/// </summary>
public abstract class PdfTest : IDisposable
{
    /// <summary>
    /// Runs once, before the first test of any derived class, and sets the process-wide resolver.
    /// </summary>
    static PdfTest()
    {
        // Under Mono on Linux PDFsharp finds no fonts by itself; the hosting program chooses them.
        GlobalFontSettings.FontResolver = new FailsafeFontResolver();
    }

    /// <summary>
    /// Field initializers run before the constructor body, so this captures the folder in use
    /// before the test changes it.
    /// </summary>
    private readonly string workingFolder = Environment.CurrentDirectory;
    /// <summary>
    /// A random name under the temp folder, created as the test object is built.
    /// </summary>
    protected readonly string folder = Directory.CreateDirectory(
        Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    protected PdfTest() => Environment.CurrentDirectory = folder;

    public void Dispose()
    {
        // Switches back before deleting, so the process is not left inside a removed folder.
        Environment.CurrentDirectory = workingFolder;
        Directory.Delete(folder, true);
    }

    protected string File(string name) => Path.Combine(folder, name);

    /// <summary>
    /// The text of a PDF file, as pdftotext reads it.
    /// </summary>
    protected static string Text(string path)
    {
        // The quotes keep paths with spaces whole, "-" sends the text to standard output, and
        // UTF-8 keeps the Cyrillic words comparable.
        var start = new ProcessStartInfo("pdftotext", $"\"{path}\" -")
        {
            UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8
        };
        using var process = Process.Start(start)!;
        var text = process.StandardOutput.ReadToEnd();
        // Output is read to the end before waiting, so a full pipe cannot stall the child.
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return text;
    }
}

public class PDFTableTests : PdfTest
{
    [Fact]
    public void GeneratePdf_WritesTitleAndEveryTable()
    {
        var path = File("table.pdf");
        // Two tables, 2 by 2 and 1 by 1, and every cell plus the title must appear in the text.
        new PDFTable().GeneratePdf(new PdfDocumentData(path, "Ведомость", new List<string[,]>
        {
            new[,] { { "Группа", "Курс" }, { "ПИбд-21", "2" } },
            new[,] { { "Итого", "17" } }
        }));

        var text = Text(path);
        foreach (var word in new[] { "Ведомость", "Группа", "Курс", "ПИбд-21", "Итого", "17" })
            Assert.Contains(word, text);
    }

    [Fact]
    public void GeneratePdf_RejectsBlankNameAndNoTables()
    {
        var table = new[,] { { "1" } };
        // A path of one space is rejected, as is an empty table list.
        Assert.Throws<ArgumentException>(() => new PDFTable().GeneratePdf(
            new PdfDocumentData(" ", "Ведомость", new List<string[,]> { table })));
        Assert.Throws<ArgumentException>(() => new PDFTable().GeneratePdf(
            new PdfDocumentData(File("empty.pdf"), "Ведомость", new List<string[,]>())));
        Assert.Empty(Directory.GetFiles(folder));
    }
}

public class PDFTableCustomTests : PdfTest
{
    /// <summary>
    /// Every PDF holds one student row, and each test supplies its own columns.
    /// </summary>
    private PDFTableSettings<Student> Settings(params (string, float, string, int)[] columns) => new()
    {
        FilePath = File("custom.pdf"),
        DocumentTitle = "Студенты",
        Columns = columns.ToList(),
        HeaderRowHeight = 1,
        DataRowHeight = 0.7f,
        DataList = new List<Student> { new Student { Number = 7, Group = "ПИбд-21", FullName = "Иванов Иван", Course = 2 } }
    };

    [Fact]
    public void GeneratePDFWithHead_WritesHeaderAndRows()
    {
        var settings = Settings(("Номер", 2, "Number", 0), ("ФИО", 5, "FullName", 0), ("Группа", 3, "Group", 0));
        new PDFTableCustom().GeneratePDFWithHead(settings);

        var text = Text(settings.FilePath);
        foreach (var word in new[] { "Студенты", "Номер", "ФИО", "Группа", "7", "Иванов Иван", "ПИбд-21" })
            Assert.Contains(word, text);
    }

    [Fact]
    public void GeneratePDFWithHead_HeaderCellSpansMergeWidthColumns()
    {
        // A 1 on the first column makes "Студент" cover the second header, so "Скрытый" is not
        // drawn while the row data still is.
        var settings = Settings(("Студент", 2, "Number", 1), ("Скрытый", 5, "FullName", 0), ("Группа", 3, "Group", 0));
        new PDFTableCustom().GeneratePDFWithHead(settings);

        var text = Text(settings.FilePath);
        Assert.Contains("Студент", text);
        Assert.Contains("Иванов Иван", text);
        Assert.DoesNotContain("Скрытый", text);
    }

    [Fact]
    public void GeneratePDFWithHead_RejectsUnknownProperty()
    {
        // Height is not a Student property, and the message names both the property and the class.
        var settings = Settings(("Номер", 2, "Number", 0), ("Рост", 2, "Height", 0));
        var error = Assert.Throws<ArgumentException>(() => new PDFTableCustom().GeneratePDFWithHead(settings));
        Assert.Equal("Свойство Height не найдено в классе Student.", error.Message);
    }
}

public class PDFHistogramTests : PdfTest
{
    /// <summary>
    /// Builds a series from key and value pairs, and a repeated key would make ToDictionary throw.
    /// </summary>
    private static ChartData Series(string name, params (string key, double value)[] data) =>
        new ChartData { SeriesName = name, Data = data.ToDictionary(d => d.key, d => d.value) };

    private string Chart(string name, params ChartData[] series)
    {
        var path = File(name);
        new PDFHistogram().CreateHistogramPdf(path, "Отчёт", "Студенты по курсам", LegendPosition.RightTop, series.ToList());
        return path;
    }

    /// <summary>
    /// The bytes of the one image on the first page: its colours, then its transparency.
    /// </summary>
    private static byte[] Image(string path)
    {
        var page = PdfReader.Open(path, PdfDocumentOpenMode.Import).Pages[0];
        // Follows each XObject reference to its dictionary; Single fails unless exactly one of
        // them is an image.
        var image = page.Resources.Elements.GetDictionary("/XObject")!.Elements.Values
            .Select(item => (PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)item!).Value)
            .Single(item => item.Elements.GetName("/Subtype") == "/Image");
        // Joins the colour stream and the soft mask, so differences in transparency also make
        // images unequal.
        return image.Stream.Value.Concat(image.Elements.GetDictionary("/SMask")!.Stream.Value).ToArray();
    }

    [Fact]
    public void CreateHistogramPdf_WritesTitledPdfWithChart()
    {
        var path = Chart("chart.pdf", Series("ПИбд-21", ("1", 12), ("2", 9)), Series("ПИбд-22", ("1", 10), ("2", 11)));

        Assert.Equal("Отчёт", PdfReader.Open(path, PdfDocumentOpenMode.Import).Info.Title);
        Assert.Contains("Студенты по курсам", Text(path));
        Assert.NotEmpty(Image(path));
        // Only the PDF remains, so no chart image written along the way is left in the working
        // folder.
        Assert.Equal(new[] { path }, Directory.GetFiles(folder));
    }

    [Fact]
    public void CreateHistogramPdf_PlacesValuesByKeyAndShowsKeys()
    {
        // Swapping key order in series Б gives the same image, so values are placed by key;
        // renaming the keys changes the image because the keys are drawn.
        var ordered = Image(Chart("ordered.pdf", Series("А", ("1", 2), ("2", 5)), Series("Б", ("1", 2), ("2", 5))));
        var reordered = Image(Chart("reordered.pdf", Series("А", ("1", 2), ("2", 5)), Series("Б", ("2", 5), ("1", 2))));
        var renamed = Image(Chart("renamed.pdf", Series("А", ("x", 2), ("y", 5)), Series("Б", ("x", 2), ("y", 5))));

        Assert.Equal(ordered, reordered);
        Assert.NotEqual(ordered, renamed);
    }

    [Fact]
    public void CreateHistogramPdf_RejectsSeriesWithoutValues()
    {
        // The second series has no values, so its name appears in the message and no file is
        // written.
        var error = Assert.Throws<ArgumentException>(() => Chart("empty.pdf", Series("ПИбд-21", ("1", 3)), Series("ПИбд-22")));
        Assert.Equal("Набор данных для серии 'ПИбд-22' некорректен.", error.Message);
        Assert.Empty(Directory.GetFiles(folder));
    }
}
