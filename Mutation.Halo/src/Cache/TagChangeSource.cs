/*
 * Where a tag change came from, with Unknown as the default zero value.
 */
namespace Mutation.Halo.Cache
{
	public enum TagChangeSource
	{
		Unknown,
		TagEditor,
		SpawnPalette,
		SpawnPaletteEditor,
		SpawnTransformationTool,
		User,
		Api,
		Tool,
		ToolChange,
		LocalEdit
	}
}
