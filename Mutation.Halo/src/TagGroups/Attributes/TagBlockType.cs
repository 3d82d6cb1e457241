/*
 * The kind of definition a TagBlockDefinition describes.
 */
namespace Mutation.Halo.TagGroups.Attributes
{
  public enum TagBlockType
  {
    TagBlock
  }
}
