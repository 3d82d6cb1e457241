/*
 * Draws one spawn category in the spawns window as a checkbox next to a tree node that lists the
 * category's placed objects. Only spawns with a type whose palette entry has a tag, and whose
 * origin BSP is unset or is the active BSP, are listed. A right-click on the header or on an item
 * fills shared fields (a root-node flag, the category, the block element and its index) and opens
 * the shared context-menu popup. DrawSpawnWindowContextMenu is called only where those fields
 * match the element being drawn, so the menu is drawn at the element that was clicked.
 */
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using System;
using System.Numerics;

namespace Prometheus.Rendering
{
    public partial class PrometheusUIRenderer : PrometheusRenderer
    {
        /// <summary>
        /// spawnBlock and paletteBlock are dynamic: each spawn's type indexes paletteBlock, and its
        /// name indexes ActiveScenario.object_names; enabled is written by the checkbox and read
        /// back by the caller.
        /// </summary>
        private void DrawSpawnCategory(ScenarioSpawnCategoryInfo spawnCategory, dynamic spawnBlock, dynamic paletteBlock, ref bool enabled)
        {
            // The "##" label draws no text but gives each category's checkbox its own ImGui ID
            // from spawnCategory.Id.
            ImGui.Checkbox($"##{spawnCategory.Id}.chk", ref enabled);
            ImGui.SameLine();
            // Read after the checkbox and SameLine, so item rows can be indented from where the
            // tree node starts (see the +22 below).
            float currentX = ImGui.GetCursorPosX();
            bool nodeOpen = ImGui.TreeNode(spawnCategory.Name);
            // IsItemHovered refers to the last submitted item, the tree node, so this catches a
            // right-click on the category header.
            if (ImGui.IsItemHovered() && ImGui.IsMouseReleased(ImGuiMouseButton.Right))
            {
                spawnsWindowRootNodeRightClicked = true;
                spawnsWindowRightClickedSpawnCategory = spawnCategory;
                // A null element and index -1 mark a header click, and clearing them stops an
                // earlier item's menu from matching at the per-item check below.
                spawnsWindowRightClickedBlockInstance = null;
                spawnsWindowRightClickedBlockIndex = -1;
                ImGui.OpenPopup(SpawnsWindowContextMenuId);
            }
            // The menu is drawn only by the category whose SpawnTypeDatum was stored, and only for
            // header clicks; item clicks set the root flag false.
            if (spawnsWindowRootNodeRightClicked &&
                spawnsWindowRightClickedSpawnCategory != null &&
                spawnsWindowRightClickedSpawnCategory.SpawnTypeDatum == spawnCategory.SpawnTypeDatum)
            {
                DrawSpawnWindowContextMenu(
                    spawnsWindowRootNodeRightClicked,
                    spawnsWindowRightClickedSpawnCategory,
                    spawnsWindowRightClickedBlockInstance,
                    new[] { spawnsWindowRightClickedBlockIndex });
            }
            if (nodeOpen)
            {
                TagCache tagCache = ActiveScenario.TagCacheOwner;
                for (int i = 0; i < spawnBlock.Count; i++)
                {
                    // Skips spawns with no type (-1) and spawns whose palette entry holds no tag
                    // (datum uint.MaxValue).
                    if (spawnBlock[i].type == -1 ||
                        paletteBlock[spawnBlock[i].type].name.Datum == uint.MaxValue)
                        continue;

                    // An origin BSP of -1 lists the spawn for any BSP; otherwise it is listed only
                    // when it matches the active BSP.
                    if (spawnBlock[i].object_data.object_id.origin_bsp_index != -1 &&
                        spawnBlock[i].object_data.object_id.origin_bsp_index != ActiveScenario.ActiveBspIndex)
                        continue;

                    string source = "";
                    string name = "Null";

                    if (paletteBlock[spawnBlock[i].type].name.Datum != uint.MaxValue)
                    {
                        source = tagCache[paletteBlock[spawnBlock[i].type].name.Datum].GetFullTagPath();
                        name = tagCache[paletteBlock[spawnBlock[i].type].name.Datum].FilePath;
                        // Keeps the text after the last backslash, e.g. "weapons\rifle\rifle"
                        // gives "rifle"; with no backslash, LastIndexOf returns -1, the start
                        // index is 0 and the whole path is kept.
                        name = name.Substring(name.LastIndexOf("\\") + 1);
                    }

                    // Indents item rows 22 px past the tree node's start.
                    ImGui.SetCursorPosX(currentX + 22f);
                    if (spawnBlock[i].name != -1)
                    {
                        string objectName = (string)ActiveScenario.object_names[spawnBlock[i].name].name;
                        // The "##category.index" suffix keeps IDs unique when spawns share a
                        // display name, e.g. "(door_1) door##3.5".
                        ImGui.Selectable(string.Format("({0}) {1}##{2}.{3}", objectName, name, spawnCategory.Id, i));
                    }
                    else
                        ImGui.Selectable(string.Format("{0}##{1}.{2}", name, spawnCategory.Id, i));

                    if (ImGui.IsItemHovered())
                    {
                        if (ImGui.IsMouseReleased(ImGuiMouseButton.Right))
                        {
                            // False marks an item click, so only the per-item check below draws
                            // the menu.
                            spawnsWindowRootNodeRightClicked = false;
                            spawnsWindowRightClickedSpawnCategory = spawnCategory;
                            spawnsWindowRightClickedBlockInstance = spawnBlock[i];
                            spawnsWindowRightClickedBlockIndex = i;
                            ImGui.OpenPopup(SpawnsWindowContextMenuId);
                        }
                        if (ImGui.IsMouseDoubleClicked(ImGuiMouseButton.Left))
                        {
                            GotoLookAtSpawn(spawnBlock[i]);
                        }
                        // The tooltip shows the full tag path, and only when one was resolved.
                        if (source != "")
                        {
                            ImGui.BeginTooltip();
                            ImGui.Text(source);
                            ImGui.EndTooltip();
                        }
                    }

                    // Draws the menu beside the item whose block element was stored at the
                    // right-click.
                    if (spawnsWindowRightClickedBlockInstance == spawnBlock[i])
                    {
                        DrawSpawnWindowContextMenu(
                            spawnsWindowRootNodeRightClicked,
                            spawnsWindowRightClickedSpawnCategory,
                            spawnsWindowRightClickedBlockInstance,
                            new[] { spawnsWindowRightClickedBlockIndex });
                    }
                }
                // TreePop pairs with a TreeNode that returned true.
                ImGui.TreePop();
            }
        }
    }
}
