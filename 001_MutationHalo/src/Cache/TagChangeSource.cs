namespace Mutation.Halo.Cache
{
	public enum TagChangeSource
	{
		Unknown,
		TagEditor,
		SpawnPalette,
		SpawnPaletteEditor,
		SpawnTransformationTool
	}
}
