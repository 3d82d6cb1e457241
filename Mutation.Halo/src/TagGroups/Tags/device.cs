/*
 * Defines the device tag group and two groups derived from it, control and light fixture, as field
 * layouts with no logic. device_block extends object_block and adds power and position timings,
 * lightmap flags, a delay, an activation radius and references for each device state.
 * device_control_block adds a control type, a trigger condition, a call value, an action string
 * and on, off and deny references. device_light_fixture_block adds only an explanation and
 * padding. Each derived group's parent tag string matches its base class's group tag.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
namespace Mutation.Halo.TagGroups.Tags {
	/// <summary>
	/// Group "devi" names "obje" as its parent, matching the object_block base class.
	/// </summary>
	[TagGroupDefinition(0x11C, 0x198, 0x198, 0x0, "devi", "obje", "device")]
	[TagBlockDefinition(0x11C, 0x198, 0x198, 0x0, 0x4, 0x1)]
	public class device_block : object_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "power transition time", "seconds", "", "")]
		public float power_transition_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "power acceleration time", "seconds", "", "")]
		public float power_acceleration_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "position transition time", "seconds", "", "")]
		public float position_transition_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "position acceleration time", "seconds", "", "")]
		public float position_acceleration_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "depowered position transition time", "seconds", "", "")]
		public float depowered_position_transition_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "depowered position acceleration time", "seconds", "", "")]
		public float depowered_position_acceleration_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap flags", "", "", "")]
		public b_lightmap_flags lightmap_flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "delay time", "seconds", "", "")]
		public float delay_time;
		[EditorMarkUp(EditorMarkUpFlags.None, "automatic activation radius", "world units", "", "")]
		public float automatic_activation_radius;
		/// <summary>
		/// An explanation with no EditorMarkUp attribute that carries the section heading; it holds
		/// no tag data of its own.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("$$$ DEVICE $$$","");
		/// <summary>
		/// Padding arrays of 2 bytes (Padding) and 4 bytes (Useless); each length matches its
		/// attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 0x2)]
		public byte[] _padding0 = new byte[2];
		[Padding(PaddingType.Useless, 0x4)]
		public byte[] _padding1 = new byte[4];
		/// <summary>
		/// These state references all carry the same "****" attribute string, unlike sprite_plate's
		/// single group.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "open (up)", "", "", "")]
		[TagReference("****")]
		public TagReference open__up = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "close (down)", "", "", "")]
		[TagReference("****")]
		public TagReference close__down = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "opened", "", "", "")]
		[TagReference("****")]
		public TagReference opened = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "closed", "", "", "")]
		[TagReference("****")]
		public TagReference closed = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "depowered", "", "", "")]
		[TagReference("****")]
		public TagReference depowered = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "repowered", "", "", "")]
		[TagReference("****")]
		public TagReference repowered = new TagReference();
		/// <summary>
		/// 8 bytes of Useless padding.
		/// </summary>
		[Padding(PaddingType.Useless, 0x8)]
		public byte[] _padding2 = new byte[8];
		[EditorMarkUp(EditorMarkUpFlags.None, "delay effect", "", "", "")]
		[TagReference("****")]
		public TagReference delay_effect = new TagReference();
		/// <summary>
		/// 0x70 = 112 bytes of Useless padding.
		/// </summary>
		[Padding(PaddingType.Useless, 0x70)]
		public byte[] _padding3 = new byte[112];
		/// <summary>
		/// Uint-backed bit flags, so the field takes four bytes; position_loops with
		/// allow_interpolation gives 1 | 4 = 5, and bit 1 is the one marked "(unused)".
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "position loops", "", "", "")]
			position_loops = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "(unused)", "", "", "")]
			_unused = 1 << 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "allow interpolation", "", "", "")]
			allow_interpolation = 1 << 2,
		}
		/// <summary>
		/// Short-backed flags; both set gives 3.
		/// </summary>
		[Flags]
		public enum b_lightmap_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "don't use in lightmap", "", "", "")]
			don_t_use_in_lightmap = 1 << 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't use in lightprobe", "", "", "")]
			don_t_use_in_lightprobe = 1 << 1,
		}
	}
	/// <summary>
	/// Group "ctrl" names "devi" as parent and the class extends device_block, so it inherits every
	/// device field.
	/// </summary>
	[TagGroupDefinition(0x140, 0x238, 0x1D4, 0x0, "ctrl", "devi", "device_control")]
	[TagBlockDefinition(0x140, 0x238, 0x1D4, 0x0, 0x4, 0x1)]
	public class device_control_block : device_block
	{
		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.None, "triggers when", "", "", "")]
		public e_triggers_when triggers_when;
		[EditorMarkUp(EditorMarkUpFlags.None, "call value", "[0,1]", "", "")]
		public float call_value;
		/// <summary>
		/// Declares a new field with the same name as device_block's explanation, so each type
		/// keeps its own heading, reached through that type.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("$$$ CONTROL $$$","");
		[EditorMarkUp(EditorMarkUpFlags.None, "action string", "", "", "")]
		public string_id action_string = (string_id)0;
		/// <summary>
		/// 0x4C = 76 bytes of Useless padding.
		/// </summary>
		[Padding(PaddingType.Useless, 0x4C)]
		public byte[] _padding0 = new byte[76];
		[EditorMarkUp(EditorMarkUpFlags.None, "on", "", "", "")]
		[TagReference("****")]
		public TagReference on = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "off", "", "", "")]
		[TagReference("****")]
		public TagReference off = new TagReference();
		[EditorMarkUp(EditorMarkUpFlags.None, "deny", "", "", "")]
		[TagReference("****")]
		public TagReference deny = new TagReference();
		/// <summary>
		/// Short-backed: touched_by_player = 0, destroyed = 1.
		/// </summary>
		public enum e_triggers_when : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "touched by player", "", "", "")]
			touched_by_player,
			[EditorMarkUp(EditorMarkUpFlags.None, "destroyed", "", "", "")]
			destroyed,
		}
		/// <summary>
		/// Short-backed values 0 through 3, from toggle_switch to call_button.
		/// </summary>
		public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "toggle switch", "", "", "")]
			toggle_switch,
			[EditorMarkUp(EditorMarkUpFlags.None, "on button", "", "", "")]
			on_button,
			[EditorMarkUp(EditorMarkUpFlags.None, "off button", "", "", "")]
			off_button,
			[EditorMarkUp(EditorMarkUpFlags.None, "call button", "", "", "")]
			call_button,
		}
	}
	/// <summary>
	/// Group "lifi" declares the same three sizes as device_block, and beyond the base it adds only
	/// an explanation and padding.
	/// </summary>
	[TagGroupDefinition(0x11C, 0x198, 0x198, 0x0, "lifi", "devi", "device_light_fixture")]
	[TagBlockDefinition(0x11C, 0x198, 0x198, 0x0, 0x4, 0x1)]
	public class device_light_fixture_block : device_block
	{
		public Explanation _explanationField0 = new Explanation("$$$ LIGHT FIXTURE $$$","");
		/// <summary>
		/// 0x40 = 64 bytes of Useless padding.
		/// </summary>
		[Padding(PaddingType.Useless, 0x40)]
		public byte[] _padding0 = new byte[64];
	}
}
