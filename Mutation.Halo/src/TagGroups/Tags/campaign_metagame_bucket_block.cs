/*
 * Pairs two one-byte enums into a tiny block: a type naming a specific character or vehicle, and a
 * class sorting it into infantry, leader, hero, specialist or a vehicle category. Both are plain
 * public fields with no constructor or checks, so a fresh block reads type brute and class
 * infantry, the zero members. Any combination is accepted; nothing ties a vehicle type such as
 * warthog to a vehicle class.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(2, 2, 2, 0,4, 1)]
    public class campaign_metagame_bucket_block
    {
        /// <summary>
        /// Members number implicitly from 0 (brute) to 44 (engineer_recharge_station); for example
        /// warthog is 18 and ghost is 26. Forty-five values fit easily in a byte, but reordering or
        /// inserting a member changes every later value and so the meaning of bytes already stored.
        /// </summary>
        public enum e_type : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "brute", "", "", "")] brute,
            [EditorMarkUp(EditorMarkUpFlags.None, "grunt", "", "", "")] grunt,
            [EditorMarkUp(EditorMarkUpFlags.None, "jackal", "", "", "")] jackal,
            [EditorMarkUp(EditorMarkUpFlags.None, "skirmisher", "", "", "")] skirmisher,
            [EditorMarkUp(EditorMarkUpFlags.None, "marine", "", "", "")] marine,
            [EditorMarkUp(EditorMarkUpFlags.None, "spartan", "", "", "")] spartan,
            [EditorMarkUp(EditorMarkUpFlags.None, "bugger", "", "", "")] bugger,
            [EditorMarkUp(EditorMarkUpFlags.None, "hunter", "", "", "")] hunter,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_infection", "", "", "")] flood_infection,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_carrier", "", "", "")] flood_carrier,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_combat", "", "", "")] flood_combat,
            [EditorMarkUp(EditorMarkUpFlags.None, "flood_pure", "", "", "")] flood_pure,
            [EditorMarkUp(EditorMarkUpFlags.None, "sentinel", "", "", "")] sentinel,
            [EditorMarkUp(EditorMarkUpFlags.None, "elite", "", "", "")] elite,
            [EditorMarkUp(EditorMarkUpFlags.None, "engineer", "", "", "")] engineer,
            [EditorMarkUp(EditorMarkUpFlags.None, "mule", "", "", "")] mule,
            [EditorMarkUp(EditorMarkUpFlags.None, "turret", "", "", "")] turret,
            [EditorMarkUp(EditorMarkUpFlags.None, "mongoose", "", "", "")] mongoose,
            [EditorMarkUp(EditorMarkUpFlags.None, "warthog", "", "", "")] warthog,
            [EditorMarkUp(EditorMarkUpFlags.None, "scorpion", "", "", "")] scorpion,
            [EditorMarkUp(EditorMarkUpFlags.None, "hornet", "", "", "")] hornet,
            [EditorMarkUp(EditorMarkUpFlags.None, "pelican", "", "", "")] pelican,
            [EditorMarkUp(EditorMarkUpFlags.None, "revenant", "", "", "")] revenant,
            [EditorMarkUp(EditorMarkUpFlags.None, "seraph", "", "", "")] seraph,
            [EditorMarkUp(EditorMarkUpFlags.None, "shade", "", "", "")] shade,
            [EditorMarkUp(EditorMarkUpFlags.None, "watchtower", "", "", "")] watchtower,
            [EditorMarkUp(EditorMarkUpFlags.None, "ghost", "", "", "")] ghost,
            [EditorMarkUp(EditorMarkUpFlags.None, "chopper", "", "", "")] chopper,
            [EditorMarkUp(EditorMarkUpFlags.None, "mauler", "", "", "")] mauler,
            [EditorMarkUp(EditorMarkUpFlags.None, "wraith", "", "", "")] wraith,
            [EditorMarkUp(EditorMarkUpFlags.None, "banshee", "", "", "")] banshee,
            [EditorMarkUp(EditorMarkUpFlags.None, "phantom", "", "", "")] phantom,
            [EditorMarkUp(EditorMarkUpFlags.None, "scarab", "", "", "")] scarab,
            [EditorMarkUp(EditorMarkUpFlags.None, "guntower", "", "", "")] guntower,
            [EditorMarkUp(EditorMarkUpFlags.None, "tuning_fork", "", "", "")] tuning_fork,
            [EditorMarkUp(EditorMarkUpFlags.None, "broadsword", "", "", "")] broadsword,
            [EditorMarkUp(EditorMarkUpFlags.None, "mammoth", "", "", "")] mammoth,
            [EditorMarkUp(EditorMarkUpFlags.None, "lich", "", "", "")] lich,
            [EditorMarkUp(EditorMarkUpFlags.None, "mantis", "", "", "")] mantis,
            [EditorMarkUp(EditorMarkUpFlags.None, "wasp", "", "", "")] wasp,
            [EditorMarkUp(EditorMarkUpFlags.None, "phaeton", "", "", "")] phaeton,
            [EditorMarkUp(EditorMarkUpFlags.None, "bishop", "", "", "")] bishop,
            [EditorMarkUp(EditorMarkUpFlags.None, "knight", "", "", "")] knight,
            [EditorMarkUp(EditorMarkUpFlags.None, "pawn", "", "", "")] pawn,
            [EditorMarkUp(EditorMarkUpFlags.None, "engineer_recharge_station", "", "", "")] engineer_recharge_station,
        }

        /// <summary>
        /// Values run from 0 (infantry) to 7 (standard_vehicle). Editor labels here use spaces
        /// while the identifiers use underscores, so a lookup by label and a lookup by member name
        /// will not match.
        /// </summary>
        public enum e_class : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "infantry", "", "", "")] infantry,
            [EditorMarkUp(EditorMarkUpFlags.None, "leader", "", "", "")] leader,
            [EditorMarkUp(EditorMarkUpFlags.None, "hero", "", "", "")] hero,
            [EditorMarkUp(EditorMarkUpFlags.None, "specialist", "", "", "")] specialist,
            [EditorMarkUp(EditorMarkUpFlags.None, "light vehicle", "", "", "")] light_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "heavy vehicle", "", "", "")] heavy_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "giant vehicle", "", "", "")] giant_vehicle,
            [EditorMarkUp(EditorMarkUpFlags.None, "standard vehicle", "", "", "")] standard_vehicle,
        }

        /// <summary>
        /// A stored byte outside 0 to 44 still casts to e_type without error, only as an unnamed
        /// value, so code that switches on this field needs a default case.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
        public e_type type;

        /// <summary>
        /// The @ prefix lets the C# keyword class serve as the field name; reflection reports the
        /// member name as class, without the @.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "class", "", "", "")]
        public e_class @class;
    }
}
