/*
 * A 4-byte pointer field of a native structure: the address it holds and the value read from it.
 */
namespace Mutation.Halo.TagGroups.FieldTypes.Native
{
  public class Pointer<T>
  {
    public uint Address;
    public T Value;
  }
}
