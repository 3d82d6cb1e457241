/*
 * Extends hkShape with an int field named unknown, followed by an embedded hkTransform.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0x50, 0x50, 0x50, 0, 4, -1)]
	public class hkTransformShape:hkShape
	{
		public int unknown;
		public hkTransform transform;
	};
};
