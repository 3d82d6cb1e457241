/*
 * Functions for shader extern constants, numbered 0 to 5 in order.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum ShaderExternConstantFunction
    {
        Identity,
        Invert,
        Cos,
        CosInv,
        Sin,
        SinInv
    }
}
