// Stands for Android's main Looper: the one UI thread, its message queue and the SynchronizationContext that
// async continuations resume on.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    public static class MainLooper
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static int pending;

        public static readonly Thread Thread = Start();

        // True when no message waits or runs.
        public static bool IsIdle => Volatile.Read(ref pending) == 0;

        public static bool IsCurrent => Thread.CurrentThread == Thread;

        public static void Post(Action action)
        {
            Interlocked.Increment(ref pending);
            queue.Add(action);
        }

        // Runs the action on the main thread and waits for it.
        public static void Send(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        static Thread Start()
        {
            var thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
            return thread;
        }

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // On a phone this ends the app; here it is shown and the loop goes on.
                    Trace.WriteLine("unhandled exception: " + e, "device");
                }
                Interlocked.Decrement(ref pending);
            }
        }

        class LooperContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainLooper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => MainLooper.Send(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
