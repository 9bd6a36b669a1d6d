/*
 * Input for PDFTable.GeneratePdf: a file name, a title and tables, each a string grid indexed
 * [row, column]. The constructor rejects nulls, and GeneratePdf rejects empty values.
 */
namespace WinFormsLibrary1.HelperClasses
{
    public class PdfDocumentData
    {
        public string FileName { get; set; }
        public string DocumentTitle { get; set; }
        public List<string[,]> Tables { get; set; }

        public PdfDocumentData(string fileName, string documentTitle, List<string[,]> tables)
        {
            FileName = fileName ?? throw new ArgumentNullException(nameof(fileName));
            DocumentTitle = documentTitle ?? throw new ArgumentNullException(nameof(documentTitle));
            Tables = tables ?? throw new ArgumentNullException(nameof(tables));
        }
    }
}
