/*
 * Writes a PDF of one or more plain grid tables with MigraDoc. GeneratePdf checks the file name,
 * title and table list, then puts the title in a bold centred paragraph. Each string grid then
 * becomes a bordered table of fixed 3 cm columns, followed by an empty spacer paragraph. Finally
 * the document is rendered and saved. The component keeps no state between calls.
 */
using System.ComponentModel;
using System.Text;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using WinFormsLibrary1.HelperClasses;

namespace WinFormsLibrary1;

public partial class PDFTable : Component
{
    public PDFTable()
    {
        InitializeComponent();
        // Registers code-page encodings that PDFsharp needs.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Designer constructor: adds this component to the given container, so it is disposed along
    /// with it.
    /// </summary>
    public PDFTable(IContainer container)
    {
        container.Add(this);

        InitializeComponent();
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Сгенерировать pdf документ
    /// </summary>
    /// <param name="pdfData">Данные для документа</param>
    /// <exception cref="ArgumentException">Если данные не заполнены</exception>
    public void GeneratePdf(PdfDocumentData pdfData)
    {
        // Names and titles that are only whitespace are rejected as well.
        if (string.IsNullOrWhiteSpace(pdfData.FileName))
            throw new ArgumentException("Имя файла не должно быть пустым.");
        if (string.IsNullOrWhiteSpace(pdfData.DocumentTitle))
            throw new ArgumentException("Название документа не должно быть пустым.");
        if (pdfData.Tables == null || pdfData.Tables.Count == 0)
            throw new ArgumentException("Необходимо передать хотя бы одну таблицу.");

        Document document = new Document();
        Section section = document.AddSection();

        Paragraph titleParagraph = section.AddParagraph();
        titleParagraph.AddFormattedText(pdfData.DocumentTitle, TextFormat.Bold);
        titleParagraph.Format.Alignment = ParagraphAlignment.Center;
        // Empty paragraph separates the title from the first table.
        section.AddParagraph();

        foreach (string[,] tableData in pdfData.Tables)
        {

            Table table = section.AddTable();

            // Dimension 1 is the column count and dimension 0 the row count. For a 3×4 grid this
            // gives four 3 cm columns, 12 cm wide in total.
            int columnCount = tableData.GetLength(1);
            for (int i = 0; i < columnCount; i++)
            {
                table.AddColumn(Unit.FromCentimeter(3));
            }


            table.Borders.Width = 0.75;
            table.Borders.Color = Colors.Black;

            int rowCount = tableData.GetLength(0);
            for (int row = 0; row < rowCount; row++)
            {
                Row tableRow = table.AddRow();
                for (int col = 0; col < columnCount; col++)
                {

                    tableRow.Cells[col].AddParagraph(tableData[row, col]);
                }
            }
            // Blank paragraph keeps consecutive tables apart.
            section.AddParagraph();
        }

        // The true argument asks for Unicode text output. RenderDocument must run before
        // PdfDocument can be saved.
        PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
        renderer.Document = document;
        renderer.RenderDocument();
        renderer.PdfDocument.Save(pdfData.FileName);
    }
}
