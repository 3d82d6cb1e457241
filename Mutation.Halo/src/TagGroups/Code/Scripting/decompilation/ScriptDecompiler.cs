using Mutation.Halo.TagGroups.Tags;
using System;
using System.Text;

namespace Mutation.Halo.TagGroups.Code.Scripting.decompilation
{
  public static class ScriptDecompiler
  {
    /// <summary>
    /// The zero-terminated string at <paramref name="offset"/> in the scenario's script string data (names of
    /// functions, globals and string constants that syntax nodes point at).
    /// </summary>
    public static string GetScriptString(scenario_block scenario, int offset)
    {
      byte[] data = scenario.script_string_data.Data;
      int end = Array.IndexOf(data, (byte)0, offset);
      return Encoding.ASCII.GetString(data, offset, (end == -1 ? data.Length : end) - offset);
    }
  }
}
