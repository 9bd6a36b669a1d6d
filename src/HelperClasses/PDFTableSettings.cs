/*
 * Input for PDFTableCustom.GeneratePDFWithHead: output path, title, column definitions, header and
 * data row heights in centimetres, and the items of T to print.
 */
namespace WinFormsLibrary1.HelperClasses;

public class PDFTableSettings<T>
{
    public string FilePath { get; set; }

    public string DocumentTitle { get; set; }

    public List<(string title, float width, string propertyName, int mergeWidth)> Columns { get; set; }

    public float HeaderRowHeight { get; set; }

    public float DataRowHeight { get; set; }

    public List<T> DataList { get; set; }
}
