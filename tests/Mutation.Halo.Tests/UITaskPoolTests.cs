/*
 * Checks UITaskPool with a recording task. Background work reports progress and then a result or
 * an error, and the progress and completion callbacks run on the thread that calls ProcessTasks. A
 * finished task leaves the pool. RunFramesUntil stands in for the UI frame loop by pumping
 * ProcessTasks until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using GameToolsDotNet.Utilities;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class UITaskPoolTests
  {
    [Fact]
    public void TaskReportsProgressCompletesOnTheUIThreadAndLeavesThePool()
    {
      var pool = new UITaskPool();
      var followUp = new RecordingTask(null);
      var task = new RecordingTask(argument => (int)argument * 2);
      // The follow-up is added to the pool from inside the completion callback, during a
      // ProcessTasks call.
      task.Completed = () => pool.AddTask(followUp);
      pool.AddTask(task);
      // 21 reaches the work as its argument, so the result is 21 * 2 = 42.
      task.StartWork(21);

      RunFramesUntil(pool, () => task.Completion != null);
      // Snapshot taken after completion. The two further ProcessTasks calls must not update the
      // finished task, while the follow-up is updated on each of them.
      int updates = task.Updates;
      pool.ProcessTasks();
      pool.ProcessTasks();

      int uiThread = Thread.CurrentThread.ManagedThreadId;
      Assert.Equal(new[] { 50 }, task.Progress);
      // One entry comes from ProgressChanged and one from BackgroundWorkCompleted, and both are on
      // the test thread.
      Assert.Equal(new[] { uiThread, uiThread }, task.Threads);
      Assert.Null(task.Completion.Error);
      Assert.Equal(42, task.Completion.Result);
      Assert.Equal(updates, task.Updates);
      Assert.Equal(2, followUp.Updates);
    }

    [Fact]
    public void FailedWorkReachesCompletionAsError()
    {
      var pool = new UITaskPool();
      var error = new InvalidOperationException("no map");
      var task = new RecordingTask(argument => throw error);
      pool.AddTask(task);
      task.StartWork(null);

      RunFramesUntil(pool, () => task.Completion != null);
      int updates = task.Updates;
      pool.ProcessTasks();

      // The exception thrown by the work reaches completion as the very same instance.
      Assert.Same(error, task.Completion.Error);
      Assert.Equal(updates, task.Updates);
    }

    private static void RunFramesUntil(UITaskPool pool, Func<bool> done)
    {
      // Pumps ProcessTasks every 5 ms, like a frame loop, and fails after 10 seconds.
      var clock = Stopwatch.StartNew();
      while (!done())
      {
        Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10), "the task did not complete");
        pool.ProcessTasks();
        Thread.Sleep(5);
      }
    }

    /// <summary>
    /// Reports progress 50 then runs its work; records what reaches the UI side and on which thread.
    /// </summary>
    private class RecordingTask : UITask
    {
      private readonly Func<object, object> work;

      public RecordingTask(Func<object, object> work)
        : base("recording_task", false)
      {
        this.work = work;
      }

      public Action Completed { get; set; }

      public List<int> Progress { get; } = new List<int>();

      public List<int> Threads { get; } = new List<int>();

      public RunWorkerCompletedEventArgs Completion { get; private set; }

      public int Updates { get; private set; }

      /// <summary>
      /// Counted so that tests can tell whether the pool still updates this task.
      /// </summary>
      public override void UpdateUI()
      {
        Updates++;
      }

      protected override void DoBackgroundWork(object sender, DoWorkEventArgs e)
      {
        ((FastFailBackgroundWorker)sender).ReportProgress(50);
        e.Result = work(e.Argument);
      }

      protected override void ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
        Progress.Add(e.ProgressPercentage);
        Threads.Add(Thread.CurrentThread.ManagedThreadId);
      }

      protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
        Completion = e;
        Threads.Add(Thread.CurrentThread.ManagedThreadId);
        Completed?.Invoke();
        // The base handler runs last, after the recording and the Completed callback.
        base.BackgroundWorkCompleted(sender, e);
      }
    }
  }
}
