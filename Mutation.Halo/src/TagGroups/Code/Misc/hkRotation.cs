/*
 * Holds three RealQuaternion fields, rotation_i, rotation_j and rotation_k; hkTransform stores one
 * as its rotation.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0x30, 0x30, 0x30, 0, 16, -1)]
	public class hkRotation
	{
		public RealQuaternion rotation_i;
		public RealQuaternion rotation_j;
		public RealQuaternion rotation_k;
	};
};
