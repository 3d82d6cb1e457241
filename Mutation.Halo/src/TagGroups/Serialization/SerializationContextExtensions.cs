/*
 * ResolveReference with the parts of a composite value given one by one; the context receives
 * them as one object[] in the same order.
 */
namespace Mutation.Halo.TagGroups.Serialization
{
  public static class SerializationContextExtensions
  {
    public static object ResolveReference(this ISerializationContext context, SerializationFlags flags, ReferenceType type, params object[] values)
    {
      return context.ResolveReference(flags, type, (object)values);
    }
  }
}
