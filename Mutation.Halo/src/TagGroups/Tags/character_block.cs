/*
 * Defines the character tag: the fields, in declaration order, carry attributes for editor labels,
 * padding sizes, reference group filters and tag blocks. Two methods work on the weapon,
 * firing-pattern and vehicle references held in three of those blocks, and both treat a Datum of
 * uint.MaxValue as an empty reference. PostprocessForCompilation empties references whose target
 * tag path is not in a caller-supplied set. MergeWithTag fills empty references in this instance
 * from another character_block, pairing entries by index.
 */
using System;
using System.Collections.Generic;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(236,236,408,2, "char", "", "character")]
    [TagBlockDefinition(236,236,408,2, 4, 1)]
    public class character_block:TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "Character flags", "", "", "")]
        public b_character_flags character_flags;
        /// <summary>
        /// Values are bit masks so they can be OR-combined; the only defined bit is flag1, bit 0,
        /// value 1, and any other set bit has no name here.
        /// </summary>
        [Flags]
        public enum b_character_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "Flag1", "", "", "")]
            flag1 = 1 << 0,
        }
        /// <summary>
        /// Empties every weapon, firing-pattern and vehicle reference whose target is not in the
        /// matching allow-set. Each entry is resolved through TagCacheOwner to its full tag path
        /// and looked up in the set. Example: weapons_properties holds two references, one whose
        /// path is in weaponTags and one whose path is not; the first is kept and the second gets
        /// Datum uint.MaxValue. An empty set clears every reference that was set, and a null set
        /// throws once a set reference reaches its lookup.
        /// </summary>
        public void PostprocessForCompilation(HashSet<string> weaponTags, HashSet<string> vehicleTags)
        {
            for (int i=0; i<weapons_properties.Count; i++)
            {
                // Already-empty references are skipped so the empty datum is never used as an
                // index into TagCacheOwner.
                if (weapons_properties[i].weapon.Datum == (datum_index)uint.MaxValue) continue;
                // Matching uses the full tag path string, so the result depends on the comparer
                // the caller built the HashSet with.
                if (weaponTags.Contains(TagCacheOwner[weapons_properties[i].weapon.Datum].GetFullTagPath())) continue;
                // Only the Datum is overwritten; the entry stays in the block, so Count and the
                // indices of later entries do not change.
                weapons_properties[i].weapon.Datum = (datum_index)uint.MaxValue;
            }
            for (int i=0; i<firing_pattern_properties.Count; i++)
            {
                // Firing-pattern weapons are tested against the same weaponTags set as
                // weapons_properties.
                if (firing_pattern_properties[i].weapon.Datum == (datum_index)uint.MaxValue) continue;
                if (weaponTags.Contains(TagCacheOwner[firing_pattern_properties[i].weapon.Datum].GetFullTagPath())) continue;
                firing_pattern_properties[i].weapon.Datum = (datum_index)uint.MaxValue;
            }
            for (int i = 0; i < vehicle_properties.Count; i++)
            {
                // The unit of each vehicle entry is tested against vehicleTags, not weaponTags.
                if (vehicle_properties[i].unit.Datum == (datum_index)uint.MaxValue) continue;
                if (vehicleTags.Contains(TagCacheOwner[vehicle_properties[i].unit.Datum].GetFullTagPath())) continue;
                vehicle_properties[i].unit.Datum = (datum_index)uint.MaxValue;
            }
        }
        /// <summary>
        /// Copies references into empty slots of this instance from otherChar and returns true if
        /// at least one slot was filled. Each block is merged only when both instances hold the
        /// same number of entries, and entries are paired by index. A slot is filled only when this
        /// side is empty and the other side is set; a reference that is already set is never
        /// overwritten. Example: this weapons_properties is [empty, X] and the other is [Y, Z];
        /// slot 0 takes Y's path, slot 1 keeps X, and the method returns true.
        /// </summary>
        public bool MergeWithTag(TagFile existingTag, character_block otherChar)
        {
            bool merged = false;
            // If the counts differ, for example 2 against 3, the whole block is skipped and none
            // of its entries are merged.
            if (weapons_properties.Count == otherChar.weapons_properties.Count)
            {
                for (int i = 0; i < weapons_properties.Count; i++)
                {
                    if (weapons_properties[i].weapon.Datum == (datum_index)uint.MaxValue && otherChar.weapons_properties[i].weapon.Datum != (datum_index)uint.MaxValue)
                    {
                        // The path is read through otherChar.TagCacheOwner because the other datum
                        // indexes that instance's cache. The result is then assigned by path
                        // through existingTag.
                        existingTag.AssignTagReference(weapons_properties[i].weapon,
                            otherChar.TagCacheOwner[otherChar.weapons_properties[i].weapon.Datum].GetFullTagPath());
                        merged = true;
                    }
                }
            }
            // Same rule as the weapon block, applied to firing-pattern weapon references.
            if (firing_pattern_properties.Count == otherChar.firing_pattern_properties.Count)
            {
                for (int i = 0; i < firing_pattern_properties.Count; i++)
                {
                    if (firing_pattern_properties[i].weapon.Datum == (datum_index)uint.MaxValue && otherChar.firing_pattern_properties[i].weapon.Datum != (datum_index)uint.MaxValue)
                    {
                        existingTag.AssignTagReference(firing_pattern_properties[i].weapon,
                            otherChar.TagCacheOwner[otherChar.firing_pattern_properties[i].weapon.Datum].GetFullTagPath());
                        merged = true;
                    }
                }
            }
            // Same rule again, applied to the unit reference of each vehicle entry.
            if (vehicle_properties.Count == otherChar.vehicle_properties.Count)
            {
                for (int i = 0; i < vehicle_properties.Count; i++)
                {
                    if (vehicle_properties[i].unit.Datum == (datum_index)uint.MaxValue && otherChar.vehicle_properties[i].unit.Datum != (datum_index)uint.MaxValue)
                    {
                        existingTag.AssignTagReference(vehicle_properties[i].unit,
                            otherChar.TagCacheOwner[otherChar.vehicle_properties[i].unit.Datum].GetFullTagPath());
                        merged = true;
                    }
                }
            }

            // False means nothing was copied, either because no slot qualified or because the
            // counts differed in every block.
            return merged;
        }
        /// <summary>
        /// The array length matches the size given in the Padding attribute; the other padding
        /// fields follow the same pattern.
        /// </summary>
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding0 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.None, "parent character", "", "", "")]
        [TagReference("char")]
        public TagReference parent_character = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "unit", "", "", "")]
        [TagReference("unit")]
        public TagReference unit = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "creature", "", "Creature reference for swarm characters ONLY", "")]
        [TagReference("crea")]
        public TagReference creature = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "style", "", "", "")]
        [TagReference("styl")]
        public TagReference style = new TagReference();
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding1 = new byte[16];
        [EditorMarkUp(EditorMarkUpFlags.None, "major character", "", "", "")]
        [TagReference("char")]
        public TagReference major_character = new TagReference();
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding2 = new byte[12];
        [EditorMarkUp(EditorMarkUpFlags.None, "variants", "", "", "")]
        public tag_block<character_variants_block> variants = new tag_block<character_variants_block>();
        [Padding(PaddingType.Useless, 36)]
        public byte[] _padding3 = new byte[36];
        [EditorMarkUp(EditorMarkUpFlags.None, "general properties", "", "", "")]
        public tag_block<character_general_block> general_properties = new tag_block<character_general_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "vitality properties", "", "", "")]
        public tag_block<character_vitality_block> vitality_properties = new tag_block<character_vitality_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "placement properties", "", "", "")]
        public tag_block<character_placement_block> placement_properties = new tag_block<character_placement_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "perception properties", "", "", "")]
        public tag_block<character_perception_block> perception_properties = new tag_block<character_perception_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "look properties", "", "", "")]
        public tag_block<character_look_block> look_properties = new tag_block<character_look_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "movement properties", "", "", "")]
        public tag_block<character_movement_block> movement_properties = new tag_block<character_movement_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "swarm properties", "", "", "")]
        public tag_block<character_swarm_block> swarm_properties = new tag_block<character_swarm_block>();
        [Padding(PaddingType.Useless, 36)]
        public byte[] _padding4 = new byte[36];
        [EditorMarkUp(EditorMarkUpFlags.None, "ready properties", "", "", "")]
        public tag_block<character_ready_block> ready_properties = new tag_block<character_ready_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "engage properties", "", "", "")]
        public tag_block<character_engage_block> engage_properties = new tag_block<character_engage_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "charge properties", "", "", "")]
        public tag_block<character_charge_block> charge_properties = new tag_block<character_charge_block>();
        /// <summary>
        /// Carries editor text only and has no EditorMarkUp attribute.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Danger Values", "Danger values can be found in the ai-globals section of the globals tag.");
        [EditorMarkUp(EditorMarkUpFlags.None, "evasion properties", "", "", "")]
        public tag_block<character_evasion_block> evasion_properties = new tag_block<character_evasion_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "cover properties", "", "", "")]
        public tag_block<character_cover_block> cover_properties = new tag_block<character_cover_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "retreat properties", "", "", "")]
        public tag_block<character_retreat_block> retreat_properties = new tag_block<character_retreat_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "search properties", "", "", "")]
        public tag_block<character_search_block> search_properties = new tag_block<character_search_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "pre-search properties", "", "", "")]
        public tag_block<character_presearch_block> pre_search_properties = new tag_block<character_presearch_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "idle properties", "", "", "")]
        public tag_block<character_idle_block> idle_properties = new tag_block<character_idle_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "vocalization properties", "", "", "")]
        public tag_block<character_vocalization_block> vocalization_properties = new tag_block<character_vocalization_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "boarding properties", "", "", "")]
        public tag_block<character_boarding_block> boarding_properties = new tag_block<character_boarding_block>();
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding5 = new byte[12];
        [EditorMarkUp(EditorMarkUpFlags.None, "boss properties", "", "", "")]
        public tag_block<character_boss_block> boss_properties = new tag_block<character_boss_block>();
        /// <summary>
        /// Both methods read and change weapon references in this block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "weapons properties", "", "", "")]
        public tag_block<character_weapons_block> weapons_properties = new tag_block<character_weapons_block>();
        /// <summary>
        /// Both methods change the weapon references in this block.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "firing pattern properties", "", "", "")]
        public tag_block<character_firing_pattern_properties_block> firing_pattern_properties = new tag_block<character_firing_pattern_properties_block>();
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding6 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.None, "grenades properties", "", "", "")]
        public tag_block<character_grenades_block> grenades_properties = new tag_block<character_grenades_block>();
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding7 = new byte[24];
        /// <summary>
        /// The unit reference of each entry here is filtered and merged by the two methods above.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "vehicle properties", "", "", "")]
        public tag_block<character_vehicle_block> vehicle_properties = new tag_block<character_vehicle_block>();
        /// <summary>
        /// This and the next two blocks are marked HEKTagOnly; the first two use g_null_block as
        /// their element type.
        /// </summary>
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "morph properties", "", "", "")]
        public tag_block<g_null_block> morph_properties = new tag_block<g_null_block>();
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "equipment definitions", "", "", "")]
        public tag_block<g_null_block> equipment_definitions = new tag_block<g_null_block>();
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        [EditorMarkUp(EditorMarkUpFlags.None, "campaign metagame bucket", "", "", "")]
        public tag_block<campaign_metagame_bucket_block> campaign_metagame_bucket = new tag_block<campaign_metagame_bucket_block>();
    }
}
