/*
 * Resources embedded in the library.
 */
using System.IO;
using System.Reflection;

namespace Mutation.Halo.Properties
{
  internal static class Resources
  {
    /// <summary>
    /// The string ids a new cache map starts with, one per line (CRLF), id k on line k.
    /// </summary>
    internal static string Halo2XboxStringIds => ReadText("Mutation.Halo.Properties.Halo2XboxStringIds.txt");

    private static string ReadText(string name)
    {
      using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
      using (StreamReader reader = new StreamReader(stream))
      {
        return reader.ReadToEnd();
      }
    }
  }
}
