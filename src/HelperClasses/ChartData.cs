/*
 * A named series mapping each category key to its bar value.
 */
namespace WinFormsLibrary1.HelperClasses;

public class ChartData
{
    public string SeriesName { get; set; }
    public Dictionary<string, double> Data { get; set; }
}
