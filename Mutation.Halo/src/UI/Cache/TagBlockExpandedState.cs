namespace Mutation.Halo.UI.Cache
{
    /// <summary>Controls whether a block is expanded or collapsed in the tag editor</summary>
    public enum TagBlockExpandedState
    {
        /// <summary>Allow the editor to control this.</summary>
        NotSet = 0,
        /// <summary>Always expanded.</summary>
        Expanded,
        /// <summary>Always collapsed.</summary>
        Collapsed
    }
}
