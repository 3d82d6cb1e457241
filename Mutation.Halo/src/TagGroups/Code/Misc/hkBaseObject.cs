/*
 * Root block type of the chain; every derived block inherits its vtable field.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	[TagBlockDefinition(0x4, 0x4, 0x4, 0, 4, -1)]
	public class hkBaseObject
	{
		public int vtable;
	};
};
