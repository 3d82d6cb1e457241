/*
 * Extern value kinds numbered 0 to 3, with None first at 0.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum ShaderExternType
    {
        None,
        Float,
        Vector3,
        Integer
    }
}
