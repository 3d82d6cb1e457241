/*
 * Declares a light-volume offset block holding one unnamed two-component vector, with no editor
 * markup and no initializer.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(8, 8, 8, 0x0, 4, 256)]
	public class light_volume_runtime_offset_block
	{
		public RealVector2d _noNameField0;

        public light_volume_runtime_offset_block() { }
    }
}
