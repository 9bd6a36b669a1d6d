using System.ComponentModel;
using System.Text;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using MigraDoc;
using MigraDoc.DocumentObjectModel;
using MigraDoc.Rendering;
using OxyPlot.Legends;
using WinFormsLibrary1.HelperClasses;

namespace WinFormsLibrary1;

public partial class PDFHistogram : Component
{
    public PDFHistogram()
    {
        InitializeComponent();
        // Registers code-page encodings once per process; PDFsharp needs them to write text.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    public PDFHistogram(IContainer container)
    {
        container.Add(this);

        InitializeComponent();
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Создание pdf документа с диграммой
    /// </summary>
    /// <param name="filePath">Путь к файлу</param>
    /// <param name="documentTitle">Заголовок документа</param>
    /// <param name="chartTitle">Загловок диаграммы</param>
    /// <param name="legendPosition">Расположение легенды</param>
    /// <param name="chartData">Данные диаграммы</param>
    public void CreateHistogramPdf(string filePath, string documentTitle, string chartTitle,
        LegendPosition legendPosition, List<ChartData> chartData)
    {
        if (string.IsNullOrEmpty(filePath))
            throw new ArgumentException("Путь к файлу не должен быть пустым.");
        if (string.IsNullOrEmpty(documentTitle))
            throw new ArgumentException("Название документа не должно быть пустым.");
        if (string.IsNullOrEmpty(chartTitle))
            throw new ArgumentException("Заголовок диаграммы не должен быть пустым.");
        if (chartData == null || chartData.Count == 0)
            throw new ArgumentException("Набор данных не должен быть пустым.");
        // Every series must have a name and at least one value, or the whole call fails before any
        // file is written.
        foreach (var series in chartData)
        {
            if (string.IsNullOrEmpty(series.SeriesName) || series.Data == null || series.Data.Count == 0)
                throw new ArgumentException($"Набор данных для серии '{series.SeriesName}' некорректен.");
        }

        var plotModel = new PlotModel { Title = chartTitle };
        // The keys are the categories, each shown once in the order first met.
        var categories = chartData.SelectMany(series => series.Data.Keys).Distinct().ToList();
        var categoryAxis = new CategoryAxis { Position = AxisPosition.Left };
        categoryAxis.Labels.AddRange(categories);
        plotModel.Axes.Add(categoryAxis);
        foreach (var series in chartData)
        {
            var barSeries = new BarSeries { Title = series.SeriesName };
            // Each value stands at its own key's category.
            foreach (var item in series.Data)
            {
                barSeries.Items.Add(new BarItem(item.Value, categories.IndexOf(item.Key)));
            }
            plotModel.Series.Add(barSeries);
        }

        // The legend sits outside the plot area at the given position, listed vertically.
        AddLegend(plotModel, legendPosition);

        var pngExporter = new PngExporter { Width = 600, Height = 400 };
        // The chart goes through a file of this call's own in the current working directory.
        var chartFile = $"chart-{Guid.NewGuid():N}.png";
        using (var ms = new MemoryStream())
        {
            pngExporter.Export(plotModel, ms);
            File.WriteAllBytes(chartFile, ms.ToArray());
        }

        var document = new Document();
        document.Info.Title = documentTitle;
        document.Info.Subject = "Гистограмма";
        var section = document.AddSection();

        section.AddParagraph(chartTitle, "Heading1");
        // MigraDoc reads the image only when rendering, so the file must still exist until
        // RenderDocument has finished.
        var image = section.AddImage(chartFile);
        // Width is fixed at 15 cm; height scales with the 600 by 400 pixel image.
        image.Width = Unit.FromCentimeter(15);

        var renderer = new PdfDocumentRenderer(true) { Document = document };
        try
        {
            renderer.RenderDocument();
            renderer.PdfDocument.Save(filePath);
        }
        finally
        {
            // The image is removed whether or not rendering and saving succeed.
            File.Delete(chartFile);
        }
    }

    /// <summary>
    /// Добавляет легенду
    /// </summary>
    private void AddLegend(PlotModel plotModel, LegendPosition legendPosition)
    {

        var legend = new Legend
        {
            LegendPlacement = LegendPlacement.Outside,
            LegendPosition = legendPosition,
            LegendOrientation = LegendOrientation.Vertical
        };

        plotModel.Legends.Add(legend);
    }

}
