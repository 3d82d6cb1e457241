using System.Collections.Generic;

namespace GameToolsDotNet.Rendering.ImGuiUI.Utilities
{
  /// <summary>
  /// The running UI tasks. ProcessTasks, called once a frame on the UI thread, runs their posted progress and completion
  /// calls and their UpdateUI, and drops the finished ones. Tasks may be added, and may finish, during that pass.
  /// </summary>
  public class UITaskPool
  {
    private readonly List<UITask> tasks = new List<UITask>();

    /// <summary>
    /// Adds a task, started or not.
    /// </summary>
    public void AddTask(UITask task)
    {
      tasks.Add(task);
    }

    /// <summary>
    /// Runs one frame of every task; tasks added meanwhile run from the next frame.
    /// </summary>
    public void ProcessTasks()
    {
      var pass = tasks.ToArray();
      foreach (var task in pass)
      {
        task.RunPostedCalls();
        if (!task.IsCompleted)
          task.UpdateUI();
      }

      tasks.RemoveAll(t => t.IsCompleted);
    }
  }
}
