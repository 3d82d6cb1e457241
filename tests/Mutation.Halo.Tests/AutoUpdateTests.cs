/*
 * Runs the start-up update check against a local Server on a free loopback port to see when an
 * update is offered, then checks that the updater is unpacked from an update zip. RunUpdateCheck
 * repoints the shared Config's UpdateAddress and restores it in finally, so a failing assertion
 * does not leave it aimed at a closed port. The check is driven by calling the task pool by hand
 * until the overridden completion handler marks it done.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using Mutation.Halo.Debugging;
using Prometheus;
using Prometheus.Rendering.UI.Tasks;
using UpdateServer;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class AutoUpdateTests
  {
    private class ObservedUpdateCheck : CheckForUpdateTask
    {
      public bool Done;

      public ObservedUpdateCheck() : base("check_for_updates")
      {
      }

      protected override void BackgroundWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
        base.BackgroundWorkCompleted(sender, e);
        // Done is set only after the base handler has returned, and it is what ends the polling
        // loop below.
        Done = true;
      }
    }

    /// <summary>
    /// Binding port 0 lets the system pick an unused loopback port; the listener is stopped at once
    /// so that a Server can bind that port.
    /// </summary>
    private static int FreePort()
    {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    // The start-up update check, run by the frame loop's task pool against a stand-in server that serves servedVersion
    // (none: nothing listens); the update it offers, or null.
    private static CheckForUpdateTaskResult RunUpdateCheck(string servedVersion, int port)
    {
      Config config = Config.Instance();
      string address = config.UpdateAddress;
      // With no servedVersion no server is started, so the request finds nothing listening on the
      // port.
      Server server = servedVersion == null ? null : new Server(port, servedVersion, "Fixed the spawn tool.", Server.BuildZip());
      config.UpdateAddress = string.Format("http://127.0.0.1:{0}/version.json", port);
      try
      {
        CheckForUpdateTaskResult offered = null;
        var pool = new UITaskPool();
        var task = new ObservedUpdateCheck { OnNewVersionAvailable = result => offered = result };
        pool.AddTask(task);
        task.StartWork(null);

        var clock = Stopwatch.StartNew();
        while (!task.Done)
        {
          // Fails the test after ten seconds rather than polling forever.
          Assert.True(clock.Elapsed < TimeSpan.FromSeconds(10), "the update check did not complete");
          pool.ProcessTasks();
          Thread.Sleep(5);
        }
        return offered;
      }
      finally
      {
        config.UpdateAddress = address;
        server?.Dispose();
      }
    }

    [Fact]
    public void UpdateCheckOffersOnlyANewerServedVersion()
    {
      int port = FreePort();
      CheckForUpdateTaskResult offered = RunUpdateCheck("99.1.2.3", port);
      Assert.Equal(new Version(99, 1, 2, 3), offered.NewVersion);
      Assert.Equal("Fixed the spawn tool.", offered.ChangeLog);
      Assert.Equal(string.Format("http://127.0.0.1:{0}/Update.zip", port), offered.DownloadUrl);

      // A served version equal to the assembly's own version is not offered.
      Assert.Null(RunUpdateCheck(typeof(AutoUpdate).Assembly.GetName().Version.ToString(), FreePort()));

      // Notices are counted before and after, so messages logged by earlier checks in the same
      // process do not change the result.
      int notices = DebugLog.GetLogMessages(DebugLogLevel.NOTICE).Count(m => m.Message == "An error occurred while checking for updates");
      Assert.Null(RunUpdateCheck(null, FreePort()));
      Assert.Equal(notices + 1, DebugLog.GetLogMessages(DebugLogLevel.NOTICE).Count(m => m.Message == "An error occurred while checking for updates"));
    }

    [Fact]
    public async Task UpdaterIsUnpackedBesideTheZip()
    {
      string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(folder);
      try
      {
        string zip = Path.Combine(folder, "Update.zip");
        File.WriteAllBytes(zip, Server.BuildZip(("Updater.exe", Encoding.ASCII.GetBytes("updater"))));
        Assert.True(await AutoUpdate.ExtractUpdaterApp(zip));
        Assert.Equal("updater", File.ReadAllText(Path.Combine(folder, "Updater.exe")));

        // A zip without Updater.exe gives false.
        File.WriteAllBytes(zip, Server.BuildZip(("Readme.txt", new byte[1])));
        File.Delete(Path.Combine(folder, "Updater.exe"));
        Assert.False(await AutoUpdate.ExtractUpdaterApp(zip));
      }
      finally
      {
        Directory.Delete(folder, true);
      }
    }
  }
}
