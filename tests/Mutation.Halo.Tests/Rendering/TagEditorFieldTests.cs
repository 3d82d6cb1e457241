using System.Linq;
using Mutation.Halo.UI.Cache;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class TagEditorFieldTests
  {
    /// <summary>
    /// The tag editor lays out the fields of a tag of every group before it draws one: none may fail.
    /// </summary>
    [Fact]
    public void TheEditorLaysOutTheFieldsOfATagOfEveryGroup()
    {
      var failed = TagGroups.TagGroups.TagGroupCollection.Where(group =>
      {
        try
        {
          var cache = new TagEditorFieldCache(0, TagGroups.TagGroups.CreateTagInstance(group.GroupTag));
          cache.BuildFieldCache();
          return cache.TagEditorFields.Length == 0;
        }
        catch (System.Exception)
        {
          return true;
        }
      }).Select(group => group.Name);

      Assert.Empty(failed);
    }
  }
}
