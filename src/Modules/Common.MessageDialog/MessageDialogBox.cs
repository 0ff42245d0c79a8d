/*
 * Show passes the text to MessageBoxWorker's Instance, with an empty string as second argument.
 */
namespace Common.MessageDialog
{
    public static class MessageDialogBox
    {
        public static void Show(string text)
        {
            MessageBoxWorker.Instance.ShowMessage(text, string.Empty);
        }
    }
}
