/*
 * Drives EmailService against a local SMTP server on a free loopback port. The server requires
 * authentication, refuses it on a plain connection and holds a self-signed certificate. The first
 * test waits for the delivered message text and the single success toast. The second test points
 * the settings at a port with no server and expects an error toast. A theory checks
 * EmailService.IsValid on three addresses.
 */
using System.Buffers;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;
using Wintoys.Core.Constants;
using Wintoys.Utils;

namespace Wintoys.Tests;

public class EmailServiceTests
{
    /// <summary>
    /// Completes Received with the first saved message as UTF-8 text; TrySetResult ignores any
    /// later ones, and every save answers Ok.
    /// </summary>
    private sealed class Inbox : MessageStore
    {
        public TaskCompletionSource<string> Received { get; } = new();

        public override Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
        {
            Received.TrySetResult(Encoding.UTF8.GetString(buffer.ToArray()));
            return Task.FromResult(SmtpResponse.Ok);
        }
    }

    /// <summary>
    /// Binding to port 0 makes the system pick an unused port, which is read back and released for
    /// the caller.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Sets the mail settings through process environment variables; the password matches the one
    /// the authenticator below accepts.
    /// </summary>
    private static void PointMailAt(int port)
    {
        Environment.SetEnvironmentVariable("SMTP_HOST", "127.0.0.1");
        Environment.SetEnvironmentVariable("SMTP_PORT", port.ToString());
        Environment.SetEnvironmentVariable("SMTP_PASS", "test-password");
    }

    private static X509Certificate2 LocalCertificate()
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        var names = new SubjectAlternativeNameBuilder();
        names.AddIpAddress(IPAddress.Loopback);
        request.CertificateExtensions.Add(names.Build());
        using X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
    }

    [Fact]
    public async Task Send_mails_the_feedback_over_STARTTLS_and_shows_the_success_toast()
    {
        using X509Certificate2 certificate = LocalCertificate();
        int port = FreePort();
        var inbox = new Inbox();
        var services = new SmtpServer.ComponentModel.ServiceProvider();
        services.Add(inbox);
        // Any user name passes as long as the password is the one PointMailAt sets.
        services.Add(new DelegatingUserAuthenticator((user, password) => password == "test-password"));
        // Authentication is required and not allowed in the clear, so sending succeeds only if the
        // client switches to TLS with STARTTLS before logging in.
        var options = new SmtpServerOptionsBuilder().ServerName("localhost")
            .Endpoint(endpoint => endpoint.Endpoint(new IPEndPoint(IPAddress.Loopback, port)).Certificate(certificate)
                .AuthenticationRequired(true).AllowUnsecureAuthentication(false))
            .Build();
        using var stop = new CancellationTokenSource();
        // The server runs in the background until the token is cancelled at the end of the test.
        Task server = new SmtpServer.SmtpServer(options, services).StartAsync(stop.Token);
        PointMailAt(port);
        // The test trusts its own certificate; the app's checks stay as they are.
#pragma warning disable SYSLIB0014
        ServicePointManager.ServerCertificateValidationCallback = (_, presented, _, _) => presented?.GetCertHashString() == certificate.GetCertHashString();
#pragma warning restore SYSLIB0014
        // With the default close setting, each toast is removed as soon as it is recorded, so none
        // stay open.
        using var toasts = new ToastRecorder();

        await EmailService.Send("user@example.com", "An idea", "Please sort apps by size.");

        // Fails with a timeout if no message arrives within 10 s, rather than hanging.
        string message = await inbox.Received.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Contains("From: user@example.com", message);
        Assert.Contains("Subject: An idea", message);
        Assert.Contains("Please sort apps by size.", message);
        // Single throws unless exactly one toast was shown.
        Assert.Equal((ToastSeverity.Success, "Thank you, your feedback was sent."), (toasts.Toasts.Single().Severity, toasts.Toasts.Single().Message));
        stop.Cancel();
    }

    [Fact]
    public async Task Send_without_a_server_shows_the_failure()
    {
        // A port just released has no listener, so the connection is refused; the toast text must
        // say so.
        PointMailAt(FreePort());
        using var toasts = new ToastRecorder();

        await EmailService.Send("user@example.com", "An idea", "Body");

        Assert.Equal(ToastSeverity.Error, toasts.Toasts.Single().Severity);
        Assert.Contains("refused", toasts.Toasts.Single().Message);
    }

    /// <summary>
    /// As asserted here, user@localhost is rejected while an empty address counts as valid.
    /// </summary>
    [Theory]
    [InlineData("user@example.com", true)]
    [InlineData("user@localhost", false)]
    [InlineData("", true)]
    public void IsValid_checks_the_address(string address, bool valid)
    {
        Assert.Equal(valid, EmailService.IsValid(address));
    }
}
