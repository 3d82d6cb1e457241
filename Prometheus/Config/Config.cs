/*
 * The editor's saved settings: tag folders, resource map paths, key bindings and the update
 * address. Loaded on first use from settings.json beside the executable (defaults when the file is
 * missing) and written back by SaveToFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Rendering;
using Newtonsoft.Json;

namespace Prometheus
{
  public class Config
  {
    private static readonly object instanceLock = new object();
    private static Config instance = null;

    /// <summary>The settings file, beside the executable.</summary>
    public static string FileName => Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), "settings.json");

    public List<string> TagDirectories { get; set; } = new List<string>();

    public bool AutoLoadTagFolders { get; set; } = false;

    /// <summary>One mapping per input action, indexed by (int)InputAction.</summary>
    public InputActionMapping[] KeyBindings { get; set; } = InputActionMapping.BuildDefaultKeyBindings();

    public ResourceMapPaths XboxMapPaths { get; set; } = new ResourceMapPaths();

    /// <summary>Where AutoUpdate reads the newest version, its change log and its download address.</summary>
    public string UpdateAddress { get; set; } = "http://127.0.0.1:8750/version.json";

    public static Config Instance()
    {
      lock (instanceLock)
      {
        if (instance == null)
          instance = LoadFromFile(FileName);
        return instance;
      }
    }

    /// <summary>The settings in a file, or the defaults when there is no such file.</summary>
    public static Config LoadFromFile(string fileName)
    {
      if (!File.Exists(fileName))
        return new Config();

      return JsonConvert.DeserializeObject<Config>(File.ReadAllText(fileName));
    }

    /// <summary>Writes the settings to FileName; false when the file cannot be written.</summary>
    public bool SaveToFile()
    {
      try
      {
        File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented));
        return true;
      }
      catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
      {
        return false;
      }
    }
  }
}
