namespace Wintoys.Data.Payloads;

/// <summary>
/// The app an action runs on, and how the action ended.
/// </summary>
public record ProcessPayload
{
    public string DisplayName { get; set; }
    public string FullName { get; set; }
    public bool NotFound { get; set; }
    public bool Uninstalled { get; set; }
}
