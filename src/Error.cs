/*
 * Exception the controls throw when no row is selected or text isn't numeric.
 */
namespace WinFormsLibrary1
{
    public class Error : Exception
    {
        string message;

        public Error(string text) : base(text)
        {
            message = text;
        }
    }
}
