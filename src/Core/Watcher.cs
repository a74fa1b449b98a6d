/*
 * Bridges a WQL event query to a .NET event: Start opens a local CIM session on first use,
 * subscribes to the query in the chosen namespace and registers this object as observer, so each
 * arriving result is raised through Fired. Stop releases only the subscription and keeps the
 * session for a later Start, while Dispose releases both. Error and completion notifications are
 * ignored.
 */
using System;
using Microsoft.Management.Infrastructure;
using Microsoft.Management.Infrastructure.Generic;

namespace Wintoys.Core
{
    public class Watcher : IObserver<CimSubscriptionResult>, IDisposable
    {
        private CimSession Session;
        private CimAsyncMultipleResults<CimSubscriptionResult> Observable;
        private IDisposable Subscription;
        private WatcherStatus Status;
        private bool Disposed;
        public event EventHandler<CimSubscriptionResult> Fired;
        internal enum WatcherStatus { Default, Started, Stopped }
        private string Namespace { get; set; }
        private string Query { get; set; }

        public Watcher(string query, string root = @"root\cimv2")
        {
            Status = WatcherStatus.Default;
            Namespace = root;
            Query = query;
        }

        public void Start()
        {
            // Passing null creates a session to the local computer, and the same session is reused
            // by later Start calls until Dispose.
            Session ??= CimSession.Create(null);
            Observable = Session.SubscribeAsync(Namespace, "WQL", Query);
            if (Status == WatcherStatus.Started) return;
            Subscription = Observable?.Subscribe(this);
            Status = WatcherStatus.Started;
        }

        public void Stop()
        {
            // Calling Stop twice, before Start, or after Dispose does nothing.
            if (Disposed || Status != WatcherStatus.Started) return;
            Subscription?.Dispose();
            Status = WatcherStatus.Stopped;
        }

        public void OnNext(CimSubscriptionResult value)
        {
            Fired?.Invoke(this, value);
        }

        public void OnCompleted() { }

        public void OnError(Exception error) { }

        protected virtual void Dispose(bool disposing)
        {
            Disposed = true;
            if (!disposing) return;
            Subscription?.Dispose();
            Session?.Dispose();
            Subscription = null;
            Session = null;
            Status = WatcherStatus.Default;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
