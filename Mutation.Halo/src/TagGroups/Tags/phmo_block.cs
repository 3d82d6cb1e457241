/*
 * Describes the nested blocks of a physics-model tag as plain classes. The attributes carry the
 * layout details: TagBlockDefinition sits on each class, and EditorMarkUp gives each field its
 * editor label and its editable or read-only state. BlockIndex marks short fields that select an
 * element of another block, and Padding marks reserved byte runs. Regions hold permutations, and
 * each permutation holds a list of shorts that point back into rigid_bodies_block, which also
 * records its own node, region and permutation. Multi-sphere shapes point at a material and a
 * phantom, and materials point at a phantom type.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// One rigid body per element. It is reached from regions_block through permutations_block and
    /// rigid_body_indices_block, and it points outward through its node, region, permutation and
    /// no_phantom_power_alt indices.
    /// </summary>
    [TagBlockDefinition(0x90, 0x90, 0x90, 1, 16, 64)]
    public class rigid_bodies_block
    {
        /// <summary>
        /// Read-only in the editor, as are the radius, mass, center of mass and the three inertia
        /// rows below. bounding_sphere_pad is the editable value that sits with this group.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bouding sphere offset")]
        public RealPoint3d bouding_sphere_offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "bounding sphere radius")]
        public float bounding_sphere_radius;

        /// <summary>
        /// A bit set of b_flags values combined with bitwise OR. For example, setting no collisions
        /// w/self and disable effects stores 1 | 4 = 5.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        /// <summary>
        /// Six single-bit values from 1 &lt;&lt; 0 to 1 &lt;&lt; 5 (1 through 32) held in a short,
        /// so bits 6 to 15 have no named meaning here.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "no collisions w/self")]
            no_collisions_w_self = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "only collide w/env")]
            only_collide_w_env = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "disable effects", "", "this rigid body will not generate impact effects unless it hits another dynamic rigid body that does")]
            disable_effects = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "does not interact w/environment", "", "set this flag if this rigid bodies won't touch the environment, this allows us to open up some optimizations")]
            does_not_interact_w_environment = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "best early mover body", "", " if you have either of the early mover flags set in the object definitoin this body will be choosen as the one to make every thing local to, otherwise I pick :-)")]
            best_early_mover_body = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "has no phantom power version", "", "don't check this flag without talking to kellan")]
            has_no_phantom_power_version = 1 << 5,
        }

        /// <summary>
        /// Holds one e_motion_type value, stored as a short.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "motion type")]
        public e_motion_type motion_type;

        /// <summary>
        /// Members take implicit values in declaration order, from sphere = 0 to fixed = 5.
        /// Inserting a member in the middle renumbers every later one and changes what stored
        /// values mean.
        /// </summary>
        public enum e_motion_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "sphere")]
            sphere,
            [EditorMarkUp(EditorMarkUpFlags.None, "stabilized sphere")]
            stabilized_sphere,
            [EditorMarkUp(EditorMarkUpFlags.None, "box")]
            box,
            [EditorMarkUp(EditorMarkUpFlags.None, "stabilized box")]
            stabilized_box,
            [EditorMarkUp(EditorMarkUpFlags.None, "keyframed")]
            keyframed,
            /// <summary>
            /// The @ prefix lets the C# keyword fixed serve as the member name, while the editor
            /// label stays plain fixed.
            /// </summary>
            [EditorMarkUp(EditorMarkUpFlags.None, "fixed")]
            @fixed,
        }

        [EditorMarkUp(EditorMarkUpFlags.None, "size")]
        public e_size size;

        /// <summary>
        /// Implicit values run from default = 0 and tiny = 1 up to extra huge = 6, so a zeroed
        /// field reads as default. The @ on default is there because default is a C# keyword.
        /// </summary>
        public enum e_size : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default")]
            @default,
            [EditorMarkUp(EditorMarkUpFlags.None, "tiny")]
            tiny,
            [EditorMarkUp(EditorMarkUpFlags.None, "small")]
            small,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium")]
            medium,
            [EditorMarkUp(EditorMarkUpFlags.None, "large")]
            large,
            [EditorMarkUp(EditorMarkUpFlags.None, "huge")]
            huge,
            [EditorMarkUp(EditorMarkUpFlags.None, "extra huge")]
            extra_huge,
        }

        /// <summary>
        /// A new element leaves this at the C# default of 0.0, which is the value the markup text
        /// treats specially.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "inertia tensor scale", "", "0.0 defaults to 1.0")]
        public float inertia_tensor_scale;

        [EditorMarkUp(EditorMarkUpFlags.None, "linear damping", "", "this goes from 0-10 (10 is really, really high)")]
        public float linear_damping;

        [EditorMarkUp(EditorMarkUpFlags.None, "angular damping", "", "this goes from 0-10 (10 is really, really high)")]
        public float angular_damping;

        /// <summary>
        /// An editable offset kept apart from the read-only center_of_mass further down. Both are
        /// RealVector3d values.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "center off mass offset")]
        public RealVector3d center_off_mass_offset;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mass", "kg*")]
        public float mass;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "center of mass")]
        public RealVector3d center_of_mass;

        /// <summary>
        /// Three read-only rows labeled x, y and z. Each is a RealVector3d, so together they hold
        /// nine floats.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "intertia tensor x")]
        public RealVector3d intertia_tensor_x;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "intertia tensor y")]
        public RealVector3d intertia_tensor_y;

        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "intertia tensor z")]
        public RealVector3d intertia_tensor_z;

        [EditorMarkUp(EditorMarkUpFlags.None, "bounding sphere pad", "", "the bounding sphere for this rigid body will be outset by this much")]
        public float bounding_sphere_pad;

        /// <summary>
        /// BlockIndex names nodes_block as the block this short selects from. The field starts at
        /// -1 rather than 0, the index of a first element, so a new rigid body does not select any
        /// node by accident.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node")]
        [BlockIndex("nodes_block")]
        public short node = -1;

        /// <summary>
        /// Selects an entry in regions_block, the same block whose permutations list rigid bodies
        /// by index. Like the other indices here, it starts at -1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "region")]
        [BlockIndex("regions_block")]
        public short region = -1;

        /// <summary>
        /// Unlike node and region, this BlockIndex gives an empty block name plus two method
        /// references on BlockIndexAttribute. So the attribute itself does not name the block this
        /// short selects from.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "permutattion")]
        [BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
        public short permutattion = -1;

        /// <summary>
        /// Two reserved bytes after the three read-only indices. Each padding array in this file is
        /// allocated with the same length as the count in its Padding attribute.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// Indexes rigid_bodies_block itself, so one rigid body can name another element of the
        /// same block. It is editable, unlike node, region and permutattion.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "no phantom power alt")]
        [BlockIndex("rigid_bodies_block")]
        public short no_phantom_power_alt = -1;

        /// <summary>
        /// Five consecutive four-byte runs marked Skip, then one twelve-byte run marked Padding,
        /// reserving 5 × 4 + 12 = 32 bytes at the end of the element.
        /// </summary>
        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding1 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding2 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding3 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding4 = new byte[4];

        [Padding(PaddingType.Skip, 4)]
        public byte[] _padding5 = new byte[4];

        [Padding(PaddingType.Padding, 12)]
        public byte[] _padding6 = new byte[12];

    }

    /// <summary>
    /// A named region with its list of permutations. This is the block that
    /// rigid_bodies_block.region selects from.
    /// </summary>
    [TagBlockDefinition(0xC, 0x88, 0x10, 0, 4, 16)]
    public class regions_block
    {
        /// <summary>
        /// Combines ReadOnly and BlockName with bitwise OR, the same pair used on the other name
        /// fields in this file. The string_id starts from an explicit cast of 0.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;

        /// <summary>
        /// Constructed along with the element, so permutations is never null on a newly created
        /// region.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "permutations")]
        public tag_block<permutations_block> permutations = new tag_block<permutations_block>();
    }

    /// <summary>
    /// One permutation: a read-only name plus the list of rigid bodies that belong to it.
    /// </summary>
    [TagBlockDefinition(0xC, 0x88, 0x10, 0, 4, 32)]
    public class permutations_block
    {
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "name")]
        public string_id name = (string_id)0;

        /// <summary>
        /// Constructed here, so a new permutation always has a non-null rigid_bodies list to add
        /// indices to.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "rigid bodies")]
        public tag_block<rigid_body_indices_block> rigid_bodies = new tag_block<rigid_body_indices_block>();
    }

    /// <summary>
    /// Holds a single short that selects an element of rigid_bodies_block. This is the link from a
    /// region's permutation down to its rigid bodies.
    /// </summary>
    [TagBlockDefinition(0x2, 0x2, 0x2, 0, 4, 64)]
    public class rigid_body_indices_block
    {
        /// <summary>
        /// Marked BlockName like the name fields of the other blocks, though here the named field
        /// is a block index rather than a string_id.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.BlockName, "rigid body")]
        [BlockIndex("rigid_bodies_block")]
        public short rigid_body = -1;
    }
    /// <summary>
    /// A physics material with a flag word, its own name, a global material name and an index into
    /// phantom_types_block; multi_spheres_block.material points here. From this class on, the
    /// attributes are written with full namespace names and four strings after the label, but they
    /// refer to the same attribute types as the short forms above.
    /// </summary>
    [Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(0xC, 0x104, 0xC, 0, 4, 64)]
    public class phmo_materials_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags", "", "", "")]
        public phmo_materials_block.b_flags flags;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly | Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.string_id name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "global material name", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.string_id global_material_name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;

        /// <summary>
        /// Starts at -1 like the other BlockIndex fields, so a new material selects no phantom
        /// type.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "phantom type", "", "", "")]
        [Mutation.Halo.TagGroups.Attributes.BlockIndex("phantom_types_block")]
        public short phantom_type = -1;

        /// <summary>
        /// Names only bit 0x1; the rest of the short has no named value.
        /// </summary>
        [System.Flags]
        public enum b_flags : short
        {
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "does not collide with fixed bodies", "", "", "")]
            does_not_collide_with_fixed_bodies = 0x1,
        }
    }
    /// <summary>
    /// One multi-sphere shape. It holds editable relative mass scale, friction and restitution;
    /// read-only volume, mass, size, count and num_spheres; eight sphere slots; a name; and indexes
    /// into phmo_materials_block and phantoms_block.
    /// </summary>
    [Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(0xB0, 0x12C, 0xBC, 0, 16, 1024)]
    public class multi_spheres_block
    {
        /// <summary>
        /// Its b_flags enum names only bit 0x1, so any other bit set in the short has no named
        /// meaning.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags", "", "", "")]
        public multi_spheres_block.b_flags flags;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "relative mass scale", "", "", "")]
        public float relative_mass_scale;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "friction", "", "", "")]
        public float friction;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "restitution", "", "", "")]
        public float restitution;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "volume ", "", "", "")]
        public float volume;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "mass", "", "", "")]
        public float mass;

        /// <summary>
        /// size and count are two read-only shorts placed just ahead of num_spheres, which is a
        /// full int.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public short size;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public short count;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "num spheres", "", "", "")]
        public int num_spheres;

        /// <summary>
        /// Eight sphere slots, sphere through sphere7, all labeled sphere in the editor. The class
        /// fixes the slot count at eight, and nothing here ties num_spheres to how many slots hold
        /// data.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere1;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere2;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere3;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere4;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere5;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere6;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.RealVector3d sphere7;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly | Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.BlockName, "name", "", "", "")]
        public Mutation.Halo.TagGroups.FieldTypes.string_id name = (Mutation.Halo.TagGroups.FieldTypes.string_id)0;

        /// <summary>
        /// Selects an element of phmo_materials_block. A two-byte Skip run follows it, so the
        /// phantom index comes after that gap.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "material", "", "", "")]
        [Mutation.Halo.TagGroups.Attributes.BlockIndex("phmo_materials_block")]
        public short material = -1;

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 2)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// Selects an element of phantoms_block and starts at -1 like the material index.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "phantom", "", "", "")]
        [Mutation.Halo.TagGroups.Attributes.BlockIndex("phantoms_block")]
        public short phantom = -1;

        /// <summary>
        /// Thirteen four-byte runs fill the rest of the element, 52 bytes in all. First come two
        /// Padding runs, then three marked HEKTagOnly (one Skip and two Padding), then eight Skip
        /// runs.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding3 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding4 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding5 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding6 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding7 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding8 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding9 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding10 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding11 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding12 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding13 = new byte[4];

        /// <summary>
        /// The b_flags enum nested in this class is separate from the ones in rigid_bodies_block
        /// and phmo_materials_block, even though all three share the same name.
        /// </summary>
        [System.Flags]
        public enum b_flags : short
        {
            [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 0x1,
        }
    }
    /// <summary>
    /// Two size/count pairs of shorts. size1 and count1 carry the same editor labels as size and
    /// count; the suffix only keeps the C# names distinct.
    /// </summary>
    [Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(0x20, 0x20, 0x30, 0, 4, 1024)]
    public class phantoms_block
    {
        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public short size;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public short count;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
        public short size1;

        [Mutation.Halo.TagGroups.Attributes.EditorMarkUp(Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
        public short count1;

        /// <summary>
        /// Ten four-byte runs follow, 40 bytes in all. In order they are Padding, Padding, Skip,
        /// two Padding, three HEKTagOnly Padding, Skip, and one last HEKTagOnly Padding, so four of
        /// the ten carry HEKTagOnly.
        /// </summary>
        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding0 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding1 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding2 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding3 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        public byte[] _padding4 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding5 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding6 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding7 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Skip, 4)]
        public byte[] _padding8 = new byte[4];

        [Mutation.Halo.TagGroups.Attributes.Padding(Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 4)]
        [Mutation.Halo.TagGroups.Attributes.TagFieldFlagsAttribute(Mutation.Halo.TagGroups.Attributes.TagFieldFlags.HEKTagOnly)]
        public byte[] _padding9 = new byte[4];
    }
}
