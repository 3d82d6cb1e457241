/*
 * Describes environment objects placed in a structure. A palette holds entries with two tag
 * references each. Object entries carry a name, rotation, translation, ids and a short index that
 * selects a palette entry.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(20, 20, 36, 0, 4, 100)]
    public class structure_bsp_environment_object_palette_block
    {
        [EditorMarkUp(EditorMarkUpFlags.None,"definition"), TagReference("scen")]
        public TagReference definition = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None,"model"), TagReference("mode")]
        public TagReference model = new TagReference();
        [Padding(PaddingType.Padding,4)]
        public byte[] _padding0 = new byte[4];
    }

    [TagBlockDefinition(104, 104, 104, 0, 4, 16384)]
    public class structure_bsp_environment_object_block
    {
        [EditorMarkUp(EditorMarkUpFlags.BlockName,"name")]
        public String32 name;
        [EditorMarkUp(EditorMarkUpFlags.None,"rotation")]
        public RealQuaternion rotation;
        [EditorMarkUp(EditorMarkUpFlags.None,"translation")]
        public RealPoint3d translation;
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly,"unique id")]
        public int unique_id;
        [EditorMarkUp(EditorMarkUpFlags.None,"exported object type")]
        public GroupTag exported_object_type;
        [EditorMarkUp(EditorMarkUpFlags.None,"scenario object name")]
        public String32 scenario_object_name;
        /// <summary>
        /// Starts at -1 rather than 0, so a new object does not point at the first palette entry.
        /// The BlockIndex attribute names the palette class by a string, which a rename of that
        /// class would not update.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None,"palette_index"),BlockIndex("structure_bsp_environment_object_palette_block", null, null)]
        public short palette_index = -1;
        [Padding(PaddingType.Padding,2)]
        public byte[] _padding0 = new byte[2];
    }
}
