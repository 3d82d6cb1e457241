using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Prometheus;
using UpdateServer;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class AutoUpdateTests
  {
    private static int FreePort()
    {
      var listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    private static bool CheckAgainst(string servedVersion, out Version version, out string changeLog, out string downloadUrl, out int port)
    {
      Config config = Config.Instance();
      string address = config.UpdateAddress;
      port = FreePort();
      using (new Server(port, servedVersion, "Fixed the spawn tool.", Server.BuildZip()))
      {
        config.UpdateAddress = string.Format("http://127.0.0.1:{0}/version.json", port);
        try
        {
          return AutoUpdate.CheckForUpdates(out version, out changeLog, out downloadUrl);
        }
        finally
        {
          config.UpdateAddress = address;
        }
      }
    }

    [Fact]
    public void UpdateCheckOffersOnlyANewerServedVersion()
    {
      Assert.True(CheckAgainst("99.1.2.3", out Version version, out string changeLog, out string downloadUrl, out int port));
      Assert.Equal(new Version(99, 1, 2, 3), version);
      Assert.Equal("Fixed the spawn tool.", changeLog);
      Assert.Equal(string.Format("http://127.0.0.1:{0}/Update.zip", port), downloadUrl);

      string current = typeof(AutoUpdate).Assembly.GetName().Version.ToString();
      Assert.False(CheckAgainst(current, out version, out changeLog, out downloadUrl, out port));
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
