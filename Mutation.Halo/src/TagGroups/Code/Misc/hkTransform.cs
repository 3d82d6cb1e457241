/*
 * Pairs an hkRotation with a RealQuaternion translation; hkTransformShape embeds one as its
 * transform field.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0x40, 0x40, 0x40, 0, 16, -1)]
	public class hkTransform
	{
		public hkRotation rotation;
		public RealQuaternion translation;
	};
};
