/*
 * Holds the lightmap tag's settings, groups and error list, and turns the geometry and bitmap of
 * its first group into GPU resources. PalletizeLightmapBitmap reduces one a8r8g8b8 lightmap image
 * to a palette of at most 256 colors plus one index byte per pixel, merging close colors when
 * there are too many. CacheRawData reads each cluster's, poop definition's and geometry bucket's
 * raw bytes through the serialization context into geometry_block_info.raw_data.
 * InitializeGraphics then parses group 0's bucket geometry_block_info into vertex buffers, assigns
 * section palettes to the palettized bitmaps in use, and initializes the bitmap tag.
 */
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Geometry;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX.Direct3D11;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using EngineVersion = Mutation.Halo.TagGroups.Attributes.EngineVersion;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// With each tag block counted at 8 bytes the serialized fields add to 260 (56 + 72 + 8 + 12 +
	/// 8 + 104), and at 12 bytes to 268, the two sizes given here, so adding or resizing a field
	/// must keep these sums.
	/// </summary>
	[TagGroupDefinition(260, 260, 268, 0, "ltmp", "", "scenario_structure_lightmap")]
	[TagBlockDefinition(260, 260, 268, 0, 4, 1)]
	public class scenario_structure_lightmap_block
		: TagInstance, IRawDataOwner, IRenderable
	{
		/// <summary>
		/// These fourteen floats are the lightmapper settings that the explanation text below
		/// describes; nothing in this class reads them.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "search distance lower bound", "", "", "")]
		public float search_distance_lower_bound;

		[EditorMarkUp(EditorMarkUpFlags.None, "search distance upper bound", "", "", "")]
		public float search_distance_upper_bound;

		[EditorMarkUp(EditorMarkUpFlags.None, "luminels per world unit", "", "", "")]
		public float luminels_per_world_unit;

		[EditorMarkUp(EditorMarkUpFlags.None, "output white reference", "", "", "")]
		public float output_white_reference;

		[EditorMarkUp(EditorMarkUpFlags.None, "output black reference", "", "", "")]
		public float output_black_reference;

		[EditorMarkUp(EditorMarkUpFlags.None, "output schlick parameter", "", "", "")]
		public float output_schlick_parameter;

		[EditorMarkUp(EditorMarkUpFlags.None, "diffuse map scale", "", "", "")]
		public float diffuse_map_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "sun scale", "", "", "")]
		public float sun_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "sky scale", "", "", "")]
		public float sky_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "indirect scale", "", "", "")]
		public float indirect_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "prt scale", "", "", "")]
		public float prt_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "surface light scale", "", "", "")]
		public float surface_light_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "scenario light scale", "", "", "")]
		public float scenario_light_scale;

		[EditorMarkUp(EditorMarkUpFlags.None, "lightprobe interpolation override", "", "", "")]
		public float lightprobe_interpolation_override;

		/// <summary>
		/// Returns true with pixelBuffer holding one palette index per pixel when the distinct
		/// colors fit in 256 entries or can be merged down to that. Returns false when merging
		/// still leaves more than 256, with pixelBuffer left all zero. originalColorCount is the
		/// distinct color count before merging, newColorCount the palette size reached. Only
		/// lod_1_pixel_data of the chosen bitmap is read.
		/// </summary>
		public static bool PalletizeLightmapBitmap(bitmap_block bitmap, int bitmapIndex, LightmapDownsampleAlgorithm algorithm, int spread, out byte[] pixelBuffer, out ColorArgb[] paletteColors, out int originalColorCount, out int newColorCount)
		{
			// Four bytes per pixel, so 64 bytes of data give 16 pixels; the buffer is sized before
			// the format check, which throws for anything but a8r8g8b8.
			pixelBuffer = new byte[bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data.Length / 4];
			paletteColors = new ColorArgb[256];
			newColorCount = 0;

			if (bitmap.bitmaps[bitmapIndex].format != bitmap_data_block.e_format.a8r8g8b8)
				throw new NotSupportedException($"Lightmap bitmap {bitmapIndex} uses unsupported format {bitmap.bitmaps[bitmapIndex].format}");

			#region Reduction
			var colorConverter = new Dictionary<ColorArgb, int>();
			var colors = new List<ColorArgb>();
			var colorCount = new List<(ColorArgb color, int count)>();

			for (var i = 0; i < pixelBuffer.Length; i++)
			{
				// Byte 3 of each pixel becomes alpha and byte 0 blue, matching the (a, r, g, b)
				// argument order used when merged palette entries are built below.
				var color = new ColorArgb(
					bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[i * 4 + 3],
					bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[i * 4 + 2],
					bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[i * 4 + 1],
					bitmap.bitmaps[bitmapIndex].lod_1_pixel_data.Data[i * 4]);
				// colors keeps every pixel in order for the final mapping pass, while colorCount
				// holds one entry per distinct color with its pixel count, in order of first
				// appearance, found by a linear scan.
				colors.Add(color);

				var colorIndex = colorCount.FindIndex(x => x.color == color);
				if (colorIndex == -1)
					colorCount.Add((color, 1));
				else
					colorCount[colorIndex] = (color, colorCount[colorIndex].count + 1);
			}

			originalColorCount = colorCount.Count;
			if (colorCount.Count > 256)
			{
				switch (algorithm)
				{
					// The loop walks the distinct colors in order and folds every remaining color
					// within spread of the current one into a single weighted palette entry.
					case LightmapDownsampleAlgorithm.MajorityMerge:
						//
						// This algorithm averages all similar colors within a specified spread until a 256 palette is achieved
						//
						for (var i = 0; i < colorCount.Count; i++)
						{
							// Merging stops once the entries made plus the colors still unmerged
							// fit, e.g. 250 merged entries and 6 left reach 256 and those 6 are
							// kept as they are.
							if (newColorCount + colorCount.Count <= 256)
								break;

							var matchingIndices = new List<int>();
							matchingIndices.Add(i);
							for (var j = 0; j < colorCount.Count; j++)
							{
								// A color with no neighbour in range stays in colorCount and is
								// added later as its own entry.
								if (j != i && colorCount[j].color.IsInRange(colorCount[i].color, spread))
								{
									matchingIndices.Add(j);
								}
							}

							if (matchingIndices.Count > 1)
							{
								var totalA = 0;
								var totalR = 0;
								var totalG = 0;
								var totalB = 0;
								var totalCount = 0;
								for (var j = 0; j < matchingIndices.Count; j++)
								{
									// Channels are weighted by pixel count: r = 10 seen 3 times
									// merged with r = 20 seen once gives (30 + 20) / 4 = 12,
									// truncated by integer division.
									totalA += colorCount[matchingIndices[j]].color.a * colorCount[matchingIndices[j]].count;
									totalR += colorCount[matchingIndices[j]].color.r * colorCount[matchingIndices[j]].count;
									totalG += colorCount[matchingIndices[j]].color.g * colorCount[matchingIndices[j]].count;
									totalB += colorCount[matchingIndices[j]].color.b * colorCount[matchingIndices[j]].count;
									totalCount += colorCount[matchingIndices[j]].count;

									// Every color of the group maps to the same new index, so all
									// their pixels later point at the averaged entry.
									if (!colorConverter.ContainsKey(colorCount[matchingIndices[j]].color))
										colorConverter.Add(colorCount[matchingIndices[j]].color, newColorCount);
								}
								
								// The index keeps counting past 255 without writing, so
								// newColorCount can pass 256 and lead to the false return.
								if (newColorCount < paletteColors.Length)
									paletteColors[newColorCount] = new ColorArgb((byte)(totalA / totalCount), (byte)(totalR / totalCount), (byte)(totalG / totalCount), (byte)(totalB / totalCount));

								newColorCount++;

								//
								// Remove so we don't reprocess this grouping
								//
								matchingIndices.Sort((x, y) => y.CompareTo(x));
								// Indices are removed highest first so lower ones stay valid, and
								// i drops once per removed index at or before it: with i = 5 and
								// matches {9, 5, 2}, i ends at 3 and the loop's increment lands on
								// the color that was at 6.
								for (var j = 0; j < matchingIndices.Count; j++)
								{
									colorCount.RemoveAt(matchingIndices[j]);

									//
									// Make sure to offset the index by the number of removals it was from the current starting point
									//
									if (matchingIndices[j] <= i)
										i--;
								}
							}
						}

						// If the leftover colors fit they are appended after the merged entries;
						// otherwise newColorCount is raised past 256 so the check below returns
						// false.
						if (newColorCount + colorCount.Count <= 256)
						{
							for (var i = 0; i < colorCount.Count; i++)
							{
								if (!colorConverter.ContainsKey(colorCount[i].color))
								{
									paletteColors[newColorCount] = colorCount[i].color;
									colorConverter.Add(colorCount[i].color, newColorCount++);
								}
							}
						}
						else
						{
							newColorCount += colorCount.Count;
						}

						break;
				}

				if (newColorCount > 256)
					return false;
			}
			else
			{
				//
				// Fill out the palette
				//
				for (var i = 0; i < colorCount.Count; i++)
				{
					// Below 257 distinct colors the palette is the colors in first-seen order, so
					// the first pixel always gets index 0.
					paletteColors[i] = colorCount[i].color;
					colorConverter.Add(colorCount[i].color, newColorCount++);
				}
			}

			for (var i = 0; i < pixelBuffer.Length; i++)
			{
				// On this path every index is below 256, so the byte cast keeps it whole.
				pixelBuffer[i] = (byte)colorConverter[colors[i]];
			}
			#endregion

			return true;
		}

		public Explanation _explanationField0 = new Explanation(
			"lightmap options",
			"The following fields control the behavior of the lightmapper\n" +
			"\n" +
			"RADIANCE ESTIMATE SEARCH DISTANCE UPPER BOUND: " +
			"the largest distance the code will look for photons. " +
			"bigger levels need a bigger search radius.  " +
			"Measured, in world units, 0.0 defaults to 1.0\n" +
			"\n" +
			"RADIANCE ESTIMATE SEARCH DISTANCE LOWER BOUND: " +
			"the smallest distance the code will look for photons. " +
			"bigger levels need a bigger search radius.  " +
			"Measured, in world units, 0.0 defaults to 1.0\n" +
			"\n" +
			"LUMINELS PER WORLD UNIT: how many lightmap pixels there should be per world unit.  " +
			"0.0 defaults to 3.0\n" +
			"\n" +
			"OUTPUT WHITE REFERENCE: " +
			"for experimentation - what wattage the lightmapper considers \"white\" to be for output.  " +
			"0.0 defaults to 1.0\n" +
			"\n" +
			"OUTPUT BLACK REFERENCE: " +
			"for experimentation - what wattage the lightmapper considers \"black\" to be for output.  " +
			"0.0 defaults to 0.0\n" +
			"\n" +
			"OUTPUT SCHLICK PARAMETER: controls the way midtones are mapped.  0.0 defaults to 4.5\n" +
			"\n" +
			"DIFFUSE MAP SCALE: controls how diffuse maps are scaled.  0.0 defaults to 1.5\n" +
			"\n" +
			"PRT SUN SCALE: 0.0 defaults to 100.0\n" +
			"\n" +
			"PRT SKY SCALE: 0.0 defaults to 1.0\n" +
			"\n" +
			"PRT INDIRECT SCALE: 0.0 defaults to 1.0\n" +
			"\n" +
			"PRT SCALE: you must set this value.\n" +
			"\n" +
			"PRT SURFACE LIGHT SCALE: 0.0 defaults to 1.0\n" +
			"\n" +
			"PRT SCENARIO LIGHT SCALE: 0.0 defaults to 1.0\n" +
			"\n" +
			"LIGHTPROBE INTERPOLATION OVERIDE(speed): " +
			"overide the default sampling behavior");

		[Padding(PaddingType.Padding, 72)]
		public byte[] _padding0 = new byte[72];
		
		[EditorMarkUp(EditorMarkUpFlags.None, "lightmap groups", "", "", "")]
		public tag_block<structure_lightmap_group_block> lightmap_groups = new tag_block<structure_lightmap_group_block>();

		[Padding(PaddingType.Padding, 12)]
		public byte[] _padding1 = new byte[12];

		[EditorMarkUp(EditorMarkUpFlags.None | EditorMarkUpFlags.ReadOnly, "errors", "", "", "")]
		public tag_block<global_error_report_categories_block> errors = new tag_block<global_error_report_categories_block>();

		[Padding(PaddingType.Padding, 104)]
		public byte[] _padding2 = new byte[104];
		
		//
		// Serialization
		//

		public void CacheRawData(ISerializationContext context, EngineVersion version, SerializationFlags flags)
		{
			if (flags.HasFlag(SerializationFlags.Operation_Decompile))
			{
				for (var g = 0; g < lightmap_groups.Count; g++)
				{
					// The same steps repeat for clusters, poop_definitions and geometry_buckets.
					// On Halo2Xbox an entry whose offset ResourceMapCache places at a cache file
					// location other than 0 is skipped, keeping its offset, size and raw_data
					// unchanged.
					for (int i = 0; i < lightmap_groups[g].clusters.Count; i++)
					{
						// HALO 2 XBOX HACK
						if (version == EngineVersion.Halo2Xbox &&
							ResourceMapCache.GetCacheFileLocationForOffset(lightmap_groups[g].clusters[i].geometry_block_info.block_offset) != 0)
							continue;

						if (lightmap_groups[g].clusters[i].geometry_block_info.block_size > 0)
						{
							lightmap_groups[g].clusters[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
								lightmap_groups[g].clusters[i].geometry_block_info.block_offset,
								lightmap_groups[g].clusters[i].geometry_block_info.block_size));

							// Cleared only after the read, because LocateRawData needs the
							// original offset and size.
							lightmap_groups[g].clusters[i].geometry_block_info.block_offset = 0;
							lightmap_groups[g].clusters[i].geometry_block_info.block_size = 0;
						}
					}

					for (int i = 0; i < lightmap_groups[g].poop_definitions.Count; i++)
					{
						// HALO 2 XBOX HACK
						if (version == EngineVersion.Halo2Xbox &&
							ResourceMapCache.GetCacheFileLocationForOffset(lightmap_groups[g].poop_definitions[i].geometry_block_info.block_offset) != 0)
							continue;

						if (lightmap_groups[g].poop_definitions[i].geometry_block_info.block_size > 0)
						{
							lightmap_groups[g].poop_definitions[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
								lightmap_groups[g].poop_definitions[i].geometry_block_info.block_offset,
								lightmap_groups[g].poop_definitions[i].geometry_block_info.block_size));

							lightmap_groups[g].poop_definitions[i].geometry_block_info.block_offset = 0;
							lightmap_groups[g].poop_definitions[i].geometry_block_info.block_size = 0;
						}
					}

					for (int i = 0; i < lightmap_groups[g].geometry_buckets.Count; i++)
					{
						// HALO 2 XBOX HACK
						if (version == EngineVersion.Halo2Xbox &&
							ResourceMapCache.GetCacheFileLocationForOffset(lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_offset) != 0)
							continue;

						if (lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_size > 0)
						{
							lightmap_groups[g].geometry_buckets[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
								lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_offset,
								lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_size));

							lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_offset = 0;
							lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_size = 0;
						}
					}
				}
			}
			else
			{
				for (var g = 0; g < lightmap_groups.Count; g++)
				{
					for (int i = 0; i < lightmap_groups[g].clusters.Count; i++)
					{
						if (lightmap_groups[g].clusters[i].geometry_block_info.raw_data.Size == 0)
							lightmap_groups[g].clusters[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
								lightmap_groups[g].clusters[i].geometry_block_info.block_offset,
								lightmap_groups[g].clusters[i].geometry_block_info.block_size));
					}

					for (int i = 0; i < lightmap_groups[g].poop_definitions.Count; i++)
					{
						if (lightmap_groups[g].poop_definitions[i].geometry_block_info.raw_data.Size == 0)
							lightmap_groups[g].poop_definitions[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
								lightmap_groups[g].poop_definitions[i].geometry_block_info.block_offset,
								lightmap_groups[g].poop_definitions[i].geometry_block_info.block_size));
					}

					for (int i = 0; i < lightmap_groups[g].geometry_buckets.Count; i++)
					{
						if (lightmap_groups[g].geometry_buckets[i].geometry_block_info.raw_data.Size == 0)
							lightmap_groups[g].geometry_buckets[i].geometry_block_info.raw_data = new TagData(context.LocateRawData(
								lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_offset,
								lightmap_groups[g].geometry_buckets[i].geometry_block_info.block_size));
					}
				}
			}
		}

		//
		// Rendering
		//

		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			// A tag with no groups counts as success. Only group 0 is used below; any further
			// groups are left untouched.
			if (lightmap_groups.Count == 0)
				return true;

			//
			// Convert raw geometry data to a more usable form
			//
			for (var j = 0; j < lightmap_groups[0].geometry_buckets.Count; j++)
			{
				// render_data is rebuilt from geometry_block_info on every call, and that is where
				// CacheRawData places each bucket's raw bytes.
				lightmap_groups[0].geometry_buckets[j].render_data = GeometryParser.ParseLightmapGeometryBucket(
					lightmap_groups[0].geometry_buckets[j].geometry_block_info);

				for (var i = 0; i < lightmap_groups[0].geometry_buckets[j].render_data.vertex_buffers.Count; i++)
				{
					// A vertex buffer with null VertexData gets no Direct3D buffer, and its Buffer
					// is left as it was.
					if (lightmap_groups[0].geometry_buckets[j].render_data.vertex_buffers[i].vertex_buffer.VertexData != null)
						lightmap_groups[0].geometry_buckets[j].render_data.vertex_buffers[i].vertex_buffer.Buffer =
							SharpDX.Direct3D11.Buffer.Create(manager.Device, BindFlags.VertexBuffer, lightmap_groups[0].geometry_buckets[j].render_data.vertex_buffers[i].vertex_buffer.VertexData);
				}
			}

			var bitmap = TagCacheOwner.GetTagInstance<bitmap_block>(lightmap_groups[0].bitmap_group.Datum);
			// A missing bitmap tag is not a failure: the vertex buffers created above remain and
			// the method returns true.
			if (bitmap == null)
			{
				return true;
			}
			else
			{
				//
				// Set palettes and initialize graphics
				//
				if (bitmap.bitmaps.Count > 0 && bitmap.bitmaps[0].format == bitmap_data_block.e_format.p8)
				{
					// Only the first bitmap's format decides whether palettes are applied at all.
					// bitmapUsed lets the first cluster or instance that names a bitmap pick its
					// palette, and clusters are visited first, so a cluster's palette wins over an
					// instance sharing the bitmap. Entries with bitmap_index -1 or palette_index
					// 255 are skipped.
					var bitmapUsed = new bool[bitmap.bitmaps.Count];

					for (var i = 0; i < lightmap_groups[0].cluster_render_info.Count; i++)
					{
						if (lightmap_groups[0].cluster_render_info[i].bitmap_index != -1 && lightmap_groups[0].cluster_render_info[i].palette_index != 255)
						{
							if (!bitmapUsed[lightmap_groups[0].cluster_render_info[i].bitmap_index])
							{
								// E.g. clusters 0 and 3 both naming bitmap 2 with palettes 1 and 4
								// leave bitmap 2 using section_palette[1].
								bitmap.bitmaps[lightmap_groups[0].cluster_render_info[i].bitmap_index].SetColorPalette(
									lightmap_groups[0].section_palette[lightmap_groups[0].cluster_render_info[i].palette_index].pallet_colors);

								bitmapUsed[lightmap_groups[0].cluster_render_info[i].bitmap_index] = true;
							}
						}
					}

					// Instances only set palettes on bitmaps that no cluster already claimed.
					for (var i = 0; i < lightmap_groups[0].instance_render_info.Count; i++)
					{
						if (lightmap_groups[0].instance_render_info[i].bitmap_index != -1 && lightmap_groups[0].instance_render_info[i].palette_index != 255)
						{
							if (!bitmapUsed[lightmap_groups[0].instance_render_info[i].bitmap_index])
							{
								bitmap.bitmaps[lightmap_groups[0].instance_render_info[i].bitmap_index].SetColorPalette(
									lightmap_groups[0].section_palette[lightmap_groups[0].instance_render_info[i].palette_index].pallet_colors);

								bitmapUsed[lightmap_groups[0].instance_render_info[i].bitmap_index] = true;
							}
						}
					}
				}

				// Called after every palette is assigned; if it fails this method returns false,
				// while the vertex buffers already made remain.
				if (!bitmap.InitializeGraphics(manager, null))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Any caller reaching this through IRenderable gets an exception, so render loops must not
		/// treat this tag as drawable.
		/// </summary>
		public bool DrawFrame(RenderManager manager, params object[] args)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Resources made in InitializeGraphics are not released through this call.
		/// </summary>
		public void CleanupGraphics(RenderManager manager, object context = null)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Callers cannot cull this tag by bounding box through this interface.
		/// </summary>
		public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// No properties panel is offered for this tag.
		/// </summary>
		public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
		{
			throw new NotSupportedException();
		}
	}
}
