/*
 * Renders a list of objects into a single-table PDF with MigraDoc, reading each cell from a public
 * property by name through reflection. GeneratePDFWithHead validates the settings and adds the
 * title as a Heading1 paragraph. It builds one column per settings entry, with widths in
 * centimetres, then a bold header row, then one row per DataList item, with the first cell of each
 * data row in bold. The table is added to the section once filled, then rendered and saved.
 */
using System.ComponentModel;
using System.Reflection;
using System.Text;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using MigraDoc.Rendering;
using WinFormsLibrary1.HelperClasses;

namespace WinFormsLibrary1;

public partial class PDFTableCustom : Component
{
    public PDFTableCustom()
    {
        InitializeComponent();
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    public PDFTableCustom(IContainer container)
    {
        container.Add(this);

        InitializeComponent();
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    public void GeneratePDFWithHead<T>(PDFTableSettings<T> settings)
    {
        // An empty DataList passes the check and yields a table holding only its header row.
        if (settings == null || string.IsNullOrEmpty(settings.FilePath) || string.IsNullOrEmpty(settings.DocumentTitle) ||
            settings.Columns == null || settings.Columns.Count == 0 || settings.DataList == null)
        {
            throw new ArgumentException("Заполнены не все необходимые данные для генерации документа.");
        }

        var document = new Document();
        var section = document.AddSection();

        section.AddParagraph(settings.DocumentTitle, "Heading1");

        var table = new Table();
        table.Borders.Width = 0.75;


        foreach (var column in settings.Columns)
        {
            // Width is in centimetres.
            var width = column.width;

            var tableColumn = table.AddColumn(Unit.FromCentimeter(width));
            tableColumn.Format.Alignment = ParagraphAlignment.Center;
        }


        var headerRow = table.AddRow();
        headerRow.Height = Unit.FromCentimeter(settings.HeaderRowHeight);

        for (int i = 0; i < settings.Columns.Count; i++)
        {
            var header = settings.Columns[i].title;
            headerRow.Cells[i].AddParagraph(header);
            // MergeRight counts the extra cells to the right that this header spans: 0 keeps it in
            // one cell, while 1 makes it cover its own column and the next.
            headerRow.Cells[i].MergeRight = settings.Columns[i].mergeWidth;
            headerRow.Cells[i].Format.Font.Bold = true;
            headerRow.Cells[i].Format.Alignment = ParagraphAlignment.Center;
        }


        foreach (var item in settings.DataList)
        {
            var row = table.AddRow();
            row.Height = Unit.FromCentimeter(settings.DataRowHeight);

            for (int i = 0; i < settings.Columns.Count; i++)
            {
                var propertyName = settings.Columns[i].propertyName;
                // Lookup is by public, case-sensitive name and is repeated for every cell. A
                // missing name fails only when the first data row is built, so an empty DataList
                // never checks the names.
                var property = typeof(T).GetProperty(propertyName);
                if (property == null)
                {
                    throw new ArgumentException($"Свойство {propertyName} не найдено в классе {typeof(T).Name}.");
                }

                var value = property.GetValue(item);
                if (i == 0)
                { 
                    row.Cells[i].Format.Font.Bold = true;
                }
                // Null property values become empty cells.
                row.Cells[i].AddParagraph(value?.ToString() ?? "");
            }
        }

        section.Add(table);

        var pdfRenderer = new PdfDocumentRenderer(true) { Document = document };
        pdfRenderer.RenderDocument();
        pdfRenderer.Save(settings.FilePath);
    }
}
