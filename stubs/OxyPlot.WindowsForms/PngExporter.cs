// Stand-in for the OxyPlot.WindowsForms package, which is not served here: only the members that
// PDFHistogram calls. The drawing is handed on to OxyPlot.SkiaSharp's PngExporter.
using System.IO;

namespace OxyPlot.WindowsForms;

/// <summary>
/// Exports a plot model to a PNG image of the given size in pixels.
/// </summary>
public class PngExporter
{
    public int Width { get; set; }
    public int Height { get; set; }

    public void Export(IPlotModel model, Stream stream)
    {
        new OxyPlot.SkiaSharp.PngExporter { Width = Width, Height = Height }.Export(model, stream);
    }
}
