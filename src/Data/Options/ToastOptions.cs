/*
 * Holds a toast's text; ToastHub copies Message into the Toast it builds.
 */
namespace Wintoys.Data.Options;

public class ToastOptions
{
    public string Message { get; set; }
}
