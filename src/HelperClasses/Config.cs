/*
 * Plain settable holder for a column's header text, width, visibility flag and property name.
 */
namespace WinFormsLibrary1.HelperClasses
{
    public class Config
    {

        public string HeaderText { get; set; }
        public int Width { get; set; }
        public bool IsVisible { get; set; }
        public string PropertyName { get; set; }
    }
}
