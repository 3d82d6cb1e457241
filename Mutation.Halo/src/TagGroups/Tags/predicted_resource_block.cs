/*
 * Builds a deduplicated list of (type, tag, resource index) entries for resources a tag will need.
 * It follows references from models to render models, shaders and bitmaps, and from effects to
 * particles, shaders, bitmaps and sounds. Referenced tags are read through the cache that owns the
 * referencing tag and then re-referenced by path through tagCacheOwner, whose returned datum is
 * what gets stored. The one exception is a sound passed directly as the effect reference, which is
 * stored as given. Tags that fail to load are skipped without an entry, and every add goes through
 * AddPredictedResource, so repeated references collapse into one entry.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 8, 0, 4, 2048)]
	public class predicted_resource_block
	{
		public enum e_type : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "bitmap", "", "", "")]
			bitmap = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "sound", "", "", "")]
			sound = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "render model geometry", "", "", "")]
			render_model_geometry = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "cluster geometry", "", "", "")]
			cluster_geometry = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "cluster instanced geometry", "", "", "")]
			cluster_instanced_geometry = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmap geometry object buckets", "", "", "")]
			lightmap_geometry_object_buckets = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmap geometry instance buckets", "", "", "")]
			lightmap_geometry_instance_buckets = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmap cluster bitmaps", "", "", "")]
			lightmap_cluster_bitmaps = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "lightmap instance bitmaps", "", "", "")]
			lightmap_instance_bitmaps = 8
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "type", "", "", "")]
		public predicted_resource_block.e_type type;

		/// <summary>
		/// Set to -1 for render model geometry and sound entries, and to the bitmap's position
		/// within its tag for bitmap entries.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "resource index", "", "", "")]
		public short resource_index;

		[EditorMarkUp(EditorMarkUpFlags.None, "tag index", "", "", "")]
		[HEKSpecialCase(HEKSpecialCase.PostprocessedDatumIndex)]
		public FieldTypes.datum_index tag_index = (FieldTypes.datum_index)0xFFFFFFFF;

		/// <summary>
		/// Adds an entry only when no existing entry has the same type, tag and resource index. The
		/// scan is linear, so filling a block costs time quadratic in its size.
		/// </summary>
		public static void AddPredictedResource(FieldTypes.tag_block<predicted_resource_block> tagBlock, predicted_resource_block.e_type type, FieldTypes.datum_index datum, short index = -1)
		{
			if (tagBlock.Count((predicted_resource_block p) => p.type == type && p.tag_index == datum && p.resource_index == index) == 0)
			{
				tagBlock.Add(new predicted_resource_block
				{
					type = type,
					tag_index = datum,
					resource_index = index
				});
			}
		}

		/// <summary>
		/// Resolves the model's render model through the model's own cache and stops silently when
		/// it does not load.
		/// </summary>
		public static void AddPredictedResourcesForModelBlock(TagDependencyCache tagCacheOwner, model_block model, FieldTypes.tag_block<predicted_resource_block> predictedResourcesBlock, bool addFirstPersonGeometryResources, bool addBitmapResources)
		{
			render_model_block renderModel = model.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum, Serialization.SerializationFlags.None);
			if (renderModel == null)
			{
				return;
			}
			AddPredictedResourcesForRenderModelBlock(tagCacheOwner, renderModel, predictedResourcesBlock, addFirstPersonGeometryResources, addBitmapResources);
		}

		/// <summary>
		/// Geometry adds one entry for the render model itself with index -1. Bitmaps come from the
		/// shader of every material, skipping shaders that fail to load.
		/// </summary>
		public static void AddPredictedResourcesForRenderModelBlock(TagDependencyCache tagCacheOwner, render_model_block renderModel, FieldTypes.tag_block<predicted_resource_block> predictedResourcesBlock, bool addFirstPersonGeometryResources, bool addBitmapResources)
		{
			if (addFirstPersonGeometryResources)
			{
				AddPredictedResource(predictedResourcesBlock, e_type.render_model_geometry, tagCacheOwner.ReferenceTag(renderModel.GetFullTagPath()), -1);
			}
			if (addBitmapResources)
			{
				for (int i = 0; i < renderModel.materials.Count; i++)
				{
					shader_block shader = renderModel.TagCacheOwner.GetTagInstance<shader_block>(renderModel.materials[i].shader.Datum, Serialization.SerializationFlags.None);
					if (shader == null)
					{
						continue;
					}
					AddPredictedResourcesForShaderBlock(tagCacheOwner, shader, predictedResourcesBlock);
				}
			}
		}

		/// <summary>
		/// Only the first postprocess definition is read, and a shader without one adds nothing.
		/// Each referenced bitmap tag adds one entry per bitmap it contains; for example, a tag
		/// with three bitmaps adds indices 0, 1 and 2.
		/// </summary>
		public static void AddPredictedResourcesForShaderBlock(TagDependencyCache tagCacheOwner, shader_block shader, FieldTypes.tag_block<predicted_resource_block> predictedResourcesBlock)
		{
			if (shader.postprocess_definition.Count == 0)
			{
				return;
			}
			for (int i = 0; i < shader.postprocess_definition[0].bitmaps.Count; i++)
			{
				bitmap_block bitmapsBlock = shader.TagCacheOwner.GetTagInstance<bitmap_block>(shader.postprocess_definition[0].bitmaps[i].bitmap_group, Serialization.SerializationFlags.None);
				if (bitmapsBlock == null)
				{
					continue;
				}
				for (int j = 0; j < bitmapsBlock.bitmaps.Count; j++)
				{
					AddPredictedResource(predictedResourcesBlock, e_type.bitmap, tagCacheOwner.ReferenceTag(bitmapsBlock.GetFullTagPath()), (short)j);
				}
			}
		}

		/// <summary>
		/// Accepts a sound or an effect reference looked up in tagCacheOwner. A sound adds one
		/// entry using the given datum as is, and any other group is logged as a warning and
		/// ignored.
		/// </summary>
		public static void AddPredictedResourcesForEffectReference(TagDependencyCache tagCacheOwner, FieldTypes.datum_index effectDatum, FieldTypes.tag_block<predicted_resource_block> predictedResourcesBlock)
		{
			TagInstance t = tagCacheOwner.GetTagInstance(effectDatum, null, Serialization.SerializationFlags.None);
			if (t == null)
			{
				return;
			}
			if (t.TagGroupTag == "snd!")
			{
				AddPredictedResource(predictedResourcesBlock, e_type.sound, effectDatum, -1);
				return;
			}
			if (!(t.TagGroupTag == "effe"))
			{
				Debugging.DebugLog.WriteLine(Debugging.DebugLogLevel.Warning, "cannot add predicted resources for referenced effect tag: " + t.GetFullTagPath(), Array.Empty<object>());
				return;
			}
			effect_block effect = (effect_block)(object)t;
			// For each event, particle system entries contribute bitmaps and sound parts
			// contribute sounds.
			for (int i = 0; i < effect.events.Count; i++)
			{
				for (int j = 0; j < effect.events[i].particle_systems.Count; j++)
				{
					TagInstance particleTag = effect.TagCacheOwner.GetTagInstance(effect.events[i].particle_systems[j].particle.Datum, null, Serialization.SerializationFlags.None);
					if (particleTag == null)
					{
						continue;
					}
					// A particle model goes through its shader, the same way a render model
					// material does.
					if (particleTag.TagGroupTag == "PRTM")
					{
						particle_model_block particleModel = (particle_model_block)(object)particleTag;
						shader_block shader = particleModel.TagCacheOwner.GetTagInstance<shader_block>(particleModel.shader.Datum, Serialization.SerializationFlags.None);
						if (shader == null)
						{
							continue;
						}
						AddPredictedResourcesForShaderBlock(tagCacheOwner, shader, predictedResourcesBlock);
					}
					else if (particleTag.TagGroupTag == "prt3")
					{
						// A particle adds one bitmap entry, with index 0, for each shader
						// parameter whose bitmap reference is set.
						particle_block particle = (particle_block)(object)particleTag;
						for (int k = 0; k < particle.shader_parameters.Count; k++)
						{
							if (particle.shader_parameters[k].bitmap.Datum != (FieldTypes.datum_index)uint.MaxValue)
							{
								string bitmapPath = particle.TagCacheOwner[particle.shader_parameters[k].bitmap.Datum].GetFullTagPath();
								AddPredictedResource(predictedResourcesBlock, e_type.bitmap, tagCacheOwner.ReferenceTag(bitmapPath), 0);
							}
						}
					}
				}
				for (int k = 0; k < effect.events[i].parts.Count; k++)
				{
					// Only parts whose type reference is in the sound group and has a set datum
					// count.
					if (effect.events[i].parts[k].type.GroupTag == "snd!" && effect.events[i].parts[k].type.Datum != (FieldTypes.datum_index)uint.MaxValue)
					{
						string soundPath = t.TagCacheOwner[effect.events[i].parts[k].type.Datum].GetFullTagPath();
						AddPredictedResource(predictedResourcesBlock, e_type.sound, tagCacheOwner.ReferenceTag(soundPath), -1);
					}
				}
			}
		}
	}
}
