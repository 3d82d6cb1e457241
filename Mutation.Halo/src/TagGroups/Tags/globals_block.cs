/*
 * Defines the globals tag group ("matg"). Its fields, in declaration order, form the tag's layout,
 * and two methods adjust a globals tag for the type of map being built. MergeWithTag fills gaps in
 * this tag from another globals tag: by map type it copies unset UI-global references and empty
 * blocks, then adds materials whose names are absent here and copies player representations for
 * which this tag has no first-person body. PostProcessForCompilation then strips what the map type
 * does not use by setting references to uint.MaxValue and emptying blocks. Both methods read
 * interface_tags[0] without a count check, and both pad _player_representation to four entries
 * before indexing it.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The group tag "matg" and the name "globals" identify the tag type; TagGroupDefinition and
	/// TagBlockDefinition carry the same first four values.
	/// </summary>
	[TagGroupDefinition(644, 644, 760, 0, "matg", "", "globals"), TagBlockDefinition(644, 644, 760, 0, 4, 1)]
	public class globals_block : TagInstance
	{
		/// <summary>
		/// Fields are laid out in declaration order, so this 172-byte run keeps every later field
		/// at its position; the Padding attribute and the array length must agree.
		/// </summary>
		[Padding(PaddingType.Padding, 172)]
		public byte[] _padding0 = new byte[172];

		/// <summary>
		/// Flagged Advanced in the editor and stored as an int-backed enum; neither method below
		/// reads it.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "language", "", "", "")]
		public e_language language;

		/// <summary>
		/// Each language has seven read-only ints in the same order: index address, table address,
		/// count, table size, index offset, table offset and a loaded value. The groups run
		/// english, japanese, german, french, spanish, italian, korean, chinese, portuguese, which
		/// is the order of e_language, and neither method below reads or writes them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime English string index address", "", "", "")]
		public int runtime_english_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime English string table address", "", "", "")]
		public int runtime_english_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "English String Count", "", "", "")]
		public int english_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "English String Table Size", "", "", "")]
		public int english_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "English String Index Offset", "", "", "")]
		public int english_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "English String Table Offset", "", "", "")]
		public int english_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime English string data loaded", "", "", "")]
		public int runtime_english_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Japanese string index address", "", "", "")]
		public int runtime_japanese_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Japanese string table address", "", "", "")]
		public int runtime_japanese_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Japanese String Count", "", "", "")]
		public int japanese_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Japanese String Table Size", "", "", "")]
		public int japanese_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Japanese String Index Offset", "", "", "")]
		public int japanese_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Japanese String Table Offset", "", "", "")]
		public int japanese_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Japanese string data loaded", "", "", "")]
		public int runtime_japanese_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime German string index address", "", "", "")]
		public int runtime_german_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime German string table address", "", "", "")]
		public int runtime_german_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "German String Count", "", "", "")]
		public int german_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "German String Table Size", "", "", "")]
		public int german_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "German String Index Offset", "", "", "")]
		public int german_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "German String Table Offset", "", "", "")]
		public int german_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime German string data loaded", "", "", "")]
		public int runtime_german_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime French string index address", "", "", "")]
		public int runtime_french_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime French string table address", "", "", "")]
		public int runtime_french_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "French String Count", "", "", "")]
		public int french_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "French String Table Size", "", "", "")]
		public int french_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "French String Index Offset", "", "", "")]
		public int french_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "French String Table Offset", "", "", "")]
		public int french_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime French string data loaded", "", "", "")]
		public int runtime_french_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Spanish string index address", "", "", "")]
		public int runtime_spanish_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Spanish string table address", "", "", "")]
		public int runtime_spanish_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Spanish String Count", "", "", "")]
		public int spanish_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Spanish String Table Size", "", "", "")]
		public int spanish_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Spanish String Index Offset", "", "", "")]
		public int spanish_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Spanish String Table Offset", "", "", "")]
		public int spanish_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Spanish string data loaded", "", "", "")]
		public int runtime_spanish_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Italian string index address", "", "", "")]
		public int runtime_italian_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Italian string table address", "", "", "")]
		public int runtime_italian_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Italian String Count", "", "", "")]
		public int italian_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Italian String Table Size", "", "", "")]
		public int italian_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Italian String Index Offset", "", "", "")]
		public int italian_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Italian String Table Offset", "", "", "")]
		public int italian_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Italian string data loaded", "", "", "")]
		public int runtime_italian_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Korean string index address", "", "", "")]
		public int runtime_korean_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Korean string table address", "", "", "")]
		public int runtime_korean_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Korean String Count", "", "", "")]
		public int korean_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Korean String Table Size", "", "", "")]
		public int korean_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Korean String Index Offset", "", "", "")]
		public int korean_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Korean String Table Offset", "", "", "")]
		public int korean_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Korean string data loaded", "", "", "")]
		public int runtime_korean_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Chinese string index address", "", "", "")]
		public int runtime_chinese_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Chinese string table address", "", "", "")]
		public int runtime_chinese_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Chinese String Count", "", "", "")]
		public int chinese_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Chinese String Table Size", "", "", "")]
		public int chinese_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Chinese String Index Offset", "", "", "")]
		public int chinese_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Chinese String Table Offset", "", "", "")]
		public int chinese_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Chinese string data loaded", "", "", "")]
		public int runtime_chinese_string_data_loaded;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Portuguese string index address", "", "", "")]
		public int runtime_portuguese_string_index_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Portuguese string table address", "", "", "")]
		public int runtime_portuguese_string_table_address;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Portuguese String Count", "", "", "")]
		public int portuguese_string_count;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Portuguese String Table Size", "", "", "")]
		public int portuguese_string_table_size;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Portuguese String Index Offset", "", "", "")]
		public int portuguese_string_index_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Portuguese String Table Offset", "", "", "")]
		public int portuguese_string_table_offset;

		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "Runtime Portuguese string data loaded", "", "", "")]
		public int runtime_portuguese_string_data_loaded;

		/// <summary>
		/// From here on the tag holds blocks and references, each starting empty; sounds, weapon
		/// list, multiplayer information, old materials and multiplayer UI carry the Advanced
		/// editor flag, and the rest use None.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "havok cleanup resources", "", "", "")]
		public tag_block<havok_cleanup_resources_block> havok_cleanup_resources = new tag_block<havok_cleanup_resources_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "collision damage", "", "", "")]
		public tag_block<collision_damage_block> collision_damage = new tag_block<collision_damage_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "sound globals", "", "", "")]
		public tag_block<sound_globals_block> sound_globals = new tag_block<sound_globals_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "ai globals", "", "", "")]
		public tag_block<ai_globals_block> ai_globals = new tag_block<ai_globals_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "damage table", "", "", "")]
		public tag_block<game_globals_damage_block> damage_table = new tag_block<game_globals_damage_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "custom references", "", "", "")]
		public tag_block<custom_references_block> custom_references = new tag_block<custom_references_block>();

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "sounds", "", "", "")]
		public tag_block<sound_block1> sounds = new tag_block<sound_block1>();

		[EditorMarkUp(EditorMarkUpFlags.None, "camera", "", "", "")]
		public tag_block<camera_block> camera = new tag_block<camera_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "player control", "", "", "")]
		public tag_block<player_control_block> player_control = new tag_block<player_control_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "difficulty", "", "", "")]
		public tag_block<difficulty_block> difficulty = new tag_block<difficulty_block>();

		/// <summary>
		/// For solo and multiplayer maps a merge copies these from the other tag only while this
		/// list is empty; compiling for the main menu clears them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "grenades", "", "", "")]
		public tag_block<grenades_block> grenades = new tag_block<grenades_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "rasterizer data", "", "", "")]
		public tag_block<rasterizer_data_block> rasterizer_data = new tag_block<rasterizer_data_block>();

		/// <summary>
		/// Both methods read interface_tags[0] without checking Count, so this block needs at least
		/// one element; its main-menu, singleplayer and multiplayer UI globals references are the
		/// ones filled or cleared according to map type.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "interface tags", "", "", "")]
		public tag_block<interface_tag_references> interface_tags = new tag_block<interface_tag_references>();

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "weapon list", "", "", "")]
		public tag_block<cheat_weapons_block> weapon_list = new tag_block<cheat_weapons_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "@cheat powerups", "", "", "")]
		public tag_block<cheat_powerups_block> _cheat_powerups = new tag_block<cheat_powerups_block>();

		/// <summary>
		/// Compiling for a multiplayer map adds one element when this list is empty.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "@multiplayer information", "", "", "")]
		public tag_block<multiplayer_information_block> _multiplayer_information = new tag_block<multiplayer_information_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "@player information", "", "", "")]
		public tag_block<player_information_block> _player_information = new tag_block<player_information_block>();

		/// <summary>
		/// Both methods pad this to four entries. Compiling then resets entries 2 and 3 for solo
		/// maps and entries 0 and 1 for multiplayer maps, and empties the list for the main menu.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "@player representation", "", "", "")]
		public tag_block<player_representation_block> _player_representation = new tag_block<player_representation_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "falling damage", "", "", "")]
		public tag_block<falling_damage_block> falling_damage = new tag_block<falling_damage_block>();

		[EditorMarkUp(EditorMarkUpFlags.Advanced, "old materials", "", "", "")]
		public tag_block<old_materials_block> old_materials = new tag_block<old_materials_block>();

		/// <summary>
		/// Merged by name: entries of the other tag whose name text does not appear here are cloned
		/// in.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "materials", "", "", "")]
		public tag_block<materials_block> materials = new tag_block<materials_block>();

		/// <summary>
		/// Compiling for a multiplayer map adds one element when this list is empty.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.Advanced, "multiplayer UI", "", "", "")]
		public tag_block<multiplayer_ui_block> multiplayer_ui = new tag_block<multiplayer_ui_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "profile colors", "", "", "")]
		public tag_block<multiplayer_color_block> profile_colors = new tag_block<multiplayer_color_block>();

		/// <summary>
		/// Restricted to tags of group "mulg".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "multiplayer globals", "", "", ""), TagReference("mulg")]
		public TagReference multiplayer_globals = new TagReference();

		[EditorMarkUp(EditorMarkUpFlags.None, "runtime level data", "", "", "")]
		public tag_block<runtime_levels_definition_block> runtime_level_data = new tag_block<runtime_levels_definition_block>();

		/// <summary>
		/// Copied whole from the other tag for main-menu maps when empty here; cleared when
		/// compiling for solo and multiplayer maps.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "ui level data", "", "", "")]
		public tag_block<ui_levels_definition_block> ui_level_data = new tag_block<ui_levels_definition_block>();

		/// <summary>
		/// A heading with empty text, placed just before the reference it labels.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("Default global lighting", "");

		/// <summary>
		/// Restricted to tags of group "gldf".
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "default global lighting", "", "", ""), TagReference("gldf")]
		public TagReference default_global_lighting = new TagReference();

		/// <summary>
		/// Fills gaps in this tag from other without overwriting what is set here. mapType picks
		/// which UI globals reference and which block are taken. otherStringIdCache resolves
		/// other's string ids while they are translated into this file's cache. References are
		/// copied by full tag path, not by datum, because a datum only has meaning in its own tag
		/// cache.
		/// </summary>
		public void MergeWithTag(scenario_block.e_type mapType, globals_block other, Halo.Cache.StringIdCache otherStringIdCache)
		{
			// The direct cast throws InvalidCastException when the owner is not a TagFile. The
			// TagFile supplies reference assignment, this tag's StringIdCache and name resolution
			// for every step below.
			TagFile tagFile = (TagFile)TagCacheOwner.Owner;
			// Map types with no case here skip the switch and still go through the materials and
			// player representation steps below.
			switch (mapType)
			{
			case scenario_block.e_type.main_menu:
			{
				// A datum of uint.MaxValue is treated as an unset reference, the same value
				// PostProcessForCompilation writes to clear one; the other tag's main-menu UI
				// globals are then bound here through their full tag path.
				if (interface_tags[0].mainmenu_ui_globals.Datum == uint.MaxValue)
				{
					tagFile.AssignTagReference(interface_tags[0].mainmenu_ui_globals, other.TagCacheOwner[other.interface_tags[0].mainmenu_ui_globals.Datum].GetFullTagPath());
				}
				// The whole block is copied only when this tag has no entries, with string ids
				// translated from otherStringIdCache into this file's cache.
				if (ui_level_data.Count == 0)
				{
					TagCloning.CopyTagBlockContents(other.ui_level_data, other.TagCacheOwner, otherStringIdCache, ui_level_data, TagCacheOwner, tagFile.StringIdCache);
				}
				break;
			}
			case scenario_block.e_type.solo:
			{
				// Grenades are copied only when this tag has none and the other has some; solo and
				// multiplayer maps follow the same rule.
				if (grenades.Count == 0 && other.grenades.Count > 0)
				{
					TagCloning.CopyTagBlockContents(other.grenades, other.TagCacheOwner, otherStringIdCache, grenades, TagCacheOwner, tagFile.StringIdCache);
				}
				if (interface_tags[0].singleplayer_ui_globals.Datum == uint.MaxValue)
				{
					tagFile.AssignTagReference(interface_tags[0].singleplayer_ui_globals, other.TagCacheOwner[other.interface_tags[0].singleplayer_ui_globals.Datum].GetFullTagPath());
				}
				break;
			}
			case scenario_block.e_type.multiplayer:
			{
				if (grenades.Count == 0 && other.grenades.Count > 0)
				{
					TagCloning.CopyTagBlockContents(other.grenades, other.TagCacheOwner, otherStringIdCache, grenades, TagCacheOwner, tagFile.StringIdCache);
				}
				if (interface_tags[0].multiplayer_ui_globals.Datum == uint.MaxValue)
				{
					tagFile.AssignTagReference(interface_tags[0].multiplayer_ui_globals, other.TagCacheOwner[other.interface_tags[0].multiplayer_ui_globals.Datum].GetFullTagPath());
				}
				break;
			}
			}
			// Materials are merged only when this tag has fewer than the other. For example, with
			// names a and b here and a, b and c there, a and b are found and only c is cloned.
			// With equal counts nothing is added, even if the names differ.
			if (materials.Count < other.materials.Count)
			{
				for (int i = 0; i < other.materials.Count; i++)
				{
					bool flag = false;
					for (int j = 0; j < materials.Count; j++)
					{
						// Names are compared as text, resolved through this file and through the
						// other cache, because the two string_id handles come from different
						// caches.
						if (tagFile.ResolveStringId(materials[j].name) == otherStringIdCache[other.materials[i].name])
						{
							flag = true;
							break;
						}
					}
					// materials grows while the outer loop runs, so a clone added earlier is
					// searched as well, and a name repeated in the other tag is added only once.
					if (!flag)
					{
						materials.Add((materials_block)TagCloning.CloneBlock(other.materials[i], other.TagCacheOwner, otherStringIdCache, TagCacheOwner, tagFile.StringIdCache));
					}
				}
			}
			// Pads the list to four entries with new blocks, so indices 0 to 3 exist below; for
			// example, a count of 1 gets three AddNewBlock calls.
			if (_player_representation.Count < 4)
			{
				while (_player_representation.Count < 4)
				{
					_player_representation.AddNewBlock();
				}
			}
			// Only indices present in both lists are compared. An entry is overwritten in place,
			// as a whole, when the other tag's entry has a first-person body and this one's body
			// is unset.
			for (int k = 0; k < System.Math.Min(_player_representation.Count, other._player_representation.Count); k++)
			{
				if (other._player_representation[k].first_person_body.Datum != uint.MaxValue && _player_representation[k].first_person_body.Datum == uint.MaxValue)
				{
					TagCloning.CopyBlock(other._player_representation[k], other.TagCacheOwner, otherStringIdCache, _player_representation[k], TagCacheOwner, tagFile.StringIdCache);
				}
			}
		}

		/// <summary>
		/// Removes what the given map type does not use. Padding runs before the switch so that the
		/// fixed indices 0 to 3 written below exist; map types other than main menu, solo and
		/// multiplayer throw NotSupportedException once that padding is done.
		/// </summary>
		public void PostProcessForCompilation(scenario_block.e_type mapType)
		{
			if (_player_representation.Count < 4)
			{
				while (_player_representation.Count < 4)
				{
					_player_representation.AddNewBlock();
				}
			}
			switch (mapType)
			{
			case scenario_block.e_type.main_menu:
			{
				// A main-menu map keeps only the main-menu UI globals: grenades are cleared, the
				// other two UI references are unset, and the player representation list is
				// emptied, which undoes the padding above.
				grenades.Clear();
				// These checks only skip writing a reference that is already unset; the result is
				// the same either way.
				if (interface_tags[0].singleplayer_ui_globals.Datum != uint.MaxValue)
				{
					interface_tags[0].singleplayer_ui_globals.Datum = uint.MaxValue;
				}
				if (interface_tags[0].multiplayer_ui_globals.Datum != uint.MaxValue)
				{
					interface_tags[0].multiplayer_ui_globals.Datum = uint.MaxValue;
				}
				_player_representation.Clear();
				break;
			}
			case scenario_block.e_type.solo:
			{
				// A solo map keeps the singleplayer UI globals and player representations 0 and 1.
				// Entries 2 and 3 lose their hands, body and unit references and get variant 0.
				if (interface_tags[0].mainmenu_ui_globals.Datum != uint.MaxValue)
				{
					interface_tags[0].mainmenu_ui_globals.Datum = uint.MaxValue;
				}
				if (interface_tags[0].multiplayer_ui_globals.Datum != uint.MaxValue)
				{
					interface_tags[0].multiplayer_ui_globals.Datum = uint.MaxValue;
				}
				ui_level_data.Clear();
				_player_representation[2].first_person_hands.Datum = uint.MaxValue;
				_player_representation[2].first_person_body.Datum = uint.MaxValue;
				_player_representation[2].third_person_unit.Datum = uint.MaxValue;
				_player_representation[2].third_person_variant = 0;
				_player_representation[3].first_person_hands.Datum = uint.MaxValue;
				_player_representation[3].first_person_body.Datum = uint.MaxValue;
				_player_representation[3].third_person_unit.Datum = uint.MaxValue;
				_player_representation[3].third_person_variant = 0;
				break;
			}
			case scenario_block.e_type.multiplayer:
			{
				// A multiplayer map gets at least one multiplayer information element and one
				// multiplayer UI element and keeps the multiplayer UI globals. It clears player
				// representations 0 and 1 the way solo clears 2 and 3.
				if (_multiplayer_information.Count == 0)
				{
					_multiplayer_information.AddNewBlock();
				}
				if (multiplayer_ui.Count == 0)
				{
					multiplayer_ui.AddNewBlock();
				}
				if (interface_tags[0].mainmenu_ui_globals.Datum != uint.MaxValue)
				{
					interface_tags[0].mainmenu_ui_globals.Datum = uint.MaxValue;
				}
				if (interface_tags[0].singleplayer_ui_globals.Datum != uint.MaxValue)
				{
					interface_tags[0].singleplayer_ui_globals.Datum = uint.MaxValue;
				}
				ui_level_data.Clear();
				_player_representation[0].first_person_hands.Datum = uint.MaxValue;
				_player_representation[0].first_person_body.Datum = uint.MaxValue;
				_player_representation[0].third_person_unit.Datum = uint.MaxValue;
				_player_representation[0].third_person_variant = 0;
				_player_representation[1].first_person_hands.Datum = uint.MaxValue;
				_player_representation[1].first_person_body.Datum = uint.MaxValue;
				_player_representation[1].third_person_unit.Datum = uint.MaxValue;
				_player_representation[1].third_person_variant = 0;
				break;
			}
			default:
				// The message names the map type that was passed.
				throw new System.NotSupportedException(string.Format("globals_block postprocessing not supported for {0}", mapType));
			}
		}

		/// <summary>
		/// Values 0 to 8 follow the same order as the string table field groups above.
		/// </summary>
		public enum e_language : int
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "english", "", "", "")]
			english = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "japanese", "", "", "")]
			japanese = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "german", "", "", "")]
			german = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "french", "", "", "")]
			french = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "spanish", "", "", "")]
			spanish = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "italian", "", "", "")]
			italian = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "korean", "", "", "")]
			korean = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "chinese", "", "", "")]
			chinese = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "portuguese", "", "", "")]
			portuguese = 8
		}
	}
}
