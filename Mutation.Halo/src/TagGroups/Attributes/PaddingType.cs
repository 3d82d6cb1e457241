/*
 * Classifies filler fields with implicit values 0 for Padding, 1 for Useless and 2 for Skip. Per
 * the notes below, the editor handles the first two the same way, so only Skip differs in what is
 * shown.
 */
namespace Mutation.Halo.TagGroups.Attributes;

public enum PaddingType
{
	/// <summary>
	/// Used to adjust size of structure to match memory or make structure size multiple of XX.
	/// Unallocated, and should be left 0.
	/// Tag Editor will not display the value, and will set it to 0 if non zero.
	/// </summary>
	Padding,

	/// <summary>
	/// Not referenced by code, and not currently used, but may used in the future.
	/// Unallocated, and should be left 0.
	/// Tag Editor will not display the value, and will set it to 0 if non zero.
	/// </summary>
	Useless,

	/// <summary>
	/// Currently not implemented in game code, but possibly used to hold additional data for future compatibility.
	/// Allocated but set to zero.
	/// Tag Editor will display these values.
	/// </summary>
	Skip
}
