namespace Wintoys.Data.Messages;

/// <summary>
/// Apps were installed or removed outside the program.
/// </summary>
public class AppsExternalChanged;
