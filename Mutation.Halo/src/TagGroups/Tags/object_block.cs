/*
 * Holds the shared part of an object tag: enums for the object's type, flags, shadow mode and
 * sweetener size, plus its scalar, reference and padding fields and its child blocks such as
 * functions, attachments and predicted resources. When the runtime class of an instance is one of
 * the names in a static lookup table, PostprocessForCompilation stamps object_type from that
 * table. BuildPredictedResources rebuilds the predicted_resources block from the tag that the
 * model reference points to, using the cache that owns this instance. It clears the block first,
 * so each call replaces the earlier results instead of adding to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.Cache;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagGroupDefinition(188, 312, 256, 0, "obje", "", "object")]
    [TagBlockDefinition(188, 312, 256, 0, 4, 1)]
    public class object_block : TagInstance
    {
        /// <summary>
        /// The values are written out explicitly from 0 to 12 and stored as a short.
        /// ObjectTypeDictionary maps a class name onto each of them, so a new value is only set
        /// automatically if it also gets an entry there.
        /// </summary>
        public enum e_object_type : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "biped")]
            biped = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle")]
            vehicle = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon")]
            weapon = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "equipment")]
            equipment = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "garbage")]
            garbage = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile")]
            projectile = 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "scenery")]
            scenery = 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "machine")]
            machine = 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "control")]
            control = 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "light fixture")]
            light_fixture = 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "sound scenery")]
            sound_scenery = 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "crate")]
            crate = 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "creature")]
            creature = 12,
        }
        /// <summary>
        /// Each flag is one bit from 0 to 13 inside a signed short, so any combination of them
        /// stays positive. A flag placed at bit 15 would make the stored value negative.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "does not cast shadow")]
            does_not_cast_shadow = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "search cardinal direction lightmaps on failure")]
            search_cardinal_direction_lightmaps_on_failure = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "unused!")]
            unused = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "not a pathfinding obstacle")]
            not_a_pathfinding_obstacle = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "extension of parent", "", "object passes all function values to parent and uses parent's markers")]
            extension_of_parent = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "does not cause collision damage")]
            does_not_cause_collision_damage = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "early mover")]
            early_mover = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "early mover localized physics")]
            early_mover_localized_physics = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "use static massive lightmap sample", "", "cast A LOT of rays once and store the results for lighting")]
            use_static_massive_lightmap_sample = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "object scales attachments")]
            object_scales_attachments = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "inherits player's appearance")]
            inherits_player_s_appearance = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "dead bipeds can't localize")]
            dead_bipeds_can_t_localize = 1 << 11,
            [EditorMarkUp(EditorMarkUpFlags.None, "attach to clusters by dynamic sphere", "", "use this for the mac gun on spacestation")]
            attach_to_clusters_by_dynamic_sphere = 1 << 12,
            [EditorMarkUp(EditorMarkUpFlags.None, "effects created by this object do not spawn objects in multiplayer")]
            effects_created_by_this_object_do_not_spawn_objects_in_multiplayer = 1 << 13,
        }
        /// <summary>
        /// SetObjectType overwrites this whenever the instance's class name is in
        /// ObjectTypeDictionary. For any other class it keeps whatever value was loaded or
        /// assigned.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "object type")]
        public e_object_type object_type;
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;
        [EditorMarkUp(EditorMarkUpFlags.None, "bounding radius", "world units")]
        public float bounding_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "bounding offset")]
        public RealPoint3d bounding_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "acceleration scale", "[0,+inf]", "marine 1.0, grunt 1.4, elite 0.9, hunter 0.5, etc.")]
        public float acceleration_scale;
        public enum e_lightmap_shadow_mode : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "default")]
            @default = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "never")]
            never = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "always")]
            always = 2,
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "lightmap shadow mode")]
        public e_lightmap_shadow_mode lightmap_shadow_mode;
        /// <summary>
        /// Unlike the short-based enums around it, this one is backed by a byte, so its values must
        /// stay within 0 to 255.
        /// </summary>
        public enum e_sweetener_size : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "small")]
            small = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "medium")]
            medium = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "large")]
            large = 2,
        }
        [EditorMarkUp(EditorMarkUpFlags.None, "sweetener size")]
        public e_sweetener_size sweetener_size;
        [EditorMarkUp(EditorMarkUpFlags.None, "dynamic light sphere radius", "", "sphere to use for dynamic lights and shadows. only used if not 0")]
        public float dynamic_light_sphere_radius;
        [EditorMarkUp(EditorMarkUpFlags.None, "dynamic light sphere offset", "", "only used if radius not 0")]
        public RealPoint3d dynamic_light_sphere_offset;
        [EditorMarkUp(EditorMarkUpFlags.None, "Apply collision damage scale", "", "0 means 1.  1 is standard scale.  Some things may want to apply more damage")]
        public float apply_collision_damage_scale;
        [EditorMarkUp(EditorMarkUpFlags.None, "min game acc (default)", "", "0-oo")]
        public float min_game_acc__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "max game acc (default)", "", "0-oo")]
        public float max_game_acc__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "min game scale (default)", "", "0-1")]
        public float min_game_scale__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "max game scale (default)", "", "0-1")]
        public float max_game_scale__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "min abs acc (default)", "", "0-oo")]
        public float min_abs_acc__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "max abs acc (default)", "", "0-oo")]
        public float max_abs_acc__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "min abs scale (default)", "", "0-1")]
        public float min_abs_scale__default;
        [EditorMarkUp(EditorMarkUpFlags.None, "max abs scale (default)", "", "0-1")]
        public float max_abs_scale__default;
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "hud text message index")]
        public short hud_text_message_index;
        /// <summary>
        /// Each padding array is created at the length its Padding attribute states. When an
        /// attribute's byte count changes, the matching array length has to change with it.
        /// </summary>
        [Padding(PaddingType.Useless, 12)]
        public byte[] _padding0 = new byte[12];
        [Padding(PaddingType.Padding, 1)]
        public byte[] _padding1 = new byte[1];
        [Padding(PaddingType.Padding, 4)]
        public byte[] _padding2 = new byte[4];
        [Padding(PaddingType.Useless, 32)]
        public byte[] _padding3 = new byte[32];
        [EditorMarkUp(EditorMarkUpFlags.None, "default model variant")]
        public string_id default_model_variant = (string_id)0;
        /// <summary>
        /// BuildPredictedResources reads model.Datum to load the referenced model tag. If that
        /// lookup yields null, it returns with predicted_resources left empty.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "model")]
        [TagReference("hlmt")]
        public TagReference model = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "crate object")]
        [TagReference("bloc")]
        public TagReference crate_object = new TagReference();
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding4 = new byte[16];
        [EditorMarkUp(EditorMarkUpFlags.None, "modifier shader")]
        [TagReference("shad")]
        public TagReference modifier_shader = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "creation effect")]
        [TagReference("effe")]
        public TagReference creation_effect = new TagReference();
        [EditorMarkUp(EditorMarkUpFlags.None, "material effects")]
        [TagReference("foot")]
        public TagReference material_effects = new TagReference();
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding5 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.None, "ai properties")]
        public tag_block<object_ai_properties_block> ai_properties = new tag_block<object_ai_properties_block>();
        [Padding(PaddingType.Useless, 24)]
        public byte[] _padding6 = new byte[24];
        [EditorMarkUp(EditorMarkUpFlags.None, "functions")]
        public tag_block<object_function_block> functions = new tag_block<object_function_block>();
        [Padding(PaddingType.Useless, 16)]
        public byte[] _padding7 = new byte[16];
        /// <summary>
        /// These three Explanation values carry only a title and a text and have no EditorMarkUp
        /// attribute. The second and third say that a zero in the game and absolute collision
        /// parameters above defers to the globals default.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("Applying collision damage", "for things that want to cause more or less collision damage");
        public Explanation _explanationField1 = new Explanation("Game collision damage parameters", "0 - means take default value from globals.globals");
        public Explanation _explanationField2 = new Explanation("Absolute collision damage parameters", "0 - means take default value from globals.globals");
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding8 = new byte[2];
        [EditorMarkUp(EditorMarkUpFlags.None, "attachments")]
        public tag_block<object_attachment_block> attachments = new tag_block<object_attachment_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "widgets")]
        public tag_block<object_widget_block> widgets = new tag_block<object_widget_block>();
        [EditorMarkUp(EditorMarkUpFlags.Advanced, "old functions")]
        public tag_block<old_object_function_block> old_functions = new tag_block<old_object_function_block>();
        [EditorMarkUp(EditorMarkUpFlags.None, "change colors")]
        public tag_block<object_change_colors> change_colors = new tag_block<object_change_colors>();
        /// <summary>
        /// BuildPredictedResources empties and refills this block on every call, so entries present
        /// before a call are not kept.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly | EditorMarkUpFlags.Advanced, "predicted resources")]
        public tag_block<predicted_resource_block> predicted_resources = new tag_block<predicted_resource_block>();

        /// <summary>
        /// All this does is stamp object_type, so repeated calls give the same result. For a class
        /// outside the lookup table it changes nothing.
        /// </summary>
        public void PostprocessForCompilation()
        {
            SetObjectType();
        }

        /// <summary>
        /// Keys come from typeof(...).Name, which is the short class name without its namespace, so
        /// they follow a class rename automatically. Each of the 13 e_object_type values appears
        /// exactly once. Because the table is static, one instance of it is shared by every
        /// object_block, and the code here only reads from it.
        /// </summary>
        private static Dictionary<string, e_object_type> ObjectTypeDictionary = new Dictionary<string, e_object_type>
		{
			{ typeof(biped_block).Name, e_object_type.biped },
			{ typeof(device_control_block).Name, e_object_type.control },
			{ typeof(crate_block).Name, e_object_type.crate },
            { typeof(creature_block).Name, e_object_type.creature },
            { typeof(equipment_block).Name, e_object_type.equipment },
            { typeof(garbage_block).Name, e_object_type.garbage },
            { typeof(device_light_fixture_block).Name, e_object_type.light_fixture },
            { typeof(device_machine_block).Name, e_object_type.machine },
            { typeof(projectile_block).Name, e_object_type.projectile },
            { typeof(scenery_block).Name, e_object_type.scenery },
            { typeof(sound_scenery_block).Name, e_object_type.sound_scenery },
            { typeof(vehicle_block).Name, e_object_type.vehicle },
            { typeof(weapon_block).Name, e_object_type.weapon }
        };

        /// <summary>
        /// Matches the exact runtime class name. A class derived from one of the listed classes
        /// under another name is therefore not matched, and its object_type is left as it was. For
        /// example, a device_machine_block instance gets machine, which is stored as 7.
        /// </summary>
        public void SetObjectType()
        {
            // ContainsKey guards the indexer on the next line, which would throw
            // KeyNotFoundException for a name that is not listed.
            if (ObjectTypeDictionary.ContainsKey(GetType().Name))
                object_type = ObjectTypeDictionary[GetType().Name];
        }

        /// <summary>
        /// Empties predicted_resources, loads the model tag through TagCacheOwner, then passes the
        /// cache, the model, this block and both flags unchanged to
        /// predicted_resource_block.AddPredictedResourcesForModelBlock to fill it. If the model
        /// cannot be loaded, the method returns early and the block stays empty rather than keeping
        /// its old entries. TagCacheOwner must be a TagDependencyCache for the final cast to
        /// succeed, or that cast throws InvalidCastException; it is only reached once a model has
        /// been found.
        /// </summary>
        public void BuildPredictedResources(bool addFirstPersonGeometryResources, bool addBitmapResources)
        {
            // clear resource list
            predicted_resources.Clear();

            // get model block
            var model = TagCacheOwner.GetTagInstance<model_block>(this.model.Datum, SerializationFlags.None);

            // couldn't get it
            if (model == null)
                return;

            // add to predicted resources
            predicted_resource_block.AddPredictedResourcesForModelBlock((TagDependencyCache)TagCacheOwner, model, predicted_resources, addFirstPersonGeometryResources, addBitmapResources);
        }
    }
}
