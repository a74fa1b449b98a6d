using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Wintoys.Core;
using Wintoys.Data.Entities;

namespace Wintoys
{
    /// <summary>
    /// Holds the welcome tip and shows each toast from ToastHub as an InfoBar until it is closed.
    /// </summary>
    public sealed partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            ToastHub.ToastAdded += toast => DispatcherQueue.TryEnqueue(() => Show(toast));
        }

        private void Show(Toast toast)
        {
            // ToastSeverity follows InfoBarSeverity's order.
            var bar = new InfoBar() { Severity = (InfoBarSeverity)toast.Severity, Title = toast.Title, Message = toast.Message, IsClosable = toast.IsClosable, IsOpen = true };

            bar.Closed += (_, _) =>
            {
                Toasts.Children.Remove(bar);
                ToastHub.Remove(toast);
            };

            Toasts.Children.Add(bar);
        }
    }
}
