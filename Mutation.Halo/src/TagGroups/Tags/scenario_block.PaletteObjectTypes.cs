/*
 * For each spawn entry in a scenario, finds the tag its palette entry references and copies that
 * tag's object type onto the spawn's object id, logging a warning when the tag is not an object.
 */
using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering.DirectX.Misc;

using Mutation.Halo.TagGroups;
using Mutation.Halo.Cache;
using Mutation.Halo.Debugging;

namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_block : TagInstance, IRenderable, IPickableObject
    {
        private void SetPaletteBlockObjectTypes(string name, dynamic paletteBlock, dynamic spawnBlock)
        {
            for (var i = 0; i < spawnBlock.Count; i++)
            {
                // Skips spawns with type -1 and palette entries whose datum is uint.MaxValue, so
                // only these are excluded from the cache lookup.
                if (spawnBlock[i].type == -1 || paletteBlock[spawnBlock[i].type].name.Datum == uint.MaxValue)
                {
                    continue;
                }

                dynamic tag = TagCacheOwner.GetTagInstance(paletteBlock[spawnBlock[i].type].name.Datum);

                if (tag is object_block)
                {
                    var tagBlock = (object_block)tag;
                    // The tag's SetObjectType is called before its object_type is read and copied
                    // into the spawn's object id.
                    tagBlock.SetObjectType();
                    spawnBlock[i].object_data.object_id.SetObjectType(tagBlock.object_type);
                }
                else
                {
                    // Non-object tags leave the spawn's object type unchanged; only a warning is
                    // logged.
                    DebugLog.WriteLine(DebugLogLevel.Warning, $"Scenario {name} pallete block {i} references unsupported tag type '{TagGroups.TagGroupFromGroupTag(tag.TagGroupTag)}', object type may be incorrect");
                }
            }
        }
    }
}
