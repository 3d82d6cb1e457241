/*
 * Builds an ImGui dialog where the user sets options for importing a PC cache map into a
 * destination tag cache, and previews how the map's lightmap converts to a palette. The
 * constructor reads the destination's scenario tags and loads the lightmap of the source map's
 * first BSP. It allocates a GPU texture sized to the largest lightmap bitmap and lists the source
 * shader tags that have no file in the destination directory. DrawDialogBody runs each frame, and
 * its sliders and bitmap selector call UpdateLightmapPreviewBitmap, which palettizes the chosen
 * bitmap and uploads the result into that texture. GetImportTaskParameters turns the chosen
 * settings into an ImportPcMapParameters.
 */
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Cache.Map.Vista;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using Prometheus.Rendering.UI.Tasks;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class ImportPcMapDialog : ImGuiDialogBox
    {
        /// <summary>
        /// Renderer whose device owns the preview texture; it is also passed to the lightmap tag
        /// and to the bitmaps when their graphics and shader resource views are created.
        /// </summary>
        private PrometheusUIRenderer renderer = null;
        public H2VCacheMap PcMapFile { get; private set; } = null;
        /// <summary>
        /// Id of the destination tag cache, resolved in the constructor and copied into the import
        /// parameters.
        /// </summary>
        private int tagCacheId = -1;

        private string tagCacheDirectory = null;
        /// <summary>
        /// Full tag paths of every scnr tag in the destination cache, in the order the scenario
        /// combo lists them; scenarioIndex indexes into this array.
        /// </summary>
        private string[] scenarioTags = null;

        private int scenarioIndex = 0;
        private bool overwriteExistingTags = false;
        private bool renameExistingTags = false;
        /// <summary>
        /// The constructor turns this on when the destination has no scenarios, and its checkbox is
        /// then disabled, so GetImportTaskParameters never indexes an empty scenarioTags.
        /// </summary>
        private bool useSourceMapScenario = false;
        private bool clearExistingSpawns = false;

        /// <summary>
        /// Lightmap of the source map's first BSP; stays null when that BSP references no lightmap.
        /// </summary>
        scenario_structure_lightmap_block lightmapTag = null;
        /// <summary>
        /// Bitmap tag of the first lightmap group; null when no lightmap was found, which hides the
        /// Lightmap tab.
        /// </summary>
        bitmap_block lightmapBitmap = null;
        int lightmapBitmapIndex = 0;

        LightmapDownsampleAlgorithm lightmapAlgorithm = LightmapDownsampleAlgorithm.DominantCount;
        int lightmapHitRange = 1;
        int lightmapSpread = 1;
        /// <summary>
        /// Both counts are out parameters of PalletizeLightmapBitmap; a converted count above 256
        /// replaces the converted preview with an error and disables the zoom tooltip.
        /// </summary>
        int originalLightmapColorCount = 0;
        int convertedLightmapColorCount = 0;
        /// <summary>
        /// Largest width and largest height over all lightmap bitmaps, taken separately, so one
        /// texture can hold any selected bitmap in its top-left corner.
        /// </summary>
        Vector2 lightmapTextureSize = new Vector2(0, 0);
        /// <summary>
        /// CPU-side buffer of X * Y * 4 bytes, one BGRA pixel per four bytes, filled by
        /// UpdateLightmapPreviewBitmap and then copied into texture.
        /// </summary>
        SharpDX.DataStream pixelStream = null;
        SharpDX.DataBox subResource;
        /// <summary>
        /// View over texture that ImGui draws as the converted preview and zoom.
        /// </summary>
        SharpDX.Direct3D11.ShaderResourceView shaderResourceView = null;
        SharpDX.Direct3D11.Resource texture = null;

        /// <summary>
        /// Tag paths of source shader tags with no matching file under the destination directory,
        /// shown on the Shaders tab.
        /// </summary>
        List<string> missingShaders = new List<string>();

        public ImportPcMapDialog(PrometheusUIRenderer renderer, H2VCacheMap mapFile, int tagCacheId) : 
            base("Import PC map")
        {
            this.renderer = renderer;
            this.PcMapFile = mapFile;
            this.tagCacheId = tagCacheId;

            // The cast throws if the cache with this id is not a TagFileCollection<TagFile>.
            var destinationTagCache = (TagFileCollection<TagFile>)TagCacheCollection.GetTagCacheFromId(this.tagCacheId);
            this.tagCacheDirectory = destinationTagCache.TagDirectory;

            var scenarioTagEntries = destinationTagCache.GetTagsByType("scnr");
            this.scenarioTags = destinationTagCache.GetTagsByType("scnr")
                .Select(t => t.GetFullTagPath()).ToArray();

            // With no destination scenario there is nothing to choose, so the source map's own
            // scenario is used.
            if (this.scenarioTags.Length == 0)
                this.useSourceMapScenario = true;

            // Throws InvalidDataException when the lightmap lacks a bitmap group or its graphics
            // fail to initialize, so the dialog is not built in those cases.
            this.InitializeLightmapData();

            // A source shader counts as missing only when no file exists at the destination
            // directory joined to its tag path with a backslash; existing files are not compared
            // with the source tag.
            var shaderTags = PcMapFile.TagCache.GetTagsByType("spas");
            for(int i = 0; i < shaderTags.Length; ++i)
            {
                var entry = shaderTags[i];
                var fullPath = $"{destinationTagCache.TagDirectory}\\{entry.GetFullTagPath()}";
                if (!System.IO.File.Exists(fullPath))
                {
                    this.missingShaders.Add(entry.GetFullTagPath());
                }
            }
        }

        /// <summary>
        /// Reads only the first structure BSP; when it references no lightmap, lightmapBitmap stays
        /// null and no preview texture is created.
        /// </summary>
        private void InitializeLightmapData()
        {
            if (this.PcMapFile.Scenario.structure_bsps[0].structure_lightmap.Datum != datum_index.None)
            {
                this.lightmapTag = PcMapFile.Scenario.TagCacheOwner.GetTagInstance<scenario_structure_lightmap_block>(
                    PcMapFile.Scenario.structure_bsps[0].structure_lightmap.Datum, SerializationFlags.None);

                // Only the first lightmap group's bitmap is used, so a lightmap whose first group
                // has none is rejected as invalid data.
                if(this.lightmapTag.lightmap_groups[0].bitmap_group.Datum == datum_index.None)
                {
                    throw new System.IO.InvalidDataException();
                }

                if (!this.lightmapTag.InitializeGraphics(renderer))
                {
                    throw new System.IO.InvalidDataException();
                }

                this.lightmapBitmap = this.lightmapTag.TagCacheOwner.GetTagInstance<bitmap_block>(
                    this.lightmapTag.lightmap_groups[0].bitmap_group.Datum, SerializationFlags.None);

                // Width and height maxima are taken independently: bitmaps of 256x128 and 512x64
                // give a 512x128 texture.
                for(int i = 0; i < this.lightmapBitmap.bitmaps.Count; ++i)
                {
                    if (this.lightmapBitmap.bitmaps[i].width > this.lightmapTextureSize.X)
                        this.lightmapTextureSize.X = this.lightmapBitmap.bitmaps[i].width;
                    if (this.lightmapBitmap.bitmaps[i].height > this.lightmapTextureSize.Y)
                        this.lightmapTextureSize.Y = this.lightmapBitmap.bitmaps[i].height;
                }

                // Runs after the size loop because the texture dimensions come from it.
                this.InitializeTargetLightmapTexture();
            }
        }

        /// <summary>
        /// Creates the converted-preview texture once at the maximum bitmap size, fills it through
        /// UpdateLightmapPreviewBitmap, then wraps it in a shader resource view. With the 512x128
        /// example the stream holds 512 * 128 * 4 = 262144 bytes.
        /// </summary>
        private void InitializeTargetLightmapTexture()
        {
            this.pixelStream = new DataStream((int)this.lightmapTextureSize.X * (int)this.lightmapTextureSize.Y * 4, true, true);

            var texture2DDesc = new Texture2DDescription();
            texture2DDesc.Width = (int)this.lightmapTextureSize.X;
            texture2DDesc.Height = (int)this.lightmapTextureSize.Y;
            texture2DDesc.MipLevels = 1;
            texture2DDesc.Format = Format.B8G8R8A8_UNorm;
            texture2DDesc.Usage = ResourceUsage.Default;
            texture2DDesc.BindFlags = BindFlags.ShaderResource;
            texture2DDesc.SampleDescription.Count = 1;
            texture2DDesc.ArraySize = 1;

            // Created without initial data; its contents come only from UpdateSubresource calls.
            this.texture = new Texture2D(this.renderer.Device, texture2DDesc);

            UpdateLightmapPreviewBitmap();

            // Built after the first upload, so the view exists before DrawDialogBody first shows
            // the Lightmap tab.
            this.shaderResourceView = new ShaderResourceView(this.renderer.Device, this.texture);
        }

        /// <summary>
        /// Draws the base layout of a dialog box.
        /// </summary>
        protected override void DrawDialogBody()
        {
            // The header group is closed before DrawGroupBorder because the border takes its
            // rectangle from the last item, which is this group.
            ImGui.BeginGroup();
            ImGui.Dummy(new Vector2(0, 7));
            ImGui.Indent(10);
            ImGui.Text($"Source: {PcMapFile.FileName}");
            ImGui.Text($"Destination: {this.tagCacheDirectory}");
            ImGui.Unindent(10);
            ImGui.Dummy(new Vector2(0, 7));
            ImGui.EndGroup();
            this.DrawGroupBorder();

            if (ImGui.BeginTabBar("##import_settings_tab_bar"))
            {
                if (ImGui.BeginTabItem("General"))
                {
                    ImGui.Checkbox("Overwrite existing tags", ref overwriteExistingTags);
                    ImGui.Checkbox("Rename existing tags", ref renameExistingTags);

                    // Each Begin/EndDisabled pair is guarded by a condition that nothing between
                    // them changes, so the pairs stay balanced.
                    if (this.scenarioTags.Length == 0)
                        ImGui.BeginDisabled();
                    ImGui.Checkbox("Use source map scenario", ref useSourceMapScenario);
                    if (this.scenarioTags.Length == 0)
                        ImGui.EndDisabled();

                    if (useSourceMapScenario)
                        ImGui.BeginDisabled();

                    ImGui.AlignTextToFramePadding();
                    ImGui.Text("Scenario:");
                    ImGui.SameLine();

                    // With no scenarios the combo shows an empty string and lists nothing.
                    var selectedScenario = this.scenarioTags.Length > 0 ? scenarioTags[scenarioIndex] : string.Empty;
                    if (ImGui.BeginCombo($"##scenario_file", selectedScenario))
                    {
                        for(int i = 0; i < this.scenarioTags.Length; ++i)
                        {
                            if (ImGui.Selectable(scenarioTags[i], i == this.scenarioIndex))
                                scenarioIndex = i;
                            if (this.scenarioIndex == i)
                                ImGui.ScrollToBringRectIntoView();
                        }
                        ImGui.EndCombo();
                    }

                    ImGui.Checkbox("Clear existing spawns", ref clearExistingSpawns);

                    if (useSourceMapScenario)
                        ImGui.EndDisabled();

                    ImGui.EndTabItem();
                }

                if (this.lightmapBitmap != null && ImGui.BeginTabItem("Lightmap"))
                {
                    // Conversion is judged from the first bitmap's format only, whichever bitmap
                    // is selected for preview.
                    var requiresConversion = this.lightmapBitmap.bitmaps[0].format != bitmap_data_block.e_format.P8;

                    ImGui.Text($"Format: {this.lightmapBitmap.bitmaps[0].format}");
                    ImGui.Text($"Conversion required: {(requiresConversion ? "Yes" : "No")}");

                    ImGui.NewLine();

                    ImGui.Text("Conversion settings:");
                    ImGui.BeginGroup();
                    ImGui.Dummy(new Vector2(0, 7));
                    ImGui.Indent(10);
                    ImGui.Columns(2, "lightmap_columns", false);

                    float currentYPos = 0.0f;

                    ImGui.AlignTextToFramePadding();
                    ImGui.Text("Algorithm:");
                    ImGui.SameLine();
                    // The combo has no entries, so it only displays the current algorithm.
                    if (ImGui.BeginCombo("##lightmap_conversion_method", lightmapAlgorithm.ToString()))
                    {
                        ImGui.EndCombo();
                    }

                    // Saving the Y position lets the second column start level with the first row
                    // of this one.
                    currentYPos = ImGui.GetCursorPosY();

                    ImGui.AlignTextToFramePadding();
                    ImGui.Text("Hit range:");
                    ImGui.SameLine();
                    // Changing either slider re-runs the palettization so the preview and both
                    // color counts follow the new setting.
                    if (ImGui.SliderInt("##lightmap_hit_range", ref lightmapHitRange, 1, 25))
                        UpdateLightmapPreviewBitmap();
                    ImGui.Text($"Original color count: {this.originalLightmapColorCount}");

                    ImGui.NextColumn();
                    ImGui.SetCursorPosY(currentYPos);
                    ImGui.AlignTextToFramePadding();
                    ImGui.Text("Spread:");
                    ImGui.SameLine();
                    if (ImGui.SliderInt("##lightmap_spread", ref lightmapSpread, 1, 50))
                        UpdateLightmapPreviewBitmap();
                    ImGui.Text($"New color count: {this.convertedLightmapColorCount}");

                    ImGui.NextColumn();
                    ImGui.Columns(1);
                    ImGui.Unindent(10);
                    ImGui.Dummy(new Vector2(0, 7));
                    ImGui.EndGroup();
                    DrawGroupBorder();

                    ImGui.NewLine();

                    ImGui.Text("Preview:");
                    ImGui.BeginGroup();
                    ImGui.Dummy(new Vector2(0, 7));
                    ImGui.Indent(10);
                    ImGui.Columns(2, "lightmap_columns", false);

                    bool isHovered = false;
                    Vector2 sourceLightmapPos, convertedLightmapPos;
                    Vector2 mousePos = new Vector2(0, 0);
                    currentYPos = 0.0f;

                    ImGui.AlignTextToFramePadding();
                    ImGui.Text("Lightmap bitmap:");
                    ImGui.SameLine();
                    if(ImGui.BeginCombo("##lightmap_bitmap_index", this.lightmapBitmapIndex.ToString()))
                    {
                        for(int i = 0; i < this.lightmapBitmap.bitmaps.Count; ++i)
                        {
                            if(ImGui.Selectable(i.ToString(), i == this.lightmapBitmapIndex))
                            {
                                this.lightmapBitmapIndex = i;
                                UpdateLightmapPreviewBitmap();
                            }
                            if(this.lightmapBitmapIndex == i)
                                ImGui.SetItemDefaultFocus();
                        }
                        ImGui.EndCombo();
                    }

                    currentYPos = ImGui.GetCursorPosY();
                    ImGui.Text("Source lightmap:");

                    sourceLightmapPos = ImGui.GetCursorScreenPos().ToSharpDX();
                    // The source bitmap is drawn at its own pixel size from its own shader
                    // resource view.
                    ImGui.Image(this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].GetShaderResourceView(this.renderer).NativePointer, new Vector2(
                        this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].width, this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].height));
                    // mousePos is the cursor's offset in pixels from the image's top-left corner;
                    // it drives the zoom tooltip.
                    if(ImGui.IsItemHovered() && this.convertedLightmapColorCount <= 256)
                    {
                        isHovered = true;
                        mousePos = ImGui.GetMousePos().ToSharpDX() - sourceLightmapPos;
                    }

                    ImGui.NextColumn();
                    ImGui.SetCursorPosY(currentYPos);
                    ImGui.Text("Converted lightmap:");

                    // converted holds byte indices, which address at most 256 palette entries, so
                    // above that no converted image is drawn.
                    if(this.convertedLightmapColorCount > 256)
                    {
                        ImGui.PushStyleColor(ImGuiCol.Text, new Vector4(1.0f, 0.0f, 0.0f, 1.0f));
                        ImGui.Text("Error converting, too many colors!");
                        ImGui.PopStyleColor();
                    }
                    else
                    {
                        convertedLightmapPos = ImGui.GetCursorScreenPos().ToSharpDX();
                        // The shared texture is sized to the largest bitmap, so UV1 crops it to
                        // the selected bitmap: a 256x128 bitmap in a 512x128 texture gives UV1
                        // (0.5, 1).
                        ImGui.Image(this.shaderResourceView.NativePointer, new Vector2(
                            this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].width, this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].height),
                            new Vector2(0, 0), new Vector2(this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].width / this.lightmapTextureSize.X,
                            this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].height / this.lightmapTextureSize.Y));
                        if (ImGui.IsItemHovered())
                        {
                            isHovered = true;
                            mousePos = ImGui.GetMousePos().ToSharpDX() - convertedLightmapPos;
                        }
                    }

                    // Both zooms use the same pixel offset, so the tooltip shows the same area of
                    // the source and converted images side by side; X 275 places the second just
                    // past the first 256-pixel-wide zoom.
                    if(isHovered)
                    {
                        ImGui.BeginTooltip();

                        var bitmapDimensions = new Vector2(this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].width,
                            this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].height);

                        ImGui.Text("Source lightmap:");

                        ImGui.SameLine();
                        ImGui.SetCursorPosX(275);
                        ImGui.Text("Converted lightmap:");

                        DrawZoomedImagePreview(mousePos, bitmapDimensions, new Vector2(1, 1), this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].GetShaderResourceView(this.renderer).NativePointer);
                        ImGui.SameLine();
                        ImGui.SetCursorPosX(275);
                        // The full texture size is passed as imageSize so the UVs address the same
                        // pixels, since the bitmap sits at the texture's top-left corner.
                        DrawZoomedImagePreview(mousePos, lightmapTextureSize, bitmapDimensions / lightmapTextureSize, this.shaderResourceView.NativePointer);

                        ImGui.EndTooltip();
                    }

                    ImGui.Columns(1);
                    ImGui.Unindent(10);
                    ImGui.Dummy(new Vector2(0, 7));
                    ImGui.EndGroup();
                    DrawGroupBorder();

                    ImGui.EndTabItem();
                }

                if (ImGui.BeginTabItem("Spawns"))
                {
                    ImGui.EndTabItem();
                }

                if (ImGui.BeginTabItem("Shaders"))
                {
                    ImGui.Text("Missing shaders:");

                    var width = ImGui.GetWindowContentRegionWidth() - ImGui.GetCursorPosX();
                    // Height 0 leaves the list box at ImGui's default height while its width spans
                    // the content region.
                    if(ImGui.BeginListBox("##missing_shaders_list", new Vector2(ImGui.GetWindowContentRegionWidth(), 0)))
                    {
                        for(int i = 0; i < this.missingShaders.Count; ++i)
                        {
                            ImGui.Text(this.missingShaders[i]);
                        }
                        ImGui.EndListBox();
                    }

                    ImGui.EndTabItem();
                }

                ImGui.EndTabBar();
            }

            // Centres the two 80-pixel buttons: with an inner spacing of 4 the pair is 164 wide,
            // so a 400-wide window puts the first at X 118, while a window no wider than the pair
            // keeps X at 0.
            float buttonX = 0;
            float buttonWidth = 80;
            float buttonEntireWidth = buttonWidth * 2 + ImGui.GetStyle().ItemInnerSpacing.X;
            var size = ImGui.GetWindowSize();
            if (size.X > buttonEntireWidth)
                buttonX = size.X / 2 - buttonEntireWidth / 2;

            // OK button
            ImGui.Separator();
            ImGui.SetCursorPosX(buttonX);
            if (ImGui.Button("Ok", new Vector2(buttonWidth, 0)))
            {
                Result = ImGuiDialogBoxResult.Ok;
            }

            ImGui.SameLine();
            if (ImGui.Button("Cancel", new Vector2(buttonWidth, 0)))
            {
                Result = ImGuiDialogBoxResult.Abort;
            }
        }

        /// <summary>
        /// Copies the dialog's settings into a new parameter object; ScenarioFile is set only when
        /// a destination scenario is chosen, taken from the current combo index.
        /// </summary>
        public ImportPcMapParameters GetImportTaskParameters()
        {
            var parameters = new ImportPcMapParameters()
            {
                MapFile = this.PcMapFile,
                TagCacheId = this.tagCacheId,
                OverwriteExistingTags = this.overwriteExistingTags,
                RenameExistingTags = this.renameExistingTags,
                ClearExistingSpawns = this.clearExistingSpawns
            };

            if (!this.useSourceMapScenario)
                parameters.ScenarioFile = this.scenarioTags[this.scenarioIndex];

            return parameters;
        }

        /// <summary>
        /// Draws a 64-pixel square of the image centred on imagePosition and scaled four times to
        /// 256 by 256. The square is clamped to stay inside the image: on a 256-wide image a cursor
        /// at X 10 gives offset -22, clamped to 0, and at X 250 gives 218, clamped to 192.
        /// </summary>
        private void DrawZoomedImagePreview(Vector2 imagePosition, Vector2 imageSize, Vector2 imageScale, IntPtr imagePtr)
        {
            float zoomedTextureSize = 64;
            Vector2 textureOffset = imagePosition - new Vector2(zoomedTextureSize, zoomedTextureSize) * 0.5f;
            if (textureOffset.X < 0)
                textureOffset.X = 0;
            else if (textureOffset.X > imageSize.X - zoomedTextureSize)
                textureOffset.X = imageSize.X - zoomedTextureSize;

            if (textureOffset.Y < 0)
                textureOffset.Y = 0;
            else if (textureOffset.Y > imageSize.Y - zoomedTextureSize)
                textureOffset.Y = imageSize.Y - zoomedTextureSize;

            float degreeOfZoom = 4;
            // Dividing the clamped pixel offsets by imageSize turns them into UVs: offset 192 on a
            // 256-wide image gives U from 0.75 to 1.
            Vector2 adjustedUV0 = new Vector2(textureOffset.X / imageSize.X, textureOffset.Y / imageSize.Y);
            Vector2 adjustedUV1 = new Vector2((textureOffset.X + zoomedTextureSize) / imageSize.X, (textureOffset.Y + zoomedTextureSize) / imageSize.Y);

            ImGui.Image(imagePtr, new Vector2(zoomedTextureSize * degreeOfZoom, zoomedTextureSize * degreeOfZoom), adjustedUV0, adjustedUV1);
        }

        /// <summary>
        /// Palettizes the selected bitmap with the current algorithm and spread, expands the
        /// palette indices back into BGRA pixels in pixelStream and uploads them to texture. The
        /// color counts are out parameters, so the call refreshes them whether or not it succeeds.
        /// </summary>
        private void UpdateLightmapPreviewBitmap()
        {
            byte[] converted = null;
            Mutation.Halo.TagGroups.FieldTypes.ColorArgb[] palette = null;
            // On failure nothing is uploaded and the texture keeps its previous contents.
            if(!scenario_structure_lightmap_block.PalletizeLightmapBitmap(this.lightmapBitmap, this.lightmapBitmapIndex, this.lightmapAlgorithm, this.lightmapSpread,
                out converted, out palette, out this.originalLightmapColorCount, out this.convertedLightmapColorCount))
            {

            }
            else
            {
                int pitch, slicepitch;
                // The row pitch is computed from the selected bitmap's width in 32-bit A8R8G8B8,
                // matching the four bytes written per pixel.
                bitmap_data_block.CalculateMipMapPitch((int)this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].width,
                    (int)this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].height, 0, Mutation.Halo.TagGroups.Tags.bitmap_data_block.e_format.A8R8G8B8,
                    out pitch, out slicepitch);

                this.subResource = new DataBox(this.pixelStream.DataPointer, pitch, pitch * slicepitch);

                this.pixelStream.Position = 0;

                int index = 0;
                for(int y = 0; y < this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].height; ++y)
                {
                    // Each row starts at y * pitch, so any padding between width * 4 and the pitch
                    // is skipped rather than written.
                    this.pixelStream.Position = y * pitch;
                    for(int x = 0; x < this.lightmapBitmap.bitmaps[this.lightmapBitmapIndex].width; ++x)
                    {
                        // Bytes are written in b, g, r, a order to match the texture's B8G8R8A8
                        // format; converted holds one palette index per pixel, row by row.
                        this.pixelStream.Write(palette[converted[index]].b);
                        this.pixelStream.Write(palette[converted[index]].g);
                        this.pixelStream.Write(palette[converted[index]].r);
                        this.pixelStream.Write(palette[converted[index]].a);
                        ++index;
                    }
                }

                // Copies the stream into subresource 0, the texture's only mip level.
                this.renderer.Device.ImmediateContext.UpdateSubresource(this.subResource, this.texture, 0);
            }
        }

        /// <summary>
        /// Borders the last item, normally a group that has just ended, across the full content
        /// width.
        /// </summary>
        private void DrawGroupBorder()
        {
            DrawGroupBorder(ImGui.GetWindowContentRegionWidth());
        }

        private void DrawGroupBorder(float width)
        {
            // The item's left, top and bottom are kept, but its right edge becomes min.X plus the
            // floored width.
            var groupRectMin = ImGui.GetItemRectMin();
            var groupRectMax = ImGui.GetItemRectMax();
            float height = ImGui.GetFrameHeight();

            groupRectMax.X = groupRectMin.X + (float)Math.Floor(width);

            // Only padding.X is used, as corner rounding: a frame height of 20 gives 2.5.
            Vector2 padding = new Vector2(height * 0.25f, height) * 0.5f;

            ImGui.GetWindowDrawList().AddRect(groupRectMin, groupRectMax, ImGui.GetColorU32(ImGuiCol.Border), padding.X);
        }
    }
}
