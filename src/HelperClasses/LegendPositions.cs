/*
 * Four legend placements: top, bottom, left and right.
 */
namespace WinFormsLibrary1.HelperClasses;

public enum LegendPositions
{
    Top,
    Bottom,
    Left,
    Right
}
