/*
 * Provides an ImGui dialog that shows, as a folder tree, the tags in the active tag cache whose
 * group matches a spawn category, and lets the user add them to the active scenario's spawn
 * palettes. Construction copies each scenario palette into a sorted set of tag paths, then matches
 * cache tags to palettes by group tag and marks those already present. Each frame the body draws a
 * filter combo that rebuilds the tree, then draws the nodes recursively. Ticking a leaf's checkbox
 * appends a palette block and records the change in the scenario's tag change history.
 * Double-clicking a leaf loads the graphics of that tag's model for preview.
 */
namespace Mutation.Halo.Rendering.UI.Dialogs
{
    using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
    using GameToolsDotNet.Utilities;
    using ImGuiNET;
    using Mutation.Halo.Cache;
    using Mutation.Halo.Debugging;
    using Mutation.Halo.TagGroups.FieldTypes;
    using Mutation.Halo.TagGroups.Serialization;
    using Mutation.Halo.TagGroups.Tags;
    using SharpDX;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SpawnPaletteEditorDialog : ImGuiDialogBox
    {
        /// <summary>
        /// Each row pairs a display name and ImGui id suffix with the palette it fills and the
        /// four-character group tag of the tags it accepts. Row order sets the order of the filter
        /// combo, and tagTypeFilterIndex indexes into this array. A cache tag is tested against the
        /// rows in order and takes the first row whose group tag equals its own.
        /// </summary>
        private readonly static (string Name, string Id, ScenarioSpawnPalette Palette, GroupTag TagGroup)[] SpawnCategories = new[]
        {
            ("Bipeds", "bipeds", ScenarioSpawnPalette.biped, (GroupTag)"bipd"),
            ("Characters", "characters", ScenarioSpawnPalette.character, (GroupTag)"char"),
            ("Controls", "controls", ScenarioSpawnPalette.control, (GroupTag)"ctrl"),
            ("Crates", "crates", ScenarioSpawnPalette.crate, (GroupTag)"bloc"),
            ("Creatures", "creatures", ScenarioSpawnPalette.creature, (GroupTag)"crea"),
            ("Decals", "decals", ScenarioSpawnPalette.decal, (GroupTag)"deca"),
            ("Equipment", "equipment", ScenarioSpawnPalette.equipment, (GroupTag)"eqip"),
            ("Light Fixtures", "light_fixtures", ScenarioSpawnPalette.light_fixture, (GroupTag)"lifi"),
            ("Light Volumes", "light_volumes", ScenarioSpawnPalette.light_volume, (GroupTag)"ligh"),
            ("Machines", "machines", ScenarioSpawnPalette.machine, (GroupTag)"mach"),
            ("Scenery", "scenery", ScenarioSpawnPalette.scenery, (GroupTag)"scen"),
            ("Sound Scenery", "sound_scenery", ScenarioSpawnPalette.sound_scenery, (GroupTag)"ssce"),
            ("Styles", "styles", ScenarioSpawnPalette.style, (GroupTag)"styl"),
            ("Vehicles", "vehicles", ScenarioSpawnPalette.vehicle, (GroupTag)"vehi"),
            ("Weapons", "weapons", ScenarioSpawnPalette.weapon, (GroupTag)"weap")
        };

        /// <summary>
        /// Maps each palette to the full tag paths its blocks referenced when the dialog was built,
        /// leaving out empty references. It is filled once and read to set IsInPalette, so it must
        /// hold every palette in SpawnCategories before the tag loop runs.
        /// </summary>
        private readonly Dictionary<ScenarioSpawnPalette, SortedSet<string>> spawnPaletteEntries = new Dictionary<ScenarioSpawnPalette, SortedSet<string>>();

        /// <summary>
        /// Keyed by full tag path; this unfiltered set is what the filter combo rebuilds the tree
        /// from.
        /// </summary>
        private Dictionary<string, SpawnTagTreeDatum> spawnableTags;
        private FileNameTree<SpawnTagTreeDatum> spawnTagNameTree;
        /// <summary>
        /// -1 means no filter; any other value is an index into SpawnCategories.
        /// </summary>
        private int tagTypeFilterIndex = -1;
        /// <summary>
        /// Full tag path of the highlighted leaf; it stays null until a leaf is clicked, so nothing
        /// starts selected.
        /// </summary>
        private string fileTreeSelectedTag;
        
        /// <summary>
        /// Gets the renderer parented by this dialog box.
        /// </summary>
        public PrometheusRenderer Owner { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpawnPaletteEditorDialog" /> class.
        /// </summary>
        /// <param name="owner">The renderer that owns this dialog box.</param>
        public SpawnPaletteEditorDialog(PrometheusRenderer owner, ScenarioSpawnPalette filter = ScenarioSpawnPalette.none)
            : base("Spawn Palette Editor")
        {
            this.Owner = owner;

            // A filter that matches no row, including the default none, leaves the index at -1 so
            // all categories are shown.
            for (int i = 0; i < SpawnCategories.Length; i++)
            {
                if (filter == SpawnCategories[i].Palette)
                {
                    tagTypeFilterIndex = i;
                    break;
                }
            }

            this.InitializeSpawnLists();
        }

        /// <summary>
        /// Initializes a copy of the scenario's current spawn list, then populates a
        /// tag tree that shows all tags that can be spawned.
        /// </summary>
        private void InitializeSpawnLists()
        {
            var scenario = this.Owner.ActiveScenario;

            // A Datum of uint.MaxValue marks an empty reference and yields null, which
            // InitializeSpawnCategory skips. Otherwise the key is the referenced tag's full path,
            // the same form the tree's keys use.
            Func<dynamic, string> getBipedBlockKey = (dynamic block) =>
            {
                return block.name.Datum == uint.MaxValue ? null : scenario.TagCacheOwner[block.name.Datum].GetFullTagPath();
            };

            // Same as the key function above but reads the block's reference field; it is used for
            // the decal, style and character palettes.
            Func<dynamic, string> getDecalBlockKey = (dynamic block) =>
            {
                return block.reference.Datum == uint.MaxValue ? null : scenario.TagCacheOwner[block.reference.Datum].GetFullTagPath();
            };

            // Each palette type is added exactly once, because a second call with the same type
            // would throw from Dictionary.Add.
            InitializeSpawnCategory((dynamic)scenario.scenery_palette, ScenarioSpawnPalette.scenery, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.biped_palette, ScenarioSpawnPalette.biped, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.vehicle_palette, ScenarioSpawnPalette.vehicle, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.equipment_palette, ScenarioSpawnPalette.equipment, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.weapon_palette, ScenarioSpawnPalette.weapon, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.machine_palette, ScenarioSpawnPalette.machine, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.control_palette, ScenarioSpawnPalette.control, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.light_fixtures_palette, ScenarioSpawnPalette.light_fixture, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.sound_scenery_palette, ScenarioSpawnPalette.sound_scenery, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.light_volumes_palette, ScenarioSpawnPalette.light_volume, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.crate_palette, ScenarioSpawnPalette.crate, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.creature_palette, ScenarioSpawnPalette.creature, getBipedBlockKey);
            InitializeSpawnCategory((dynamic)scenario.decal_palette, ScenarioSpawnPalette.decal, getDecalBlockKey);
            InitializeSpawnCategory((dynamic)scenario.style_pallette, ScenarioSpawnPalette.style, getDecalBlockKey);
            InitializeSpawnCategory((dynamic)scenario.character_palette, ScenarioSpawnPalette.character, getDecalBlockKey);

            // Initialize the tree
            var tagCacheOwner = TagCacheCollection.GetTagCacheFromId(this.Owner.ActiveTagCacheId);
            
            spawnableTags = new Dictionary<string, SpawnTagTreeDatum>();

            // Setup the spawn tag tree from the tag cache
            for (int i = 0; i < tagCacheOwner.Count; i++)
            {
                // Only the first category whose group tag matches is used, and tags of other
                // groups get no entry.
                for (int j = 0; j < SpawnCategories.Length; j++)
                {
                    if (tagCacheOwner[i].GroupTag == SpawnCategories[j].TagGroup)
                    {
                        var item = new SpawnTagTreeDatum
                        {
                            Datum = tagCacheOwner[i].Datum,
                            TagPath = tagCacheOwner[i].GetFullTagPath(),
                            SpawnType = SpawnCategories[j].Palette
                        };

                        // Marks tags the scenario already references in this palette, so the
                        // checkbox and the green text start in the right state.
                        item.IsInPalette = spawnPaletteEntries[item.SpawnType].Contains(item.TagPath);

                        // Tags that share a full path overwrite each other, so the last one read
                        // is kept.
                        spawnableTags[item.TagPath] = item;
                        break;
                    }
                }
            }

            // Applies the constructor's filter to the first tree; the combo in DrawDialogBody
            // later rebuilds it with the same query.
            if (tagTypeFilterIndex != -1)
            {
                this.spawnTagNameTree = FileNameTree<SpawnTagTreeDatum>.BuildFileNameTree(spawnableTags
                    .Where(t => t.Value.SpawnType == SpawnCategories[tagTypeFilterIndex].Palette)
                    .ToDictionary(t => t.Key, t => t.Value));
            }
            else
            {
                this.spawnTagNameTree = FileNameTree<SpawnTagTreeDatum>.BuildFileNameTree(spawnableTags);
            }
        }

        /// <summary>
        /// Reads each block through the key function, keeps the non-null paths in sorted order with
        /// duplicates merged, and stores the set under the palette type. For example, two blocks
        /// naming the same tag plus one empty block give a set of one path.
        /// </summary>
        private void InitializeSpawnCategory(dynamic paletteBlock, ScenarioSpawnPalette type, Func<dynamic, string> getPaletteEntryKey)
        {
            SortedSet<string> paletteEntries = new SortedSet<string>();

            for (int i = 0; i < paletteBlock.Count; i++)
            {
                string key = getPaletteEntryKey(paletteBlock[i]);

                if (key != null)
                    paletteEntries.Add(key);
            }

            spawnPaletteEntries.Add(type, paletteEntries);
        }
        
        /// <summary>
        /// Draws the dialog's body region.
        /// </summary>
        protected override void DrawDialogBody()
        {
            // The outer child is sized from the renderer view, so a 1600 by 900 view gives a 400
            // by 450 region.
            ImGui.BeginChild("tag_selection_tree", new Vector2(this.Owner.ViewSize.Width / 4.0f, this.Owner.ViewSize.Height / 2.0f));
            ImGui.AlignTextToFramePadding();
            ImGui.Text("Filter:");
            ImGui.SameLine();
            // The combo preview shows the active category's name, or None when no filter is set.
            if (ImGui.BeginCombo("##tag_type_filter", tagTypeFilterIndex == -1 ? "None" : SpawnCategories[tagTypeFilterIndex].Name))
            {
                if (ImGui.Selectable("None"))
                {
                    this.tagTypeFilterIndex = -1;
                    this.spawnTagNameTree = FileNameTree<SpawnTagTreeDatum>.BuildFileNameTree(spawnableTags);
                }

                for (int i = 0; i < SpawnCategories.Length; i++)
                {
                    if (ImGui.Selectable(SpawnCategories[i].Name))
                    {
                        tagTypeFilterIndex = i;
                        // The Where lambda reads the field just assigned, and ToDictionary runs
                        // the query at once, so the new tree holds only tags of the chosen
                        // palette.
                        this.spawnTagNameTree = FileNameTree<SpawnTagTreeDatum>.BuildFileNameTree(spawnableTags
                            .Where(t => t.Value.SpawnType == SpawnCategories[tagTypeFilterIndex].Palette)
                            .ToDictionary(t => t.Key, t => t.Value));
                    }
                }

                ImGui.EndCombo();
            }
            // A zero size lets the bordered inner child fill the rest of the outer one; both
            // children are closed after the tree is drawn.
            ImGui.BeginChild("tag_file_tree", new Vector2(0, 0), true);
            foreach (var node in spawnTagNameTree.Nodes)
                ProcessTreeNodes(node);

            ImGui.EndChild();
            ImGui.EndChild();

            // Centers the 200-pixel button: an 800-pixel-wide window puts it at x = 300.
            ImGui.SetCursorPosX((ImGui.GetWindowSize().X - 200.0f) / 2.0f);

            if (ImGui.Button("Ok", new Vector2(200.0f, 0.0f)))
            {
                this.Result = ImGuiDialogBoxResult.Ok;
                this.CloseDialog();
            }
        }

        /// <summary>
        /// Draws a collapsible node labeled with the palette's entry count, such as "Bipeds (3)",
        /// and lists each path. The ##categoryId suffix keeps ImGui ids distinct when one path
        /// appears in several categories, while only the path is displayed.
        /// </summary>
        private void DrawSpawnCategory(ScenarioSpawnPalette paletteType, string categoryName, string categoryId)
        {
            if (ImGui.TreeNode($"{categoryName} ({this.spawnPaletteEntries[paletteType].Count})"))
            {
                TagCache tagCacheOwner = this.Owner.ActiveScenario.TagCacheOwner;

                foreach (string s in spawnPaletteEntries[paletteType])
                {
                    ImGui.Selectable($"{s}##{categoryId}");
                }

                ImGui.TreePop();
            }
        }

        /// <summary>
        /// Leaves, meaning nodes without children, get a checkbox and a selectable name. Branches
        /// become tree nodes whose children are drawn recursively only while the node is open.
        /// </summary>
        private void ProcessTreeNodes(FileNameTreeNode<SpawnTagTreeDatum> node)
        {
            if (node.Nodes.Count == 0)
            {
                // Checked is reset from IsInPalette every frame, so the box mirrors palette state.
                // Clearing it removes nothing, and the next frame ticks it again.
                node.Checked = node.FileDatum.IsInPalette;
                // The ## prefix hides the checkbox label while keeping its id distinct from the
                // selectable's.
                if (ImGui.Checkbox("##chk_" + node.Name, ref node.Checked))
                {
                    if (node.Checked)
                    {
                        AddSpawnToPalette(node.FileDatum);
                    }
                }

                ImGui.SameLine();

                // The push and the pop below both test IsInPalette, and nothing between them
                // changes it, so the style stack stays balanced even when the box was just ticked.
                if (node.FileDatum.IsInPalette)
                {
                    ImGui.PushStyleColor(ImGuiCol.Text, new Vector4(0.12f, 0.59f, 0.15f, 1.0f));
                }

                // A leaf is drawn selected when its path equals fileTreeSelectedTag.
                // AllowDoubleClick makes the selectable report the second click of a double-click,
                // which then triggers the preview.
                if (ImGui.Selectable(node.Name, fileTreeSelectedTag == node.FileDatum.TagPath, ImGuiSelectableFlags.AllowDoubleClick))
                {
                    this.fileTreeSelectedTag = node.FileDatum.TagPath;

                    if (ImGui.IsMouseDoubleClicked(ImGuiMouseButton.Left))
                    {
                        SetPreviewModel(node.FileDatum);
                    }
                }

                if (node.FileDatum.IsInPalette)
                    ImGui.PopStyleColor();
            }
            else
            {
                // The returned open state is stored so the next frame reopens the node with
                // DefaultOpen. TreePop runs only when TreeNodeEx returned true, as ImGui requires.
                node.Expanded = ImGui.TreeNodeEx(node.Name, node.Expanded ? ImGuiTreeNodeFlags.DefaultOpen : ImGuiTreeNodeFlags.None);

                if (node.Expanded)
                {
                    foreach (var n in node.Nodes)
                    {
                        this.ProcessTreeNodes(n);
                    }

                    ImGui.TreePop();
                }
            }
        }

        /// <summary>
        /// Appends a block to the palette that matches the tag's spawn type and points it at the
        /// tag. It then marks the datum as in the palette and records the addition in the
        /// scenario's change history.
        /// </summary>
        private void AddSpawnToPalette(SpawnTagTreeDatum treeDatum)
        {
            var scenario = this.Owner.ActiveScenario;

            // Adds a block and sets its name reference: ReferenceTag supplies the datum for the
            // path, and the group tag is copied from that cache entry. It logs and throws
            // NotSupportedException when the scenario's cache isn't a TagDependencyCache.
            Func<dynamic, string, dynamic> InitializeBipedBlock = (dynamic tagBlock, string tagPath) =>
            {
                dynamic block = tagBlock.AddNewBlock();

                // This is only valid for decompiled tag files
                if (!(scenario.TagCacheOwner is TagDependencyCache depCache))
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "Adding new spawns not supported for non-tag files");
                    throw new NotSupportedException("Adding new spawns is only supported when the active scenario is a decompiled tag file");
                }

                block.name.Datum = depCache.ReferenceTag(tagPath);
                block.name.GroupTag = depCache[block.name.Datum].GroupTag;

                return block;
            };

            // Same as InitializeBipedBlock but fills the block's reference field.
            Func<dynamic, string, dynamic> InitializeDecalBlock = (dynamic tagBlock, string tagPath) =>
            {
                dynamic block = tagBlock.AddNewBlock();

                // This is only valid for decompiled tag files
                if (!(scenario.TagCacheOwner is TagDependencyCache depCache))
                {
                    DebugLog.WriteLine(DebugLogLevel.Debug, "Adding new spawns not supported for non-tag files");
                    throw new NotSupportedException("Adding new spawns is only supported when the active scenario is a decompiled tag file");
                }

                block.reference.Datum = depCache.ReferenceTag(tagPath);
                block.reference.GroupTag = depCache[block.reference.Datum].GroupTag;

                return block;
            };

            // Rows are looked up by the spawn type's numeric value, so their order must follow the
            // ScenarioSpawnPalette values. The lookup relies on biped being 0, decal 12 and
            // character 14.
            var categoryInfo = new[]
            {
                ((dynamic)scenario.biped_palette, InitializeBipedBlock),
                ((dynamic)scenario.vehicle_palette, InitializeBipedBlock),
                ((dynamic)scenario.weapon_palette, InitializeBipedBlock),
                ((dynamic)scenario.equipment_palette, InitializeBipedBlock),
                ((dynamic)scenario.scenery_palette, InitializeBipedBlock),
                ((dynamic)scenario.machine_palette, InitializeBipedBlock),
                ((dynamic)scenario.control_palette, InitializeBipedBlock),
                ((dynamic)scenario.light_fixtures_palette, InitializeBipedBlock),
                ((dynamic)scenario.sound_scenery_palette, InitializeBipedBlock),
                ((dynamic)scenario.crate_palette, InitializeBipedBlock),
                ((dynamic)scenario.creature_palette, InitializeBipedBlock),
                ((dynamic)scenario.light_volumes_palette, InitializeBipedBlock),
                ((dynamic)scenario.decal_palette, InitializeDecalBlock),
                ((dynamic)scenario.style_pallette, InitializeDecalBlock),
                ((dynamic)scenario.character_palette, InitializeDecalBlock),
            };

            // Item2 is the initializer and Item1 the palette block it appends to.
            dynamic newPaletteBlock = categoryInfo[(int)treeDatum.SpawnType].Item2(categoryInfo[(int)treeDatum.SpawnType].Item1, treeDatum.TagPath);
            // This is set only after the block is added, so a thrown NotSupportedException leaves
            // the leaf unmarked.
            treeDatum.IsInPalette = true;

            // Update the tag change history
            TagBlockChangeRecord historyRecord = new TagBlockChangeRecord(TagChangeSource.SpawnPaletteEditor, TagChangeType.TagBlock_BlockAdded, categoryInfo[(int)treeDatum.SpawnType].Item1, newPaletteBlock)
            {
                ChangeInfo = $"Added object to {ScenarioSpawnInfo.GetScenarioPaletteInfo(treeDatum.SpawnType).Name} palette"
            };

            // The record holds both the palette block and the new block, with a message naming the
            // palette taken from ScenarioSpawnInfo.
            scenario.GetTagChangeHistory().AddChange(historyRecord);
        }

        /// <summary>
        /// Loads the tag instance from the active cache. For object tags it resolves the model and
        /// then its render model, returns quietly if either is missing, and has the model
        /// initialize its graphics with the owning renderer. The render model is only checked for
        /// presence here.
        /// </summary>
        private void SetPreviewModel(SpawnTagTreeDatum treeDatum)
        {
            var tagCacheOwner = TagCacheCollection.GetTagCacheFromId(this.Owner.ActiveTagCacheId);

            dynamic instance = tagCacheOwner.GetTagInstance(treeDatum.Datum);
            
            if (instance is object_block)
            {
                model_block modelBlock = instance.TagCacheOwner.GetTagInstance<model_block>(instance.model.Datum);

                if (modelBlock == null)
                    return;

                render_model_block renderModel = modelBlock.TagCacheOwner.GetTagInstance<render_model_block>(modelBlock.render_model.Datum);

                if (renderModel == null)
                    return;

                modelBlock.InitializeGraphics(this.Owner);
            }
            else
            {
                var gt = instance.GroupTag;
            }
        }

        /// <summary>
        /// Per-tag data attached to each leaf of the tree. IsInPalette is the only value changed
        /// after creation, and AddSpawnToPalette is what sets it.
        /// </summary>
        private class SpawnTagTreeDatum
        {
            public ScenarioSpawnPalette SpawnType { get; set; }

            public datum_index Datum { get; set; }

            public string TagPath { get; set; }

            public bool IsInPalette { get; set; }
        }
    }
}
