/*
 * Checks the Translations lookup and ToastHub's rule against showing the same toast twice.
 * Translations fill in arguments and give back unknown keys unchanged. Every Description key on
 * the enums in SizeUnit's namespace must have a real translation.
 */
using System.ComponentModel;
using System.Reflection;
using Wintoys.Core;
using Wintoys.Core.Constants;
using Wintoys.Data.Options;
using Wintoys.Strings;

namespace Wintoys.Tests;

public class ToastTests
{
    [Fact]
    public void Translations_fill_in_the_arguments()
    {
        Assert.Equal("Paint was closed.", Translations.Get("toast/apps/terminated", "Paint"));
    }

    [Fact]
    public void Translations_hold_every_description_key_of_the_constants()
    {
        // Collects the Description text of every public static field of every enum in SizeUnit's
        // namespace; fields without the attribute give null and are dropped by OfType.
        var keys = typeof(SizeUnit).Assembly.GetTypes()
            .Where(type => type.IsEnum && type.Namespace == typeof(SizeUnit).Namespace)
            .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static))
            .Select(field => field.GetCustomAttribute<DescriptionAttribute>()?.Description)
            .OfType<string>()
            .ToList();

        Assert.Contains("shared/size/megabyte", keys);
        Assert.Equal("MB", Translations.Get("shared/size/megabyte"));
        // A missing key comes back as itself, as the next test shows, so a result equal to its key
        // means no translation.
        Assert.All(keys, key => Assert.NotEqual(key, Translations.Get(key)));
    }

    [Fact]
    public void Translations_give_back_a_missing_key()
    {
        Assert.Equal("toast/no-such-text", Translations.Get("toast/no-such-text", "Paint"));
    }

    [Fact]
    public void An_equal_toast_is_shown_once_until_it_is_closed()
    {
        // close is false so toasts stay open and a repeat can be detected.
        using var toasts = new ToastRecorder(close: false);

        // The second warning is dropped as equal to the open one. The error differs in severity
        // and is shown. After the first warning is closed, the same warning shows again, giving
        // three toasts.
        ToastHub.ShowWarning(new ToastOptions() { Message = "Low space" }, "Test");
        ToastHub.ShowWarning(new ToastOptions() { Message = "Low space" }, "Test");
        ToastHub.ShowError(new ToastOptions() { Message = "Low space" }, "Test");
        ToastHub.Remove(toasts.Toasts[0]);
        ToastHub.ShowWarning(new ToastOptions() { Message = "Low space" }, "Test");
        // Closes the rest so no open toast carries into later tests.
        toasts.Toasts.ForEach(ToastHub.Remove);

        Assert.Equal([ToastSeverity.Warning, ToastSeverity.Error, ToastSeverity.Warning], toasts.Toasts.Select(toast => toast.Severity));
    }
}
