/*
 * Defines the dialogue tag (group "udlg"). It holds a global dialogue reference, a block of
 * vocalization sound references and a mission designator string_id. When the scenario being
 * compiled is multiplayer, PostprocessForCompilation resolves each vocalization's string_id
 * through the string cache. It empties the sound reference of every vocalization whose name is not
 * in a fixed allow-list.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System;
using System.Collections.Generic;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(24,148,36,1, "udlg", "", "dialogue")]
    [TagBlockDefinition(24,148,36,1, 4, 1)]
    public class dialogue_block:TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "female", "", "", "")]
            female = 1 << 0,
        }
        /// <summary>
        /// Static, so all instances share one list. Default string comparison in a HashSet is
        /// ordinal and case-sensitive, so names must match exactly.
        /// </summary>
        private static HashSet<string> MultiplayerAllowedSoundReferences = new HashSet<string>() {
            "dth", "dth_fall", "dth_mjr", "dth_slw", "dth_hdsht", "dth_slnt", "dth_drama", "pain", "pain_mdm",
            "pain_mjr", "pain_shld", "pain_fall", "flee", "cower", "fall", "srprs", "brsrk", "pstcmbt", "melee", "meleeleap",
            "panic", "reanimate" };
        public void PostprocessForCompilation(scenario_block.e_type scenarioType, Halo.Cache.StringIdCache stringIdCache)
        {
            // delete any vocalizations that are not allowed for multiplayer
            if (scenarioType != scenario_block.e_type.multiplayer) return;
            // Entries are not removed: only their sound Datum is set to uint.MaxValue, so Count
            // and the indices stay the same.
            for (int i=0; i<vocalizations.Count; i++)
            {
                // The lookup uses the resolved text, so it relies on stringIdCache returning the
                // name for each vocalization's id.
                if (!MultiplayerAllowedSoundReferences.Contains(stringIdCache[vocalizations[i].vocalization]))
                {
                    vocalizations[i].sound.Datum = (datum_index)uint.MaxValue;
                }
            }
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "global dialogue info", "", "", "")]
        [TagReference("adlg")]
        public TagReference global_dialogue_info = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "vocalizations", "", "", "")]
        public tag_block<sound_references_block> vocalizations = new tag_block<sound_references_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "mission dialogue designator", "", "3-letter mission dialogue designator name", "")]
        public string_id mission_dialogue_designator = (string_id)0;
    }
}
