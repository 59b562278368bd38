// Stands for the phone's network: every HTTP request the app makes (HttpClient and the SignalR client) goes to the
// backend stand-in in the setting JALRAREN_API (default http://127.0.0.1:5080), with its path and query and the
// original host in the Host header. Requests in flight are counted so the device can wait for the app to settle.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;

namespace DeviceHost
{
    public static class HttpRedirect
    {
        static int inFlight;
        static IDisposable subscription;

        public static Uri Api { get; set; } = new Uri(Environment.GetEnvironmentVariable("JALRAREN_API") ?? "http://127.0.0.1:5080");

        public static int InFlight => Volatile.Read(ref inFlight);

        public static void Install()
        {
            subscription ??= DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    listener.Subscribe(new Observer<KeyValuePair<string, object>>(OnEvent));
                }
            }));
        }

        static void OnEvent(KeyValuePair<string, object> e)
        {
            if (e.Key != "System.Net.Http.HttpRequestOut.Start" && e.Key != "System.Net.Http.HttpRequestOut.Stop")
            {
                return;
            }
            var request = (HttpRequestMessage)e.Value.GetType().GetProperty("Request").GetValue(e.Value);
            // A long poll (SignalR's /poll) waits for news by design: it does not keep the app busy.
            bool counted = !request.RequestUri.AbsolutePath.EndsWith("/poll");
            if (e.Key.EndsWith(".Start"))
            {
                request.Headers.Host = request.RequestUri.Authority;
                request.RequestUri = new Uri(Api, request.RequestUri.PathAndQuery);
                if (counted)
                {
                    Interlocked.Increment(ref inFlight);
                }
            }
            else if (counted)
            {
                Interlocked.Decrement(ref inFlight);
            }
        }

        class Observer<T> : IObserver<T>
        {
            readonly Action<T> next;

            public Observer(Action<T> next)
            {
                this.next = next;
            }

            public void OnNext(T value) => next(value);

            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }
        }
    }
}
