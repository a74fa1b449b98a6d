namespace Wintoys.Core.Config;

/// <summary>
/// Values kept out of the code: each is read from an environment variable of the same name. The SMTP
/// host and port default to the feedback mail server.
/// </summary>
public static class Secrets
{
    public static string SmtpPass => Environment.GetEnvironmentVariable("SMTP_PASS");

    public static string SmtpHost => Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.gmail.com";

    public static int SmtpPort => int.TryParse(Environment.GetEnvironmentVariable("SMTP_PORT"), out int port) ? port : 587;
}
