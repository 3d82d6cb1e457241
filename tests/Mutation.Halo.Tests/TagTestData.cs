using System.IO;
using System.Text;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Tests
{
  internal static class TagTestData
  {
    /// <summary>
    /// An HEK vehicle collection: spawn time 12 and one permutation (weight 0.75, a reference to
    /// scripts\main of group hsc*, variant "jeep").
    /// </summary>
    public static byte[] HekVehicleCollection()
    {
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      writer.Write(new byte[64]);
      stream.Position = 0x24;
      writer.Write((uint)new GroupTag("vehc"));
      stream.Position = 0x38;
      writer.Write((short)1);
      stream.Position = 0x3C;
      writer.Write((uint)new GroupTag("BLM!"));
      stream.Position = 64;

      // root: tbfd, version 0, 1 element of 16 bytes: spawn time, block (count, address, definition), 2 pad
      WriteFieldDefinition(writer, 1, 16);
      writer.Write((short)12);
      writer.Write(1);
      writer.Write(0);
      writer.Write(0);
      writer.Write(new byte[2]);

      // permutations: 1 element of 24 bytes: weight, reference (group, name, name length, datum), string_id
      string name = @"scripts\main";
      WriteFieldDefinition(writer, 1, 24);
      writer.Write(0.75f);
      writer.Write((uint)new GroupTag("hsc*"));
      writer.Write(0);
      writer.Write(name.Length);
      writer.Write(-1);
      writer.Write("jeep".Length << 24);
      writer.Write(Encoding.ASCII.GetBytes(name + "\0"));
      writer.Write(Encoding.ASCII.GetBytes("jeep"));

      return stream.ToArray();
    }

    private static void WriteFieldDefinition(BinaryWriter writer, int count, int size)
    {
      writer.Write((uint)new GroupTag("tbfd"));
      writer.Write(0);
      writer.Write(count);
      writer.Write(size);
    }
  }
}
