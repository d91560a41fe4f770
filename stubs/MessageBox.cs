// Stand-in for the phone's System.Windows.MessageBox, not the real one: it shows the box on standard
// output and reads the pressed button as one line of standard input ("OK"; anything else or the end
// of input is Cancel, as the phone's Back key).
namespace System.Windows
{
    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("[MessageBox] " + caption + ": " + messageBoxText + (button == MessageBoxButton.OK ? " [OK]" : " [OK] [Cancel]"));
            return Console.ReadLine()?.Trim() == "OK" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}
