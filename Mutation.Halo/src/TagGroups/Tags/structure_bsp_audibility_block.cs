/*
 * Collects the sound audibility data of a level section: a door portal count, a distance bounds
 * value, and five lists. Four of the lists have rows that are a single unlabeled int or byte, and
 * the fifth maps occluders to machine door indices. None of the fields is marked ReadOnly, so the
 * editor lets every part be changed.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(52, 52, 72, 0, 4, 1)]
    public class structure_bsp_audibility_block
    {
        /// <summary>
        /// Stored as a 32-bit int, unlike the 16-bit portal indices used in the portal mapping
        /// rows.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "door portal count", "", "", "")]
        public int door_portal_count;

        /// <summary>
        /// Kept as one RealBounds value next to the list of encoded cluster distance bytes.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster distance bounds", "", "", "")]
        public RealBounds cluster_distance_bounds;

        [EditorMarkUp(EditorMarkUpFlags.None, "encoded door pas", "", "", "")]
        public tag_block<door_encoded_pas_block> encoded_door_pas = new tag_block<door_encoded_pas_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "cluster door portal encoded pas", "", "", "")]
        public tag_block<cluster_door_portal_encoded_pas_block> cluster_door_portal_encoded_pas = new tag_block<cluster_door_portal_encoded_pas_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "ai deafening pas", "", "", "")]
        public tag_block<ai_deafening_encoded_pas_block> ai_deafening_pas = new tag_block<ai_deafening_encoded_pas_block>();

        /// <summary>
        /// Each row is a single byte, so every stored distance value lies between 0 and 255.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "cluster distances", "", "", "")]
        public tag_block<encoded_cluster_distances_block> cluster_distances = new tag_block<encoded_cluster_distances_block>();

        [EditorMarkUp(EditorMarkUpFlags.None, "machine door mapping", "", "", "")]
        public tag_block<occluder_to_machine_door_mapping> machine_door_mapping = new tag_block<occluder_to_machine_door_mapping>();
    }
}
