/*
 * Describes a model tag as a set of serialized fields, and renders it by passing work to the
 * render model tag it references. The Padding, TagReference and EditorMarkUp attributes on the
 * fields, and the tag_block collections, describe the tag's stored layout and how an editor shows
 * it. Each rendering method looks up the render model through TagCacheOwner by the datum in
 * render_model, and does nothing when that lookup yields null. DoLogicUpdates picks a detail level
 * from the camera distance using the reduce_to_l1 to reduce_to_l5 fields, then draws either the
 * regions of a named variant or every runtime region. MergeWithTag fills in a missing default
 * dialogue reference from another model.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX;
using System;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// A model tag definition that implements IRenderable. Its graphics come entirely from the
  /// referenced render model, whose instance is looked up again on every call rather than cached in
  /// a field.
  /// </summary>
  [TagGroupDefinition(252, 500, 348, 1, "hlmt", "", "model")]
  [TagBlockDefinition(252, 500, 348, 1, 4, 1)]
  public class model_block : TagInstance, IRenderable
  {
    /// <summary>
    /// Explanation fields carry a heading and descriptive text that sit between data fields. The
    /// text is held as a value and does not change how the numeric fields are used.
    /// </summary>
    public Explanation _explanationField0 = new Explanation(
      "MODEL", "");
    /// <summary>
    /// The TagReference attribute names the tag group this reference accepts. Only render_model is
    /// read by the rendering code in this class.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "render model", "", "", "")]
    [TagReference("mode")]
    public TagReference render_model = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "collision model", "", "", "")]
    [TagReference("coll")]
    public TagReference collision_model = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "animation", "", "", "")]
    [TagReference("jmad")]
    public TagReference animation = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "physics", "", "", "")]
    [TagReference("phys")]
    public TagReference physics = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "physics_model", "", "", "")]
    [TagReference("phmo")]
    public TagReference physics_model = new TagReference();
    /// <summary>
    /// The descending order of distances described here matters: GetRenderLodFromDistance scans
    /// from L5 back to L1 and returns at the first threshold the distance falls under, so unordered
    /// values give a different detail level.
    /// </summary>
    public Explanation _explanationField1 = new Explanation(
      "level of detail", "If a model is further away than the LOD reduction distance, it will be reduced to that LOD.\nSo the L1 reduction distance should be really long and the L5 reduction distance should be really short.\nThis means distances should be in descending order, e.g. 5 4 3 2 1.\n\nNote that if we run out of memory or too many models are on screen at once, the engine may reduce\nmodels to a lower LOD BEFORE they reach the reduction distance for that LOD.\n\nIf a model has a begin fade distance and disappear distance, it will begin fading out at that distance,\nreaching zero alpha and disappearing at the disappear distance. These distances should be greater than all\nof the LOD reduction distances.\n");
    /// <summary>
    /// Padding arrays are allocated at the byte length given in their Padding attribute so the two
    /// always agree; changing one without the other breaks that match.
    /// </summary>
    [Padding(PaddingType.Padding, 4)]
    public byte[] _padding0 = new byte[4];
    /// <summary>
    /// When greater than zero, DoLogicUpdates skips drawing beyond this distance unless animations
    /// are playing; zero or a negative value turns the cutoff off.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "disappear distance", "world units", "", "")]
    public float disappear_distance;
    [EditorMarkUp(EditorMarkUpFlags.None, "begin fade distance", "world units", "", "")]
    public float begin_fade_distance;
    /// <summary>
    /// Thresholds in world units, compared against the distance from the model's translation to the
    /// camera position.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "reduce to L1", "world units (super low)", "", "")]
    public float reduce_to_l1;
    [EditorMarkUp(EditorMarkUpFlags.None, "reduce to L2", "world units (low)", "", "")]
    public float reduce_to_l2;
    [EditorMarkUp(EditorMarkUpFlags.None, "reduce to L3", "world units (medium)", "", "")]
    public float reduce_to_l3;
    [EditorMarkUp(EditorMarkUpFlags.None, "reduce to L4", "world units (high)", "", "")]
    public float reduce_to_l4;
    [EditorMarkUp(EditorMarkUpFlags.None, "reduce to L5", "world units (super high)", "", "")]
    public float reduce_to_l5;
    [EditorMarkUp(EditorMarkUpFlags.None, "shadow fade distance", "", "", "")]
    public e_shadow_fade_distance shadow_fade_distance;
    /// <summary>
    /// This padding uses PaddingType.Skip, unlike the PaddingType.Padding entries around it.
    /// </summary>
    [Padding(PaddingType.Skip, 4)]
    public byte[] _padding1 = new byte[4];
    /// <summary>
    /// Named variants that DoLogicUpdates searches by string id when a variant name is given.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "variants", "", "", "")]
    public tag_block<model_variant_block> variants = new tag_block<model_variant_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "materials", "", "", "")]
    public tag_block<model_material_block> materials = new tag_block<model_material_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "new damage info", "", "", "")]
    public tag_block<global_damage_info_block> new_damage_info = new tag_block<global_damage_info_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "targets", "", "", "")]
    public tag_block<model_target_block> targets = new tag_block<model_target_block>();
    [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
    public b_flags flags;
    [Padding(PaddingType.Padding, 2)]
    public byte[] _padding2 = new byte[2];
    /// <summary>
    /// Thirty-two single-byte node flag fields follow, each read-only and advanced in the editor;
    /// the thirty-two section flag fields after them use the same pattern.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags1;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags2;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags3;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags4;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags5;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags6;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags7;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags8;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags9;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags10;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags11;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags12;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags13;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags14;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags15;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags16;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags17;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags18;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags19;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags20;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags21;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags22;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags23;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags24;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags25;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags26;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags27;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags28;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags29;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags30;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags31;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only node flags", "", "", "")]
    public byte render_only_node_flags32;
    /// <summary>
    /// The thirty-two section flag bytes mirror the node flag bytes above, one field per byte.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags1;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags2;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags3;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags4;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags5;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags6;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags7;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags8;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags9;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags10;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags11;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags12;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags13;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags14;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags15;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags16;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags17;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags18;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags19;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags20;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags21;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags22;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags23;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags24;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags25;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags26;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags27;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags28;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags29;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags30;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags31;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "render-only section flags", "", "", "")]
    public byte render_only_section_flags32;
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "runtime flags", "", "", "")]
    public b_runtime_flags runtime_flags;
    /// <summary>
    /// When no variant name is passed, DoLogicUpdates draws one region for each entry here, using
    /// the entry's position as the region index.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime regions", "", "", "")]
    public tag_block<model_region_block> runtime_regions = new tag_block<model_region_block>();
    [EditorMarkUp(EditorMarkUpFlags.Advanced, "runtime nodes", "", "", "")]
    public tag_block<model_node_block> runtime_nodes = new tag_block<model_node_block>();
    [Padding(PaddingType.Padding, 4)]
    public byte[] _padding3 = new byte[4];
    [EditorMarkUp(EditorMarkUpFlags.None, "model object data", "", "", "")]
    public tag_block<model_object_data_block> model_object_data = new tag_block<model_object_data_block>();
    public Explanation _explanationField2 = new Explanation(
      "more stuff", "");
    [EditorMarkUp(EditorMarkUpFlags.None, "default dialogue", "", "The default dialogue tag for this model (overriden by variants)", "")]
    [TagReference("udlg")]
    public TagReference default_dialogue = new TagReference();
    /// <summary>
    /// Marked read-only and advanced; no method in this class reads it.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "UNUSED", "", "", "")]
    [TagReference("shad")]
    public TagReference unused = new TagReference();
    /// <summary>
    /// Starts as string id 0 through an explicit cast, as hologram_control_function does.
    /// </summary>
    [EditorMarkUp(EditorMarkUpFlags.None, "default dialogue effect", "", "The default dialogue tag for this model (overriden by variants)", "")]
    public string_id default_dialogue_effect = (string_id)0;
    [EditorMarkUp(EditorMarkUpFlags.None, "scenario load parameters", "", "", "")]
    public tag_block<global_scenario_load_parameters_block> scenario_load_parameters = new tag_block<global_scenario_load_parameters_block>();
    public Explanation _explanationField3 = new Explanation(
      "HOLOGRAM", "hologram shader is applied whenever the control function from it's object is non-zero");
    [EditorMarkUp(EditorMarkUpFlags.None, "hologram shader", "", "", "")]
    [TagReference("shad")]
    public TagReference hologram_shader = new TagReference();
    [EditorMarkUp(EditorMarkUpFlags.None, "hologram control function", "", "", "")]
    public string_id hologram_control_function = (string_id)0;

    /// <summary>
    /// Copies the default dialogue reference from otherModel when this model has none and the other
    /// one does. A datum equal to uint.MaxValue is taken as unset on both sides, so an existing
    /// reference is never replaced. The path is resolved through otherModel's own TagCacheOwner,
    /// because its datum only has meaning in that cache, and the reference is assigned through this
    /// instance's owning TagFile. The result is the local flag, which keeps its initial false
    /// value.
    /// </summary>
    public bool MergeWithTag(TagFile existingTag, model_block otherModel)
    {
      bool loadFaield = false;

      // The direct cast throws InvalidCastException if the owner is not a TagFile.
      TagFile owningTag = (TagFile)TagCacheOwner.Owner;

      if (default_dialogue.Datum == (datum_index)uint.MaxValue && otherModel.default_dialogue.Datum != (datum_index)uint.MaxValue)
        owningTag.AssignTagReference(default_dialogue, otherModel.TagCacheOwner[otherModel.default_dialogue.Datum].GetFullTagPath());

      return loadFaield;
    }

    /// <summary>
    /// Gives the outcome of the render model's own initialization. A missing render model counts as
    /// success, so a model without one initializes without error.
    /// </summary>
    public bool InitializeGraphics(RenderManager manager, params object[] args)
    {
      render_model_block renderModel = TagCacheOwner.GetTagInstance<render_model_block>(render_model.Datum);

      if (renderModel == null)
        return true;

      if (!renderModel.InitializeGraphics(manager, args))
        return false;

      return true;
    }

    /// <summary>
    /// Passes the frame to the render model and returns its result; returns true without drawing
    /// when the lookup gives null.
    /// </summary>
    public bool DrawFrame(RenderManager manager, params object[] args)
    {
      render_model_block renderModel = TagCacheOwner.GetTagInstance<render_model_block>(render_model.Datum);

      if (renderModel == null)
        return true;

      return renderModel.DrawFrame(manager, args);
    }

    /// <summary>
    /// Draws this model's regions for one frame and returns true on every path. The order of the
    /// checks matters: non-opaque layers end the call first, then a missing render model, then
    /// culling, then the disappear distance, so later work runs only for visible opaque draws.
    /// Animation data together with the scenario's PlayMachineAnimations setting turns off both the
    /// culling test and the disappear cutoff, so an animating model keeps drawing off screen or far
    /// away.
    /// </summary>
    public bool DoLogicUpdates(PrometheusRenderer renderer, PrometheusRenderLayer shaderLayer, Matrix modelTransform, string variant, datum_index instanceDataDatum, AnimationPlaybackData animationData = null)
    {
      // Only the opaque layer draws here; any other layer returns true at once, so one model is
      // not drawn again for each layer.
      if (shaderLayer != PrometheusRenderLayer.Opaque)
        return true;


      render_model_block renderModel = TagCacheOwner.GetTagInstance<render_model_block>(render_model.Datum);
      if (renderModel == null)
        return true;

      // Both conditions are needed: a null animationData or a scenario with machine animations off
      // keeps culling and the disappear cutoff active.
      bool isPlayingAnimations = animationData != null && renderer.ActiveScenario.PlayMachineAnimations;

      // UpdateCullingState runs only when not animating; a true result from it ends the call
      // before any LOD or drawing work.
      if (!isPlayingAnimations)
        if (renderModel.UpdateCullingState(renderer, modelTransform, instanceDataDatum))
          return true;

      //Update LOD 
      float cameraDistance = Vector3.Distance(modelTransform.TranslationVector, renderer.Camera.Position);
      // The LOD is computed before the disappear check, so it is computed even for models that are
      // then skipped.
      RenderModelPermutationLod lod = GetRenderLodFromDistance(cameraDistance);


      // Example: disappear_distance 500 and a camera 620 units away returns without drawing; at
      // 480 units, or with disappear_distance 0, drawing goes on.
      if (!isPlayingAnimations && disappear_distance > 0 && cameraDistance > disappear_distance)
        return true;


      // A non-empty name selects the variant path. An empty string draws all runtime regions
      // instead; a name that matches no variant draws nothing.
      if (variant != "")
      {
        // Every variant whose name matches is drawn, so two variants sharing a name draw both sets
        // of regions.
        for (int v = 0; v < variants.Count; v++)
        {
          // The variant's name is a string id, turned into text through StringIdCache before the
          // comparison with the requested name.
          if (StringIdCache[variants[v].name] == variant)
          {
            for(int region = 0; region < variants[v].regions.Count; region++)
            {
              // The region index passed is the first byte of the variant region's _padding0 array,
              // so the array must hold at least one byte. The lod found above and the model
              // transform are passed unchanged to every region.
              renderModel.DrawRenderModelRegion(renderer, shaderLayer, variants[v].regions[region]._padding0[0], 0, lod, modelTransform, instanceDataDatum, animationData);
            }
          }
        }
      }
      else
      {
        // Draws regions 0 up to runtime_regions.Count - 1 by position, with the same lod and
        // transform for each.
        for (int r = 0; r < runtime_regions.Count; r++)
        {
          renderModel.DrawRenderModelRegion(renderer, shaderLayer, r, 0, lod, modelTransform, instanceDataDatum, animationData);
        }
      }

      return true;
    }

    /// <summary>
    /// Releases nothing, because this class owns no graphics resources; those held by the render
    /// model are not cleaned up here.
    /// </summary>
    public void CleanupGraphics(RenderManager manager, object context = null)
    {
    }

    /// <summary>
    /// Reports every model as passing the clipping test whatever the view box; visibility is
    /// decided later by UpdateCullingState in DoLogicUpdates.
    /// </summary>
    public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
    {
      return true;
    }

    public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
    {
    }

    /// <summary>
    /// Maps a camera distance to a detail level. The thresholds are scanned from reduce_to_l5 down
    /// to reduce_to_l1, and the first one the distance is strictly below gives index i, returned as
    /// enum value i + 1. Example with thresholds 100, 80, 60, 40, 20: distance 10 is below 20 at i
    /// = 4 and gives value 5; distance 30 fails at i = 4, is below 40 at i = 3 and gives value 4;
    /// distance 150 is below none and gives SuperLow.
    /// </summary>
    public RenderModelPermutationLod GetRenderLodFromDistance(float distance)
    {
      float[] lodReductions = new float[]
      {
        reduce_to_l1, reduce_to_l2, reduce_to_l3, reduce_to_l4, reduce_to_l5
      };

      // Scanning from the last threshold first means the smallest distance band wins when the
      // thresholds descend as the level of detail explanation asks.
      for (int i = lodReductions.Length - 1; i >= 0; i--)
      {
        // The cast applies to i before the addition, so the result is the enum value i + 1 and not
        // i.
        if (distance < lodReductions[i])
          return (RenderModelPermutationLod)i + 1;
      }

      // Reached when the distance is at or beyond every threshold, including when all five
      // thresholds are zero, since a distance is never below zero.
      return RenderModelPermutationLod.SuperLow;
    }



    /// <summary>
    /// Bit flags stored as a uint, so several may be set together; each member holds one bit.
    /// </summary>
    [Flags]
    public enum b_flags : uint
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "active camo always on", "", "", "")]
      active_camo_always_on = 1 << 0,
      [EditorMarkUp(EditorMarkUpFlags.None, "active camo always merge", "", "", "")]
      active_camo_always_merge = 1 << 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "active camo never merge", "", "", "")]
      active_camo_never_merge = 1 << 2,
    }

    /// <summary>
    /// Stored as a short; the editor lists values 0 through 5 in this order.
    /// </summary>
    public enum e_shadow_fade_distance : short
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "fade at super high detail level", "", "", "")]
      fade_at_super_high_detail_level = 0,
      [EditorMarkUp(EditorMarkUpFlags.None, "fade at high detail level", "", "", "")]
      fade_at_high_detail_level = 1,
      [EditorMarkUp(EditorMarkUpFlags.None, "fade at medium detail level", "", "", "")]
      fade_at_medium_detail_level = 2,
      [EditorMarkUp(EditorMarkUpFlags.None, "fade at low detail level", "", "", "")]
      fade_at_low_detail_level = 3,
      [EditorMarkUp(EditorMarkUpFlags.None, "fade at super low detail level", "", "", "")]
      fade_at_super_low_detail_level = 4,
      [EditorMarkUp(EditorMarkUpFlags.None, "fade never", "", "", "")]
      fade_never = 5,
    }


    /// <summary>
    /// A bit flag set stored as a uint, read-only in the editor through the runtime_flags field.
    /// </summary>
    [Flags]
    public enum b_runtime_flags : uint
    {
      [EditorMarkUp(EditorMarkUpFlags.None, "contains run-time nodes", "", "", "")]
      contains_run_time_nodes = 1 << 0,
    }
  }
}
