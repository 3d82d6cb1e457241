/*
 * Declares an empty tag block type that takes all its fields from hkTransformShape.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Misc;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(80, 80, 80, 0, 4, -1)]
	public class c_transform_shape : hkTransformShape
	{
		
	}
}
