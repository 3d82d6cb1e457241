/*
 * Checks the tag group registry. Lookup by four-character group tag or by group name returns the
 * group's type, name and tag, unknown keys give null, and CheckGroupTagConstraint accepts either
 * the "****" wildcard or an exact match.
 */
using Mutation.Halo.TagGroups.Tags;
using Xunit;
using Registry = Mutation.Halo.TagGroups.TagGroups;

namespace Mutation.Halo.Tests
{
  public class TagGroupRegistryTests
  {
    [Fact]
    public void GroupsAreFoundByGroupTagAndByExtension()
    {
      Assert.Equal(typeof(color_table_block), Registry.TagGroupFromGroupTag("colo").TagType);
      Assert.Equal("color_table", Registry.TagGroupFromGroupTag("colo").Name);
      Assert.Equal("snde", Registry.TagGroupFromFromName("sound_environment").GroupTag.AsString());
      Assert.Equal(typeof(sound_environment_block), Registry.TagGroupFromFromName("sound_environment").TagType);
      // snde has no parent group, which reads back as an empty group tag string.
      Assert.Equal("", Registry.TagGroupFromGroupTag("snde").ParentGroupTag.AsString());
      Assert.Null(Registry.TagGroupFromGroupTag("zzzz"));
      Assert.Null(Registry.TagGroupFromFromName("no_such_group"));
    }

    [Fact]
    public void GroupConstraintMatchesAnyOrTheSameGroup()
    {
      Assert.True(Registry.CheckGroupTagConstraint("colo", "****"));
      Assert.True(Registry.CheckGroupTagConstraint("colo", "colo"));
      Assert.False(Registry.CheckGroupTagConstraint("colo", "snde"));
    }
  }
}
