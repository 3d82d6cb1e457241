/*
 * Runs queued actions on a fixed pool of four background threads. Each thread polls its own
 * concurrent queue, and AddItem hands out work round-robin. Initialize must run before AddItem in
 * multithreaded mode, because the context array starts out empty. AddItem returns the chosen
 * worker's managed thread id, which callers later pass to IsCurrentThreadWorkerThread. When
 * RunMultithreaded is false, work runs inline on the caller's thread.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Mutation.Halo.Rendering
{
    public class AsyncRenderWorkerWorkItem
    {
        public Action WorkItemFunction;
    }

    public class AsyncRenderWorkerThreadContext
    {
        /// <summary>
        /// Stays -1 until the new thread starts running ProcessWorkItems and stores its own id, so
        /// id lookups made before that point find no match.
        /// </summary>
        public int ThreadId { get; private set; } = -1;
        public bool ShouldExit { get; set; } = false;
        public ConcurrentQueue<AsyncRenderWorkerWorkItem> WorkQueue { get; private set; } = new ConcurrentQueue<AsyncRenderWorkerWorkItem>();
        public Thread WorkerThread { get; private set; }

        public void StartWorkerThread()
        {
            WorkerThread = new Thread(ProcessWorkItems);
            // The context itself is passed as the start argument so the static loop can reach its
            // queue and exit flag.
            WorkerThread.Start(this);
        }

        private static void ProcessWorkItems(object arg)
        {
            var context = (AsyncRenderWorkerThreadContext)arg;
            context.ThreadId = Thread.CurrentThread.ManagedThreadId;

            // Each pass runs at most one item and then sleeps about 1 ms, so a worker with a
            // backlog handles roughly one item per millisecond and a long item delays everything
            // behind it in that queue.
            while (!context.ShouldExit)
            {
                if (context.WorkQueue.Count > 0)
                {
                    AsyncRenderWorkerWorkItem item;
                    if (context.WorkQueue.TryDequeue(out item))
                    {
                        item.WorkItemFunction();
                    }
                }

                Thread.Sleep(1);
            }
        }
    }

    public static class AsyncRenderWorker
    {
        private static readonly int MaxThreadCount = 4;

        /// <summary>
        /// Filled by Initialize; until then every slot is null.
        /// </summary>
        private static AsyncRenderWorkerThreadContext[] threadContext = new AsyncRenderWorkerThreadContext[MaxThreadCount];
        private static int nextWorkerThread = 0;

        public static bool RunMultithreaded { get; set; } = true;

        public static void Initialize()
        {
            for (int i = 0; i < threadContext.Length; i++)
            {
                threadContext[i] = new AsyncRenderWorkerThreadContext();
                threadContext[i].StartWorkerThread();
            }
        }

        public static void Cleanup()
        {
            for (int i = 0; i < threadContext.Length; i++)
            {
                // Only raises the flags and does not wait; each thread stops after its current
                // item and sleep.
                threadContext[i].ShouldExit = true;
            }
        }

        public static int AddItem(Action workerFunction)
        {
            if (!RunMultithreaded)
            {
                workerFunction();
                // -1 tells callers the work already ran inline; IsCurrentThreadWorkerThread treats
                // -1 as meaning any worker.
                return -1;
            }
            else
            {
                // Round-robin: with four contexts, calls 0,1,2,3,4 go to workers 0,1,2,3,0.
                var threadIndex = (nextWorkerThread++) % threadContext.Length;
                threadContext[threadIndex].WorkQueue.Enqueue(new AsyncRenderWorkerWorkItem()
                {
                    WorkItemFunction = workerFunction
                });

                // This is -1 if the chosen worker has not yet recorded its id.
                return threadContext[threadIndex].ThreadId;
            }
        }

        public static bool IsCurrentThreadWorkerThread(int threadId = -1)
        {
            if (!RunMultithreaded)
                return true;

            // A specific id is compared directly; with -1, every worker's id is scanned.
            if (threadId != -1)
                return Thread.CurrentThread.ManagedThreadId == threadId;

            for (int i = 0; i < threadContext.Length; i++)
                if (Thread.CurrentThread.ManagedThreadId == threadContext[i].ThreadId)
                    return true;

            return false;
        }
    }
}
