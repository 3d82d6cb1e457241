/*
 * Tracks a renderable's GPU resource setup through Uninitialized, InitializationQueued,
 * InitializationStarted, and then Initialized or Error. The async path queues
 * Renderable.InitializeGraphics on AsyncRenderWorker and reports false until the state reaches
 * Initialized. BeginInitialization and EndInitialization move the state into Started and into the
 * final outcome. A set RuntimeError blocks both Ensure methods, and ResetState returns the state
 * to Uninitialized.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.Interfaces;
using System;

namespace Mutation.Halo.Rendering
{
    public class TagRenderState
    {
        public IRenderable Renderable { get; private set; }
        public RenderState State { get; private set; } = RenderState.Uninitialized;
        public bool RuntimeError { get; set; } = false;

        private object stateLock = new object();
        private int workerThreadId = -1;

        public TagRenderState(IRenderable renderable)
        {
            Renderable = renderable;
        }

        /// <summary>
        /// The synchronous variant calls InitializeGraphics directly and returns its result without
        /// changing State itself.
        /// </summary>
        public bool EnsureResourcesAreInitialized(RenderManager manager, params object[] args)
        {
            if (RuntimeError)
                return false;

            if (State == RenderState.Initialized)
                return true;

            // Error blocks further attempts until ResetState runs.
            if (State == RenderState.InitializationStarted || State == RenderState.InitializationQueued || State == RenderState.Error)
                return false;

            return Renderable.InitializeGraphics(manager, args);
        }
        public bool EnsureResourcesAreInitializeAsync(RenderManager manager, params object[] args)
        {
            if (RuntimeError)
                return false;

            if (State == RenderState.Initialized)
                return true;

            if (State == RenderState.InitializationStarted || State == RenderState.InitializationQueued || State == RenderState.Error)
                return false;

            // The unlocked checks above are repeated under the lock, so only one caller moves
            // Uninitialized to Queued and enqueues the work.
            lock (stateLock)
            {
                if (RuntimeError)
                    return false;

                if (State == RenderState.Initialized)
                    return true;

                if (State == RenderState.InitializationStarted || State == RenderState.InitializationQueued || State == RenderState.Error)
                    return false;

                State = RenderState.InitializationQueued;
            }

            // Records which worker received the job. The value is -1 if the work ran inline, in
            // which case InitializeGraphics has already finished before this assignment, or if the
            // worker has not started yet.
            workerThreadId = AsyncRenderWorker.AddItem(
                new Action(() =>
                {
                    Renderable.InitializeGraphics(manager, args);
                })
            );

            // Always false after queuing, because the resources are not ready yet.
            return false;
        }

        public bool BeginInitialization()
        {
            // While the state is queued, only the assigned worker may begin; with an id of -1, any
            // worker may begin, and in single-threaded mode any thread may. From Uninitialized or
            // Error, any thread may begin.
            if (State == RenderState.InitializationQueued)
                if (!AsyncRenderWorker.IsCurrentThreadWorkerThread(workerThreadId))
                    return false;

            lock (stateLock)
            {
                if (State == RenderState.Initialized || State == RenderState.InitializationStarted)
                    return false;

                State = RenderState.InitializationStarted;
                return true;
            }
        }

        public bool EndInitialization(bool success)
        {
            // The state becomes Error on failure; success is returned so a caller can end with
            // return EndInitialization(ok).
            lock (stateLock)
                State = success ? RenderState.Initialized : RenderState.Error;

            return success;
        }

        public void ResetState()
        {
            lock (stateLock)
            {
                State = RenderState.Uninitialized;
                // The old worker id is cleared so that a requeue records a fresh one.
                workerThreadId = -1;
            }
        }
    }
}
