/*
 * Describes one firing trigger of a weapon: which input fires it, how it behaves and predicts, and
 * which barrels it drives. Barrels are named by index into the weapon_barrels block rather than
 * held as objects. The autofire and charging settings are embedded inline as structs marked with
 * TagStruct. The enums are nested in the class, so each trigger carries its own typed values for
 * flags, input, behavior and prediction.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(64, 64, 80, 0, 4, 2)]
	public class weapon_triggers
	{
		/// <summary>
		/// Only bit 0 is named, so flags holds 0 or 1 unless other bits are written.
		/// </summary>
		[Flags]
		public enum b_flags : UInt32
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "autofire single action only", "", "", "")]
			autofire_single_action_only = 1 << 0
			};

		/// <summary>
		/// Backed by Int16 like e_behavior and e_prediction, so each of these fields takes two
		/// bytes; the named values run upward from 0 with no gaps.
		/// </summary>
		public enum e_input : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "right trigger", "", "", "")]
			right_trigger = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "left trigger", "", "", "")]
			left_trigger = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "melee attack", "", "", "")]
			melee_attack = 2
		};

		public enum e_behavior : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "spew", "", "", "")]
			spew = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "latch", "", "", "")]
			latch = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "latch-autofire", "", "", "")]
			latch_autofire = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "charge", "", "", "")]
			charge = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "latch-zoom", "", "", "")]
			latch_zoom = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "latch-rocketlauncher", "", "", "")]
			latch_rocketlauncher = 5
		};

		public enum e_prediction : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "spew", "", "", "")]
			spew = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "charge", "", "", "")]
			charge = 2
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;
		[EditorMarkUp(EditorMarkUpFlags.None, "input", "", "", "")]
		public e_input input;
		[EditorMarkUp(EditorMarkUpFlags.None, "behavior", "", "", "")]
		public e_behavior behavior;
		[EditorMarkUp(EditorMarkUpFlags.None, "prediction", "", "", "")]
		public e_prediction prediction;
		/// <summary>
		/// A starting value of -1 lies outside any zero-based index into weapon_barrels, so a new
		/// trigger starts with no primary barrel chosen.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "primary barrel", "", "", "")]
		[BlockIndex("weapon_barrels")]
		public short primary_barrel = -1;
		/// <summary>
		/// Starts at -1 like primary_barrel and stays unchosen until set.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "secondary barrel", "", "", "")]
		[BlockIndex("weapon_barrels")]
		public short secondary_barrel = -1;
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];
		/// <summary>
		/// Twenty-eight reserved bytes marked Useless sit before the two embedded structs; the
		/// array length matches the count in its attribute.
		/// </summary>
		[Padding(PaddingType.Useless, 28)]
		public byte[] _padding1 = new byte[28];
		/// <summary>
		/// autofire and charging are each a single embedded struct, built by their initializers
		/// when a trigger is constructed.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "autofire", "", "", "")]
		[TagStruct("wtas")]
		public weapon_trigger_autofire_struct_block autofire = new weapon_trigger_autofire_struct_block();
		[EditorMarkUp(EditorMarkUpFlags.None, "charging", "", "", "")]
		[TagStruct("wtcs")]
		public weapon_trigger_charging_struct_block charging = new weapon_trigger_charging_struct_block();
	}
}
