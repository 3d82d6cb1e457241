/*
 * Describes a fixed-layout record in which nearly every field is ReadOnly. It opens with a short
 * size and count, child-shape size and capacity, four collision filter ints, a multisphere count,
 * a flags word and six floats. Four identical sphere groups follow, each a size/count/num spheres
 * header plus eight RealVector3d spheres. Raw byte arrays close the record: padding and skips,
 * four 4-byte child shapes storage slots, and four multispheres slots, each trailed by nine 4-byte
 * skips. Only the flags word and the six floats carry EditorMarkUpFlags.None.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(672, 672, 672, 0, 16, 1)]
	public class vehicle_phantom_shape_block
	{
		/// <summary>
		/// Bit flags stored in a 32-bit unsigned word; has_aabb_phantom is bit 0 (value 1), and no
		/// other bit has a named member.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "has aabb phantom", "", "", "")]
			has_aabb_phantom = 1U
		}

		/// <summary>
		/// This size/count short pair opens the record, and the same pair reappears before each
		/// sphere group as size1..size4 and count1..count4.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count;

		/// <summary>
		/// Child shape size and capacity are 32-bit ints, unlike the 16-bit size and count just
		/// above.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child shapes size", "", "", "")]
		public int child_shapes_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child shapes capacity", "", "", "")]
		public int child_shapes_capacity;

		/// <summary>
		/// Four ints share the label "collision filter"; the numeric suffixes exist because C#
		/// field names must be unique, while editor labels may repeat.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision filter", "", "", "")]
		public int collision_filter;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision filter", "", "", "")]
		public int collision_filter1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision filter", "", "", "")]
		public int collision_filter2;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "collision filter", "", "", "")]
		public int collision_filter3;

		/// <summary>
		/// A plain ReadOnly int; the class declares four sphere groups and four multispheres slots
		/// whatever value it holds.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "multisphere count", "", "", "")]
		public int multisphere_count;

		/// <summary>
		/// Typed as the b_flags enum declared above, so it holds a uint; the six floats follow
		/// directly after it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public vehicle_phantom_shape_block.b_flags flags;

		/// <summary>
		/// Six floats in pairs per axis letter (x0/x1, y0/y1, z0/z1), stored interleaved by axis
		/// rather than as two three-component vectors.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "x0", "", "", "")]
		public float x0;

		[EditorMarkUp(EditorMarkUpFlags.None, "x1", "", "", "")]
		public float x1;

		[EditorMarkUp(EditorMarkUpFlags.None, "y0", "", "", "")]
		public float y0;

		[EditorMarkUp(EditorMarkUpFlags.None, "y1", "", "", "")]
		public float y1;

		[EditorMarkUp(EditorMarkUpFlags.None, "z0", "", "", "")]
		public float z0;

		[EditorMarkUp(EditorMarkUpFlags.None, "z1", "", "", "")]
		public float z1;

		/// <summary>
		/// First of four identical sphere groups: a short size, a short count, an int num spheres,
		/// then eight RealVector3d fields. The groups run sphere..sphere7, sphere8..15,
		/// sphere16..23 and sphere24..31, 32 spheres in all.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "num spheres", "", "", "")]
		public int num_spheres;

		/// <summary>
		/// The eight spheres of a group share one label, so only the field suffix tells them apart.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere2;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere3;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere4;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere5;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere6;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere7;

		/// <summary>
		/// Second sphere group, laid out exactly as the first; num_spheres1 sits before
		/// sphere8..sphere15.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size2;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count2;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "num spheres", "", "", "")]
		public int num_spheres1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere8;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere9;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere10;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere11;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere12;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere13;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere14;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere15;

		/// <summary>
		/// Third sphere group, with num_spheres2 before sphere16..sphere23.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size3;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count3;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "num spheres", "", "", "")]
		public int num_spheres2;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere16;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere17;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere18;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere19;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere20;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere21;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere22;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere23;

		/// <summary>
		/// Fourth and last sphere group, with num_spheres3 before sphere24..sphere31.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "size", "", "", "")]
		public short size4;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "count", "", "", "")]
		public short count4;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "num spheres", "", "", "")]
		public int num_spheres3;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere24;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere25;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere26;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere27;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere28;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere29;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere30;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sphere", "", "", "")]
		public RealVector3d sphere31;

		/// <summary>
		/// From here on the record is raw byte arrays, each allocated at the length its Padding
		/// attribute gives, so changing one number means changing the other to match.
		/// </summary>
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding1 = new byte[4];

		/// <summary>
		/// Two 4-byte Padding arrays, then this 4-byte Skip array, come before the child shapes
		/// storage slots.
		/// </summary>
		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding2 = new byte[4];

		/// <summary>
		/// Each of the four 4-byte child shapes storage slots carries both an EditorMarkUp label
		/// and a Padding attribute, so it is kept as opaque bytes under a ReadOnly label rather
		/// than as a typed field.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child shapes storage", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] child_shapes_storage1 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child shapes storage", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] child_shapes_storage2 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child shapes storage", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] child_shapes_storage3 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "child shapes storage", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] child_shapes_storage4 = new byte[4];

		/// <summary>
		/// Eight bytes of Padding separate the storage slots from the first multispheres slot.
		/// </summary>
		[Padding(PaddingType.Padding, 8)]
		public byte[] _padding3 = new byte[8];

		/// <summary>
		/// Each multispheres slot is a labelled 4-byte Padding array followed by nine 4-byte Skip
		/// arrays, so one slot spans 4 + 9 × 4 = 40 bytes. The pattern repeats four times, with
		/// _padding4..12, 13..21, 22..30 and 31..39 as the skips.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "multispheres", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] multispheres1 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding4 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding5 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding6 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding7 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding8 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding9 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding10 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding11 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding12 = new byte[4];

		/// <summary>
		/// Second multispheres slot; its nine skips are _padding13 through _padding21.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "multispheres", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] multispheres2 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding13 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding14 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding15 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding16 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding17 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding18 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding19 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding20 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding21 = new byte[4];

		/// <summary>
		/// Third multispheres slot, followed by skips _padding22 through _padding30.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "multispheres", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] multispheres3 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding22 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding23 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding24 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding25 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding26 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding27 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding28 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding29 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding30 = new byte[4];

		/// <summary>
		/// Fourth and last multispheres slot; its nine skips, _padding31 through _padding39, end
		/// the record.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "multispheres", "", "", "")]
		[Padding(PaddingType.Padding, 4)]
		public byte[] multispheres4 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding31 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding32 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding33 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding34 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding35 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding36 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding37 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding38 = new byte[4];

		[Padding(PaddingType.Skip, 4)]
		public byte[] _padding39 = new byte[4];
	}
}
