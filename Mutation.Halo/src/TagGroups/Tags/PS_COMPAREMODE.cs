/*
 * Compare settings in which each LT is 0 and each GE has its own bit (1, 2, 4, 8), so OR-ing S_GE
 * and R_GE gives 5, while every LT adds nothing.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    public enum PS_COMPAREMODE
    {
        PS_COMPAREMODE_S_LT,
        PS_COMPAREMODE_S_GE = 1,
        PS_COMPAREMODE_T_LT = 0,
        PS_COMPAREMODE_T_GE = 2,
        PS_COMPAREMODE_R_LT = 0,
        PS_COMPAREMODE_R_GE = 4,
        PS_COMPAREMODE_Q_LT = 0,
        PS_COMPAREMODE_Q_GE = 8
    }
}
