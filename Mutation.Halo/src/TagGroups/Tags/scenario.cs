/*
 * Script syntax helpers and type definitions for the scenario tag. The helpers count the nodes in
 * a syntax-node chain, look up a script function by name and argument count, check a string-data
 * offset range, and walk item and vehicle collections recursively to gather weapon and vehicle tag
 * paths. The enums give the scenario flags and type, and the placed-object id block holds a unique
 * id, an origin bsp index, an object type and a source. The counting and lookup helpers work as a
 * pair when function calls are resolved: the number of nodes after a call's name node is the
 * argument count passed to the lookup.
 */
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Scripting;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Utilities;

namespace Mutation.Halo.TagGroups.Tags
{
	public partial class scenario_block : TagInstance, IRenderable, IPickableObject
	{
		//--------------------------------------------------------------------------------
		// Scripting

		/// <summary>
		/// Counts the syntax nodes that follow the datum's source node in its chain.
		/// </summary>
		/// <param name="datum">Scenario datum.</param>
		/// <returns>Number of following syntax nodes.</returns>
		private int IndexFromDatum(syntax_datum_block datum)
		{
			int syntaxDatumIndex = 0;

			// The walk starts at the node that source_offset points to, using its low 16 bits as
			// the index, and follows next_node_index until a node has -1. Each step adds one, so
			// the first node itself is not counted. For a chain name -> a -> b, the loop steps to
			// a and then b and returns 2.
			for (syntax_datum_block syntaxDatum = hs_syntax_datums[datum.source_offset & 65535];
				syntaxDatum.next_node_index != -1;
				syntaxDatum = hs_syntax_datums[syntaxDatum.next_node_index & 65535])
			{
				syntaxDatumIndex++;
			}

			return syntaxDatumIndex;
		}

		/// <summary>
		/// Gets the index of a certain script function from the function table.
		/// </summary>
		/// <param name="name">Script function name.</param>
		/// <param name="argCount">Number of arguments the function expects.</param>
		internal static int ScriptExpressionIndexFromFunctionNameAndArgCount(string name, int argCount)
		{
			// Entries are scanned in table order and the first acceptable one is returned. An
			// entry with a different name is skipped. An entry with the same name is taken at once
			// if its unknown field has flag value 2 set, or if argCount is -1, or if argCount
			// equals its parameter_count. This lets entries that share a name be told apart by
			// parameter count. If no entry qualifies, the result is -1.
			for (int index = 0;
				index < Scripting.hs_function_table.Length;
				index += 1)
			{
				if (Scripting.hs_function_table[index].name != name)
				{
					continue;
				}
				
				if (BitUtilities.HasFlags(Scripting.hs_function_table[index].unknown, 2))
				{
					return index;
				}

				if (argCount == -1 || Scripting.hs_function_table[index].parameter_count == argCount)
				{
					return index;
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns true if the given offset is within the valid string data.
		/// </summary>
		/// <param name="offset">Offset.</param>
		private bool IsInCorrectSpaceForGenericStringData(int offset)
		{
			// Valid offsets run from 0 up to but not including Size minus 1024. With a Size of
			// 5000 that is 0 through 3975. When Size is 1024 or less, no offset passes.
			return offset >= 0 && offset < script_string_data.Size - 1024;
		}

		/// <summary>
		/// Counts the syntax nodes that follow the datum's source node in its chain.
		/// </summary>
		/// <param name="datum">Datum.</param>
		/// <returns>Number of following syntax nodes.</returns>
		private int TagIndexFromDatum(syntax_datum_block datum)
		{
			// This gives the same count as IndexFromDatum, starting from the node at the datum's
			// source_offset.
			return IndexFromDatum(datum);
		}

		/// <summary>
		/// Gets the index of a certain script function from the function table.
		/// </summary>
		/// <param name="name">Script function name.</param>
		/// <param name="argCount">Number of arguments the function expects.</param>
		internal static int TagExpressionIndexFromFunctionNameAndArgCount(string name, int argCount)
		{
			// This is the same first-match lookup as
			// ScriptExpressionIndexFromFunctionNameAndArgCount over the same function table, and
			// it also returns -1 when nothing matches.
			for (int index = 0;
				index < Scripting.hs_function_table.Length;
				index += 1)
			{
				if (Scripting.hs_function_table[index].name != name)
				{
					continue;
				}
				
				if (BitUtilities.HasFlags(Scripting.hs_function_table[index].unknown, 2))
				{
					return index;
				}

				if (argCount == -1 || Scripting.hs_function_table[index].parameter_count == argCount)
				{
					return index;
				}
			}

			return -1;
		}
		
		/// <summary>
		/// Collects the full tag paths of weapon and vehicle tags while iterating.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct TagCategories
		{
			/// <summary>
			/// Both sets must be created before the walk begins. A set keeps each path once,
			/// however many collections lead to the same tag.
			/// </summary>
			public HashSet<string> weaponTags;
			public HashSet<string> vehicleTags;
		}

		/// <summary>
		/// Recursively collects weapon and vehicle tag paths, expanding item and vehicle collections.
		/// </summary>
		private static void CollectVehicleAndWeaponTags(TagCache tagCache, TagCacheEntry tagEntry, ref TagCategories categories)
		{
			// Collections are expanded by recursing into each permutation, and each permutation's
			// entry is resolved through the collection's own tag cache. Permutations whose datum
			// is all ones (uint.MaxValue) are skipped. Weapon and vehicle entries add their full
			// tag path, and every other group is ignored. A weapon reached through nested
			// collections is added the same way as one passed in directly.
			switch ((string)tagEntry.GroupTag)
			{
				case "itmc":
				{
					item_collection_block itemCollection = tagCache.GetTagInstance<item_collection_block>(tagEntry.Datum, SerializationFlags.None);

					for (int i = 0; i < itemCollection.item_permutations.Count; i++)
					{
						if (itemCollection.item_permutations[i].item.Datum == (datum_index)uint.MaxValue)
						{
							continue;
						}
						
						CollectVehicleAndWeaponTags(itemCollection.TagCacheOwner, itemCollection.TagCacheOwner[itemCollection.item_permutations[i].item.Datum], ref categories);
					}
					break;
				}

				case "vehc":
				{
					vehicle_collection_block vehiclCeollection = tagCache.GetTagInstance<vehicle_collection_block>(tagEntry.Datum, SerializationFlags.None);

					for (int i = 0; i < vehiclCeollection.vehicle_permutations.Count; i++)
					{
						if (vehiclCeollection.vehicle_permutations[i].vehicle.Datum == (datum_index)uint.MaxValue)
						{
							continue;
						}
						
						CollectVehicleAndWeaponTags(vehiclCeollection.TagCacheOwner, vehiclCeollection.TagCacheOwner[vehiclCeollection.vehicle_permutations[i].vehicle.Datum], ref categories);
					}
					break;
				}

				case "weap":
				{
					categories.weaponTags.Add(tagEntry.GetFullTagPath());
					break;
				}

				case "vehi":
				{
					categories.vehicleTags.Add(tagEntry.GetFullTagPath());
					break;
				}
			}
		}

		/// <summary>
		/// This tells TagBlockNotificationReceived which block raised a notification.
		/// InitializeGraphics registers the squad and zone subscriptions with AiSquads and AiZones.
		/// </summary>
		private enum NotificationTagBlock : int
		{
			AiSquads = 0,
			AiZones = 1,
			PathfindingStarts = 2,
			VehicleLocations = 3,
		}

		/// <summary>
		/// Each value is a separate bit, so the flags combine. For example, cortana hack plus
		/// always draw sky is 3.
		/// </summary>
		[System.Flags]
		public enum b_flags : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "cortana hack", "", "sort cortana in front of other transparent geometry", "")]
			cortana_hack = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "always draw sky", "", "always draw sky 0, even if no +sky polygons are visible", "")]
			always_draw_sky = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "don't strip pathfinding", "", "always leave pathfinding in, even for a multiplayer scenario", "")]
			don_t_strip_pathfinding = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "symmetric multiplayer map", "", "", "")]
			symmetric_multiplayer_map = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "quick loading (cinematic only) scenario", "", "", "")]
			quick_loading__cinematic_only__scenario = 16,
			[EditorMarkUp(EditorMarkUpFlags.None, "characters use previous mission weapons", "", "", "")]
			characters_use_previous_mission_weapons = 32,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmaps smooth palettes with neighbors", "", "", "")]
			lightmaps_smooth_palettes_with_neighbors = 64,
			[EditorMarkUp(EditorMarkUpFlags.None, "snap to white at start", "", "", "")]
			snap_to_white_at_start = 128,
		}

		/// <summary>
		/// PostprocessForImport checks for multiplayer before it adds any missing level data
		/// blocks.
		/// </summary>
		public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "solo", "", "", "")]
			solo = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer", "", "", "")]
			multiplayer = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "main menu", "", "", "")]
			main_menu = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer shared", "", "", "")]
			multiplayer_shared = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "single player shared", "", "", "")]
			single_player_shared = 4,
		}
	}

	/// <summary>
	/// The four fields take 4, 2, 1 and 1 bytes, 8 in all.
	/// </summary>
	[TagBlockDefinition(8, 8, 8, 0, 4, 1)]
	public class scenario_object_id_struct_block
	{
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "unique id", "", "", "")]
		public int unique_id;

		/// <summary>
		/// This starts at -1, which is not a valid block index, until an origin bsp is assigned.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "origin bsp index", "", "", "")]
		[BlockIndex("scenario_structure_bsp_reference_block", null, null)]
		public short origin_bsp_index = -1;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
		public e_type type;

		/// <summary>
		/// The mapping goes by numeric value. The byte cast keeps the low 8 bits, and the result is
		/// read as e_type, so an object type numbered 6 becomes scenery here.
		/// </summary>
		public void SetObjectType(object_block.e_object_type type)
		{
			this.type = (e_type)(byte)type;
		}

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "source", "", "", "")]
		public e_source source;

		public enum e_source : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "structure", "", "", "")]
			structure = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "editor", "", "", "")]
			editor = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "dynamic", "", "", "")]
			@dynamic = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "legacy", "", "", "")]
			legacy = 3,
		}

		public enum e_type : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "biped", "", "", "")]
			biped = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "vehicle", "", "", "")]
			vehicle = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon", "", "", "")]
			weapon = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "equipment", "", "", "")]
			equipment = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "garbage", "", "", "")]
			garbage = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "projectile", "", "", "")]
			projectile = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "scenery", "", "", "")]
			scenery = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "machine", "", "", "")]
			machine = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "control", "", "", "")]
			control = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "light_fixture", "", "", "")]
			light_fixture = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "sound_scenery", "", "", "")]
			sound_scenery = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "crate", "", "", "")]
			crate = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "creature", "", "", "")]
			creature = 12,
		}
	}
}
