using Wintoys.Core.Constants;
using Wintoys.Data.Entities;
using Wintoys.Data.Options;

namespace Wintoys.Core;

/// <summary>
/// Builds toasts and hands them to the main window, which shows each until it is closed. A toast equal
/// to one still shown is dropped. Callable from any thread.
/// </summary>
public static class ToastHub
{
    private static readonly List<Toast> Shown = [];

    /// <summary>
    /// Raised on the caller's thread for each toast to show.
    /// </summary>
    public static event Action<Toast> ToastAdded;

    public static void ShowSucess(ToastOptions options, string sender) => Show(ToastSeverity.Success, options, sender);

    public static void ShowWarning(ToastOptions options, string sender) => Show(ToastSeverity.Warning, options, sender);

    public static void ShowError(ToastOptions options, string sender) => Show(ToastSeverity.Error, options, sender);

    /// <summary>
    /// Called when a toast is closed, so an equal one can be shown again.
    /// </summary>
    public static void Remove(Toast toast)
    {
        lock (Shown) Shown.Remove(toast);
    }

    private static void Show(ToastSeverity severity, ToastOptions options, string sender)
    {
        var toast = new Toast() { Severity = severity, Message = options.Message, IsClosable = true, Sender = sender };

        lock (Shown)
        {
            if (Shown.Contains(toast))
                return;

            Shown.Add(toast);
        }

        ToastAdded?.Invoke(toast);
    }
}
