namespace Mutation.Halo.TagGroups.Tags
{
    #region Supporting Classes
    #endregion
}
