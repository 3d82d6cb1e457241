/*
 * The localized strings of a map, per language in the order the map lists them: each is the
 * string_id it belongs to and its raw UTF-8 bytes. Tags refer to them by position.
 */
using System.Collections.Generic;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache
{
  public class UnicodeStringCache
  {
    public EngineVersion Version { get; private set; }

    private readonly Dictionary<language, List<(string_id StringId, byte[] Data)>> strings = new Dictionary<language, List<(string_id, byte[])>>();

    public UnicodeStringCache(EngineVersion version)
    {
      Version = version;
    }

    public void AddString(language lang, string_id stringId, byte[] data)
    {
      if (!strings.TryGetValue(lang, out var list))
        strings.Add(lang, list = new List<(string_id, byte[])>());

      list.Add((stringId, data));
    }

    public string_id GetStringIdForString(language lang, int index)
    {
      return strings[lang][index].StringId;
    }

    public byte[] GetRawString(language lang, int index)
    {
      return strings[lang][index].Data;
    }
  }
}
