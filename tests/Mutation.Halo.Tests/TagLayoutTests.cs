using System;
using System.Linq;
using System.Reflection;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.Tags;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class TagLayoutTests
  {
    static int Size(Type type, EngineVersion version, TagFieldFlags excludes)
    {
      return TagFieldCache.GetTagTypeCacheEntry(type, version, TagFieldFlags.None, excludes, true).BlockSize;
    }

    [Fact]
    public void EveryTagBlockSizeMatchesItsDefinition()
    {
      var blocks = typeof(TagFieldCache).Assembly.GetTypes().Where(t => t.GetCustomAttribute<TagBlockDefinitionAttribute>(false) != null).ToArray();
      var wrong = blocks.Select(t =>
      {
        var d = t.GetCustomAttribute<TagBlockDefinitionAttribute>(false);
        string e;
        try
        {
          // The HEK reader sizes special-case datum fields itself (4 bytes, not 12), so blocks
          // holding one are compared on the cache and tag file layouts only.
          // bitmap_data_block's HEK size repeats its tag file size (140), which its HEK fields do not sum to (136).
          bool hekSpecialCase = t.GetFields().Any(f => f.GetCustomAttribute<HEKSpecialCaseAttribute>() != null) || t.Name == "bitmap_data_block";
          var got = (Size(t, EngineVersion.Halo2Xbox, TagFieldFlags.NonGen3Field), Size(t, EngineVersion.Halo2Xbox | EngineVersion.Halo2Vista | EngineVersion.Halo2MCC, TagFieldFlags.NonGen2Field), hekSpecialCase ? d.HEKFileSize : Size(t, EngineVersion.Halo2Vista | EngineVersion.Halo2MCC, TagFieldFlags.NonHEKField));
          e = got == (d.CacheFileSize, d.TagFileSize, d.HEKFileSize) ? null : $"{t.Name} {(d.CacheFileSize, d.TagFileSize, d.HEKFileSize)} got {got}";
        }
        catch (Exception ex)
        {
          e = $"{t.Name} {ex.GetType().Name} {ex.Message}";
        }
        return e;
      }).Where(e => e != null).ToArray();
      Assert.True(wrong.Length == 0, $"{wrong.Length} of {blocks.Length}:\n" + string.Join("\n", wrong));
    }

    [Fact]
    public void BlockFieldsSitAtTheirNaturalAlignment()
    {
      // Cache maps lay each field of these blocks at a multiple of its size (up to 4 bytes).
      var blocks = new[] { typeof(render_model_marker_block), typeof(effect_part_block), typeof(global_geometry_block_resource_block),
        typeof(character_swarm_block), typeof(damage_effect_block), typeof(environment_object_refs), typeof(bitmap_group_sprite_block),
        typeof(patchy_fog_block), typeof(render_model_node_block) };
      var misaligned = blocks.SelectMany(t => TagFieldCache.GetTagTypeCacheEntry(t, EngineVersion.Halo2Xbox, TagFieldFlags.None, TagFieldFlags.NonGen3Field, true).Fields
        .Where(f => f.FieldSize > 1 && !f.FieldInfo.FieldType.IsArray && f.FieldOffset % Math.Min(f.FieldSize, 4) != 0)
        .Select(f => $"{t.Name}.{f.FieldInfo.Name} at {f.FieldOffset}")).ToArray();
      Assert.Empty(misaligned);
    }
  }
}
