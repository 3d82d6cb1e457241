/*
 * Defines several fixed-layout structures for weapon settings: melee damage parameters, aim assist
 * limits, tracking mode and interface data. Each class is a set of public fields annotated for the
 * editor, with Padding arrays holding reserved bytes and TagReference attributes limiting which
 * tag group each reference may target. weapon_interface_struct_block links three of them: it
 * embeds weapon_shared_interface_struct_block inline through TagStruct, holds a list of
 * weapon_first_person_interface_block entries and adds a HUD reference. Nested structs, lists,
 * references and padding arrays are created by field initializers when an instance is constructed.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// Two fields shape the melee hit volume, then an explanation heading introduces damage and
	/// response references for three combo hits and a lunge, eight references in all, each
	/// restricted to the same group.
	/// </summary>
	[TagBlockDefinition(76, 76, 140, 1, 4, 1)]
	public class melee_damage_parameters_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "damage pyramid angles", "", "", "")]
		public RealEulerAngle2d damage_pyramid_angles;
		[EditorMarkUp(EditorMarkUpFlags.None, "damage pyramid depth", "", "", "")]
		public float damage_pyramid_depth;
		/// <summary>
		/// Unlike the other fields, this Explanation has no EditorMarkUp attribute; it supplies
		/// heading text with an empty body.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("melee combo damage", "");
		[EditorMarkUp(EditorMarkUpFlags.None, "1st hit melee damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference _1st_hit_melee_damage = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "1st hit melee response", "", "", "")]
		[TagReference("jpt!")]
		public TagReference _1st_hit_melee_response = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "2nd hit melee damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference _2nd_hit_melee_damage = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "2nd hit melee response", "", "", "")]
		[TagReference("jpt!")]
		public TagReference _2nd_hit_melee_response = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "3rd hit melee damage", "", "", "")]
		[TagReference("jpt!")]
		public TagReference _3rd_hit_melee_damage = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "3rd hit melee response", "", "", "")]
		[TagReference("jpt!")]
		public TagReference _3rd_hit_melee_response = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "lunge melee damage", "", "this is only important for the energy sword", "")]
		[TagReference("jpt!")]
		public TagReference lunge_melee_damage = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "lunge melee response", "", "this is only important for the energy sword", "")]
		[TagReference("jpt!")]
		public TagReference lunge_melee_response = new TagReference();
	}

	/// <summary>
	/// Five floats, angles in degrees and ranges in world units per the markup, followed by 16
	/// reserved bytes split across two padding arrays of 4 and 12.
	/// </summary>
	[TagBlockDefinition(36, 36, 36, 0, 4, 1)]
	public class aim_assist_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "autoaim angle", "degrees", "the maximum angle that autoaim works at full strength", "")]
		public float autoaim_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "autoaim range", "world units", "the maximum distance that autoaim works at full strength", "")]
		public float autoaim_range;
		[EditorMarkUp(EditorMarkUpFlags.None, "magnetism angle", "degrees", "the maximum angle that magnetism works at full strength", "")]
		public float magnetism_angle;
		[EditorMarkUp(EditorMarkUpFlags.None, "magnetism range", "world units", "the maximum distance that magnetism works at full strength", "")]
		public float magnetism_range;
		[EditorMarkUp(EditorMarkUpFlags.None, "deviation angle", "degrees", "the maximum angle that a projectile is allowed to deviate from the gun barrel", "")]
		public float deviation_angle;
		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding1 = new byte[12];
	}

	/// <summary>
	/// e_tracking_type is backed by Int16, so the tracking value takes two bytes, and the two
	/// padding bytes after it bring the fields to four bytes.
	/// </summary>
	[TagBlockDefinition(4, 4, 4, 1, 4, 1)]
	public class weapon_tracking_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "tracking type", "", "", "")]
		public e_tracking_type tracking_type;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// Only 0, 1 and 2 are named; any other Int16 read into this field still fits the type but
		/// matches no member.
		/// </summary>
		public enum e_tracking_type : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "no tracking", "", "", "")]
			no_tracking = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "human tracking", "", "", "")]
			human_tracking = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "plasma tracking", "", "", "")]
			plasma_tracking = 2,
		};
	}

	/// <summary>
	/// Groups interface data: one embedded shared struct, a list of first-person entries and a
	/// single HUD reference, under an explanation heading.
	/// </summary>
	[TagBlockDefinition(32, 32, 44, 0, 4, 1)]
	public class weapon_interface_struct_block
	{
		public Explanation _explanationField0 = new Explanation("interface", "");
		/// <summary>
		/// TagStruct embeds exactly one instance inline, unlike first_person below, which is a
		/// tag_block list.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "shared interface", "", "", "")]
		[TagStruct("wSiS")]
		public weapon_shared_interface_struct_block shared_interface = new weapon_shared_interface_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "first person", "", "", "")]
		public tag_block<weapon_first_person_interface_block> first_person = new tag_block<weapon_first_person_interface_block>();
		[EditorMarkUp(EditorMarkUpFlags.None, "new hud interface", "", "", "")]
		[TagReference("nhdt")]
		public TagReference new_hud_interface = new TagReference();
	}

	/// <summary>
	/// Holds only 16 reserved bytes, so it has no editable values.
	/// </summary>
	[TagBlockDefinition(16, 16, 16, 0, 4, 1)]
	public class weapon_shared_interface_struct_block
	{
		[Padding(PaddingType.Padding, 16)]
		public byte[] _padding0 = new byte[16];
	}

	/// <summary>
	/// Pairs a model reference with an animation reference; each first_person list entry holds one
	/// such pair.
	/// </summary>
	[TagBlockDefinition(16, 16, 32, 0, 4, 4)]
	public class weapon_first_person_interface_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "first person model", "", "", "")]
		[TagReference("mode")]
		public TagReference first_person_model = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "first person animations", "", "", "")]
		[TagReference("jmad")]
		public TagReference first_person_animations = new TagReference();
	}
}
