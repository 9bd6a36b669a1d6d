/*
 * Plain record of a student's number, group, full name and course.
 */
namespace WinFormsLibrary1.HelperClasses;

public class Student
{
    public int Number { get; set; }
    public string Group { get; set; }
    public string FullName { get; set; }
    public int Course { get; set; }
}
