/*
 * Checks the value types that tag fields are built from. datum_index, string_id and GroupTag are
 * tested through their bit layouts, conversions, equality and hashing. tag_block is tested through
 * the notifications its subscribers hear and the limits it reports for its element type. Each test
 * builds its values directly, with no files or UI.
 */
using System.Collections.Generic;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class FieldTypeTests
  {
    [Fact]
    public void DatumIndexNoneIsAllOnesAndEachHandleIsItsOwn()
    {
      datum_index none = datum_index.None;
      // None is all ones, 0xFFFFFFFF, and Null compares equal to it.
      Assert.True(none == (datum_index)uint.MaxValue);
      Assert.True(datum_index.Null == datum_index.None);

      // A field initialised with None and then pointed at a tag must not move the next None.
      none.index = 3;
      none.salt = 0xE174;
      // The salt fills the high 16 bits and the index the low 16, so salt 0xE174 and index 3 give
      // 0xE1740003.
      Assert.Equal(0xE1740003u, none.datum);
      // Changing the local leaves datum_index.None still reading all ones.
      Assert.Equal(uint.MaxValue, (uint)datum_index.None);

      datum_index raw = (datum_index)0x56781234u;
      // A cast from uint splits the same way: the low half 0x1234 is the index and the high half
      // 0x5678 is the salt.
      Assert.Equal(0x1234, raw.index);
      Assert.Equal(0x5678, raw.salt);
      Assert.True(raw == new datum_index(0x1234, 0x5678));
      // A copy made with the copy constructor must hash and compare equal to the original, or the
      // set would not find it.
      Assert.Contains(new datum_index(raw), new HashSet<datum_index> { raw });
      // ++ steps the index by one.
      raw++;
      Assert.Equal(0x1235, raw.index);
    }

    [Fact]
    public void StringIdKeepsLengthAboveIndex()
    {
      string_id id = new string_id(7, 0x12345);
      // The length goes into the top byte and the index into the low 24 bits, so 7 and 0x12345
      // give 0x07012345.
      Assert.Equal(0x07012345u, id.handle);
      Assert.Equal(0x12345, id.Index);
      Assert.Equal(7, id.Length);
      // The same index with a different length is a different id.
      Assert.True(new string_id(6, 0x12345) != id);
      string_id empty = 0;
      Assert.True(empty == string_id.None);
      Assert.Equal(0x07012345, (int)new string_id(id));
    }

    [Fact]
    public void GroupTagTextRoundTripsThroughItsBigEndianValue()
    {
      GroupTag tag = new GroupTag("head");
      // The first character is the most significant byte: 'h' 0x68, 'e' 0x65, 'a' 0x61, 'd' 0x64.
      Assert.Equal(0x68656164u, (uint)tag);
      Assert.Equal("fog ", (string)(GroupTag)"fog ");
      Assert.Equal("snd!", new GroupTag((uint)new GroupTag("snd!")).AsString());
      // An empty tag turns back into an empty string.
      Assert.Equal("", new GroupTag("").AsString());
      // Comparison with a string works with the string on either side, and it is case-sensitive.
      Assert.True(tag == "head" && "head" == tag && tag != "heaD");
      // A clone must hash and compare like the key that was added from a string.
      Assert.Equal(1, new Dictionary<GroupTag, int> { { "scnr", 1 } }[(GroupTag)new GroupTag("scnr").Clone()]);
    }

    [Fact]
    public void TagBlockTellsSubscribersOfEachChangeAndTakesItsLimitsFromTheDefinition()
    {
      var block = new tag_block<cached_data_block>();
      // A fresh block reports a size of 32, a limit of one block, and cached_data_block as its
      // element type.
      Assert.Equal((32, 1, typeof(cached_data_block)), (block.CacheFileSize, block.MaxBlockCount, block.Definition));

      var heard = new List<string>();
      // Each notification is recorded as its name followed by its arguments, joined by commas.
      System.Action<object, TagBlockNotification, object[]> subscriber = (b, n, args) => heard.Add(n + ":" + string.Join(",", args));
      block.RegisterSubscriber(subscriber);
      cached_data_block first = block.AddNewBlock();
      cached_data_block second = new cached_data_block();
      block.Insert(0, second);
      // Insert put second at 0 and pushed first to 1, so this replaces first. The notice carries
      // the old item, the new item and index 1.
      block[1] = second;
      block.Swap(0, 1);
      block.RemoveAt(0);
      // Clear runs after unregistering and must reach no one, so five notices are expected.
      block.UnregisterSubscriber(subscriber);
      block.Clear();

      Assert.Equal(new[] { "BlockAdded:" + first + ",0", "BlockInserted:" + second + ",0", "BlockChanged:" + first + "," + second + ",1", "BlocksSwapped:0,1", "BlockRemoved:" + second + ",0" }, heard);
      Assert.Empty(block);
    }
  }
}
