/*
 * Register selectors where ZERO and DISCARD share 0 and C0 gets 1 by following them; the rest are
 * explicit, and 6 and 7 are left unnamed.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum PS_REGISTER
    {
        PS_REGISTER_ZERO,
        PS_REGISTER_DISCARD = 0,
        PS_REGISTER_C0,
        PS_REGISTER_C1         = 2,
        PS_REGISTER_FOG        = 3,
        PS_REGISTER_V0         = 4,
        PS_REGISTER_V1         = 5,
        PS_REGISTER_T0         = 8,
        PS_REGISTER_T1         = 9,
        PS_REGISTER_T2         = 10,
        PS_REGISTER_T3         = 11,
        PS_REGISTER_R0         = 12,
        PS_REGISTER_R1         = 13,
        PS_REGISTER_V1R0_SUM   = 14,
        PS_REGISTER_EF_PROD    = 15,
        /// <summary>
        /// The constant values, ONE through NEGATIVE_ONE_HALF, all lie above 15, past every
        /// register number.
        /// </summary>
        PS_REGISTER_ONE        = 32,
        PS_REGISTER_NEGATIVE_ONE = 64,
        PS_REGISTER_ONE_HALF   = 160,
        PS_REGISTER_NEGATIVE_ONE_HALF = 128
    };
}
