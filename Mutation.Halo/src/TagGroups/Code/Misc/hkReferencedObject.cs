/*
 * Extends hkBaseObject with two short fields, size and reference_count; hkSerializable derives
 * from it.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0x8, 0x8, 0x8, 0, 4, -1)]
	public class hkReferencedObject:hkBaseObject
	{
		public short size;
		public short reference_count;
	};
};
