/*
 * Shows a message box on the WPF UI thread from any thread, and Invoke blocks the caller until the
 * box is closed.
 */
using System.Windows;

namespace Common.MessageDialog
{
    public class MessageBoxWorker
    {
        public static MessageBoxWorker Instance { get; } = new MessageBoxWorker();

        public void ShowMessage(string text, string caption)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MessageBox.Show(text, caption);
            });
        }
    }
}
