/*
 * Filters entries of a dynamic spawn block against the active BSP: an entry passes unless its type
 * is -1 or it names an origin BSP other than ActiveBspIndex.
 */
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Newtonsoft.Json;
using SharpDX.Direct3D11;
namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_block : TagInstance, IRenderable, IPickableObject
    {
        public bool CheckPaletteSpawn(dynamic spawnBlock, int index)
        {
            if (spawnBlock[index].type == -1) return false;

            // An origin BSP index of -1 sets no limit, so such an entry passes whichever BSP is
            // active.
            var t = spawnBlock[index].object_data.object_id.origin_bsp_index != -1 && spawnBlock[index].object_data.object_id.origin_bsp_index != ActiveBspIndex;
            if (t) return false;

            return true;

        }
    }
}
