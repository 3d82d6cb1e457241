// Stand-in for the update server the editor asks at start (Config.UpdateAddress), listening on 127.0.0.1:
//   GET /version.json  { "Version", "ChangeLog", "DownloadUrl" }  (DownloadUrl points back at this server)
//   GET /Update.zip    the update, with its Content-Length for the download progress
// Start: mono UpdateServer.exe [port (8750)] [version (1.0.1.0)] [change log file]
// The zip holds the Updater.exe stand-in built beside this program.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace UpdateServer
{
  /// <summary>
  /// Serves requests one at a time on a background thread, which the constructor starts right after
  /// the listener starts, so the server answers as soon as it is made. Paths other than the two
  /// known ones get a 404 with an empty body. Dispose closes the listener, and the loop then ends,
  /// either through the exception from the waiting GetContext or through the IsListening check.
  /// </summary>
  public class Server : IDisposable
  {
    private readonly HttpListener listener = new HttpListener();
    private readonly string version;
    private readonly string changeLog;
    private readonly byte[] updateZip;

    public Server(int port, string version, string changeLog, byte[] updateZip)
    {
      this.version = version;
      this.changeLog = changeLog;
      this.updateZip = updateZip;
      listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
      listener.Start();
      new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>A zip holding the given files under their own names.</summary>
    public static byte[] BuildZip(params (string Name, byte[] Data)[] files)
    {
      using (MemoryStream stream = new MemoryStream())
      {
        using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
        {
          foreach (var file in files)
          {
            using (Stream entry = zip.CreateEntry(file.Name).Open())
              entry.Write(file.Data, 0, file.Data.Length);
          }
        }
        return stream.ToArray();
      }
    }

    private void Serve()
    {
      while (listener.IsListening)
      {
        HttpListenerContext context;
        try
        {
          context = listener.GetContext();
        }
        catch (Exception)
        {
          return; // stopped
        }

        HttpListenerResponse response = context.Response;
        byte[] body;
        switch (context.Request.Url.AbsolutePath)
        {
          case "/version.json":
            JObject info = new JObject
            {
              ["Version"] = version,
              ["ChangeLog"] = changeLog,
              ["DownloadUrl"] = string.Format("http://{0}/Update.zip", context.Request.Url.Authority)
            };
            body = Encoding.UTF8.GetBytes(info.ToString());
            response.ContentType = "application/json";
            break;
          case "/Update.zip":
            body = updateZip;
            response.ContentType = "application/zip";
            break;
          default:
            body = new byte[0];
            response.StatusCode = 404;
            break;
        }
        Console.WriteLine("{0} {1} -> {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, response.StatusCode);
        try
        {
          response.ContentLength64 = body.Length;
          response.OutputStream.Write(body, 0, body.Length);
          response.Close();
        }
        catch (Exception e) when (e is HttpListenerException || e is IOException)
        {
          // the client gave up (a cancelled download)
        }
      }
    }

    public void Dispose()
    {
      listener.Close();
    }

    public static void Main(string[] args)
    {
      int port = args.Length > 0 ? int.Parse(args[0]) : 8750;
      string version = args.Length > 1 ? args[1] : "1.0.1.0";
      string changeLog = args.Length > 2 ? File.ReadAllText(args[2]) : "Stand-in update: nothing changes.";
      string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.exe");

      new Server(port, version, changeLog, BuildZip(("Updater.exe", File.ReadAllBytes(updater))));
      Console.WriteLine("Serving version {0} on http://127.0.0.1:{1}/version.json; Ctrl+C stops.", version, port);
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
