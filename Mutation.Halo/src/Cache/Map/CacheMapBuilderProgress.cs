/*
 * Progress event kinds: stage start, stage progress, stage end, and setting the total.
 */
namespace Mutation.Halo.Cache.Map
{
	public enum CacheMapBuilderProgress
	{
		StageStarted,
		StageProgress,
		StageFinished,
		SetTotalProgress
	}
}
