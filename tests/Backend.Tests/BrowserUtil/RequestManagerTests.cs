using System.Collections.Generic;
using System.Threading;
using BrowserUtil;
using Xunit;

namespace Backend.Tests.BrowserUtil
{
    // The download queue's processor side. Items (IDownloadableThumbnail) carry a WPF ImageSource and can't be
    // made on .NET 10 on Linux, so these tests drive the pump with an empty request stack.
    public class RequestManagerTests
    {
        private class Processor : IThumbnailProcessor
        {
            public bool Allocated { get; set; }
            public void Process(List<IDownloadableThumbnail> list) { }
        }

        private class Factory : IThumbnailProcessorFactory
        {
            public readonly List<Processor> Made = new List<Processor>();
            public IThumbnailProcessor CreateProcessor()
            {
                Processor p = new Processor();
                lock (Made) Made.Add(p);
                return p;
            }
            public int Count { get { lock (Made) return Made.Count; } }
        }

        private static bool WaitFor(System.Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(10);
            return condition();
        }

        // The pump's BackgroundWorker never completes; run on a thread of its own, away from xunit's synchronization
        // context, which would wait for it.
        [Fact]
        public void PoolFillsToItsLimitDropsExtrasWhenLoweredAndStopBlocksThePump()
        {
            System.Exception failure = null;
            Thread thread = new Thread(() => { try { PumpRun(); } catch (System.Exception e) { failure = e; } });
            thread.Start();
            thread.Join();
            if (failure != null) throw failure;
        }

        private static void PumpRun()
        {
            Factory factory = new Factory();
            RequestManager manager = new RequestManager(factory) { PumpFrequency = 5, MaxConcurrentDownloadProcessor = 4 };
            manager.StartPumpRequest();
            Assert.True(WaitFor(() => factory.Count == 4));

            manager.MaxConcurrentDownloadProcessor = 1;
            Thread.Sleep(100);
            manager.MaxConcurrentDownloadProcessor = 3;
            // The pool was trimmed to one, so two new processors fill it to three again.
            Assert.True(WaitFor(() => factory.Count == 6));

            manager.StopPumpRequest();
            Thread.Sleep(50);
            manager.MaxConcurrentDownloadProcessor = 10;
            Thread.Sleep(100);
            Assert.Equal(6, factory.Count);
            // Processors that got no work were freed again.
            foreach (Processor p in factory.Made) Assert.False(p.Allocated);
        }
    }
}
