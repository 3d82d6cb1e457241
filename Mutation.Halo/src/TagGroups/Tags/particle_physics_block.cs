/*
 * Defines the particle physics tag group, whose root instance holds a flag word, a reference and a
 * list of controllers. The template reference is limited to "pmov", the code of this same group,
 * so one physics tag can point at another. The movements list holds controller entries, each with
 * a type and its own parameter list.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagGroupDefinition(20, 20, 32, 0, "pmov", "", "particle_physics")]
	[TagBlockDefinition(20, 20, 32, 0, 4, 1)]
	public class particle_physics_block : TagInstance
	{
		/// <summary>
		/// Each flag takes a separate bit from 0x1 to 0x80. So all eight flags set together give
		/// 0xFF in the uint.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "physics", "", "", "")]
			physics = 1u,
			[EditorMarkUp(EditorMarkUpFlags.None, "collide with structure", "", "", "")]
			collide_with_structure = 2u,
			[EditorMarkUp(EditorMarkUpFlags.None, "collide with media", "", "", "")]
			collide_with_media = 4u,
			[EditorMarkUp(EditorMarkUpFlags.None, "collide with scenery", "", "", "")]
			collide_with_scenery = 8u,
			[EditorMarkUp(EditorMarkUpFlags.None, "collide with vehicles", "", "", "")]
			collide_with_vehicles = 0x10u,
			[EditorMarkUp(EditorMarkUpFlags.None, "collide with bipeds", "", "", "")]
			collide_with_bipeds = 0x20u,
			[EditorMarkUp(EditorMarkUpFlags.None, "swarm", "", "", "")]
			swarm = 0x40u,
			[EditorMarkUp(EditorMarkUpFlags.None, "wind", "", "", "")]
			wind = 0x80u
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		[EditorMarkUp(EditorMarkUpFlags.None, "template", "", "", "")]
		[TagReference("pmov")]
		public TagReference template = new TagReference();

		/// <summary>
		/// Each entry is a controller with a type (physics, collider, swarm or wind) and a
		/// parameter list.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "movements", "", "", "")]
		public tag_block<particle_controller> movements = new tag_block<particle_controller>();
	}
}
