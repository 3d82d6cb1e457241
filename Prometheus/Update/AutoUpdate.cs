/*
 * The update check and the updater's unpacking. The address in the settings (Config.UpdateAddress)
 * serves a JSON document { "Version", "ChangeLog", "DownloadUrl" }; the download is a zip that
 * holds Updater.exe, which is unpacked beside the zip and started by the download dialog.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Prometheus
{
  public static class AutoUpdate
  {
    public const string UpdaterFileName = "Updater.exe";

    /// <summary>
    /// Asks the update address for the newest version; true, with its version, change log and download
    /// address, when it is newer than this one. Throws when the address cannot be read.
    /// </summary>
    public static bool CheckForUpdates(out Version newVersion, out string changeLog, out string downloadUrl)
    {
      string text;
      using (WebClient client = new WebClient())
      {
        text = client.DownloadString(Config.Instance().UpdateAddress);
      }

      JObject info = JObject.Parse(text);
      newVersion = Version.Parse((string)info["Version"]);
      changeLog = (string)info["ChangeLog"] ?? "";
      downloadUrl = (string)info["DownloadUrl"];

      return newVersion > typeof(AutoUpdate).Assembly.GetName().Version;
    }

    /// <summary>Unpacks Updater.exe from the downloaded zip into the zip's folder; false when that fails.</summary>
    public static Task<bool> ExtractUpdaterApp(string zipPath)
    {
      return Task.Run(() =>
      {
        try
        {
          using (ZipArchive zip = ZipFile.OpenRead(zipPath))
          {
            ZipArchiveEntry entry = zip.GetEntry(UpdaterFileName);
            if (entry == null)
              return false;

            entry.ExtractToFile(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(zipPath)), UpdaterFileName), true);
            return true;
          }
        }
        catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
        {
          return false;
        }
      });
    }
  }
}
