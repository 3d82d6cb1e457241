/*
 * Gathers one kind of placed object for a single structure section into sbsp.scenarioObjectSpawns,
 * giving each a world-space box from its render model's position bounds.
 */
namespace Mutation.Halo.TagGroups.Tags;

using Mutation.Halo;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX;
using System.Linq;

public partial class scenario_structure_bsp_block : TagInstance,
	IRawDataOwner, GameToolsDotNet.Rendering.Interfaces.IRenderable
{
	/// <summary>
	/// Adds the spawns from the given palette with the given spawn type
	/// </summary>
	private static void AddSpawns(dynamic spawnBlock, dynamic paletteBlock, scenario_object_id_struct_block.e_type spawnType, ref sbsp_family_block sbsp)
	{
		for (int i = 0; i < spawnBlock.Count; i++)
		{
			// An origin index of -1 keeps the placement for every section; any other value must
			// equal sbsp.bspIndex.
			if (spawnBlock[i].object_data.object_id.origin_bsp_index != -1 && spawnBlock[i].object_data.object_id.origin_bsp_index != sbsp.bspIndex)
				continue;
			// Skips placements with no palette type, or whose palette entry holds uint.MaxValue as
			// its tag datum.
			if (spawnBlock[i].type == -1 || paletteBlock[spawnBlock[i].type].name.Datum == uint.MaxValue)
				continue;

			// A zero-sized box at the origin stays when the object, model or render model tag is
			// not found.
			BoundingBox boundingBox = new BoundingBox(SharpDX.Vector3.Zero, SharpDX.Vector3.Zero);
			object_block objectBlock = sbsp.scenario.TagCacheOwner.GetTagInstance<object_block>(paletteBlock[spawnBlock[i].type].name.Datum);
			if (objectBlock != null)
			{
				if (objectBlock.TagCacheOwner.GetTagInstance<model_block>(objectBlock.model.Datum, SerializationFlags.None) is model_block modelBlock)
				{
					if (modelBlock.TagCacheOwner.GetTagInstance<render_model_block>(modelBlock.render_model.Datum, SerializationFlags.None) is render_model_block renderModelBlock)
					{
						// Takes only the first compression_info entry and adds the placement
						// position, without rotation or scale. For example, x bounds of -1..1 at x
						// 10 give 9..11.
						boundingBox = new BoundingBox(new Vector3(renderModelBlock.compression_info[0].position_bounds_x.lower, renderModelBlock.compression_info[0].position_bounds_y.lower, renderModelBlock.compression_info[0].position_bounds_z.lower) + spawnBlock[i].object_data.position.ToVector3(),
							new Vector3(renderModelBlock.compression_info[0].position_bounds_x.upper, renderModelBlock.compression_info[0].position_bounds_y.upper, renderModelBlock.compression_info[0].position_bounds_z.upper) + spawnBlock[i].object_data.position.ToVector3());
					}
				}
			}
			// Appends through the ref parameter.
			sbsp.scenarioObjectSpawns.Add((spawnType, spawnBlock[i].object_data.object_id.unique_id, paletteBlock[spawnBlock[i].type].name.Datum, boundingBox));
		}
	}
}
