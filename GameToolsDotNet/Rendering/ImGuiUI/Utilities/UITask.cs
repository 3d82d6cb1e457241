using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using GameToolsDotNet.Utilities;

namespace GameToolsDotNet.Rendering.ImGuiUI.Utilities
{
  /// <summary>
  /// Background work with a UI: DoBackgroundWork runs on a worker thread; ProgressChanged and BackgroundWorkCompleted run
  /// on the UI thread (the thread that runs UITaskPool.ProcessTasks), in the order the worker raised them; UpdateUI runs there
  /// every frame until the task is finished, which happens when the base BackgroundWorkCompleted runs.
  /// </summary>
  public abstract class UITask
  {
    /// <summary>
    /// The worker that runs DoBackgroundWork.
    /// </summary>
    protected FastFailBackgroundWorker worker;

    private readonly UIThreadContext uiThreadContext = new UIThreadContext();

    /// <summary>
    /// Initializes a new instance of the <see cref="UITask" /> class.
    /// </summary>
    /// <param name="name">The task's name.</param>
    /// <param name="supportsCancellation">Whether the work can be cancelled through the worker.</param>
    protected UITask(string name, bool supportsCancellation)
    {
      Name = name;
      worker = new FastFailBackgroundWorker();
      worker.WorkerReportsProgress = true;
      worker.WorkerSupportsCancellation = supportsCancellation;
      worker.DoWork += DoBackgroundWork;
      worker.ProgressChanged += ProgressChanged;
      worker.RunWorkerCompleted += BackgroundWorkCompleted;
    }

    public string Name { get; private set; }

    /// <summary>
    /// Gets whether the task is finished (its base BackgroundWorkCompleted ran), after which its pool drops it.
    /// </summary>
    internal bool IsCompleted { get; private set; }

    /// <summary>
    /// Starts the work on the worker thread.
    /// </summary>
    /// <param name="argument">The argument handed to DoBackgroundWork in e.Argument.</param>
    public void StartWork(object argument)
    {
      // The worker posts its progress and completion to the context current when it starts: make that the pool's frame loop.
      var previous = SynchronizationContext.Current;
      SynchronizationContext.SetSynchronizationContext(uiThreadContext);
      try
      {
        worker.RunWorkerAsync(argument);
      }
      finally
      {
        SynchronizationContext.SetSynchronizationContext(previous);
      }
    }

    /// <summary>
    /// Draws the task's dialogs; called once a frame on the UI thread while the task is in its pool.
    /// </summary>
    public virtual void UpdateUI()
    {
    }

    /// <summary>
    /// Runs, on the calling (UI) thread, the progress and completion calls the worker posted since the last frame.
    /// </summary>
    internal void RunPostedCalls()
    {
      uiThreadContext.RunPosted();
    }

    /// <summary>
    /// Does the work, on the worker thread; sender is the worker.
    /// </summary>
    protected abstract void DoBackgroundWork(object sender, DoWorkEventArgs e);

    /// <summary>
    /// Shows reported progress, on the UI thread.
    /// </summary>
    protected virtual void ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
    }

    /// <summary>
    /// Handles the end of the work, on the UI thread. The base marks the task finished and leaves e.Error to the caller.
    /// A task may call it later (e.g. once its result box is closed); it stays in its pool until then.
    /// </summary>
    protected virtual void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      IsCompleted = true;
    }

    /// <summary>
    /// Keeps the calls a worker posts until the UI thread runs them.
    /// </summary>
    private class UIThreadContext : SynchronizationContext
    {
      private readonly ConcurrentQueue<(SendOrPostCallback Callback, object State)> posted = new ConcurrentQueue<(SendOrPostCallback, object)>();

      public override void Post(SendOrPostCallback d, object state)
      {
        posted.Enqueue((d, state));
      }

      public void RunPosted()
      {
        while (posted.TryDequeue(out var call))
          call.Callback(call.State);
      }
    }
  }
}
