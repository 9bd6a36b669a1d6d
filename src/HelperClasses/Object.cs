/*
 * Plain data holder for a number, name and description, all set by its single constructor and
 * writable afterwards.
 */
namespace WinFormsLibrary1.HelperClasses
{
    public class Object
    {
        public int number { get; set; }
        public string name { get; set; }
        public string description { get; set; }

        public Object(int n, string name, string desc)
        {
            this.number = n;
            this.name = name;
            description = desc;
        }
    }
}
