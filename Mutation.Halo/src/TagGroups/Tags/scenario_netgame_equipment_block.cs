/*
 * Describes one netgame equipment spawn as a fixed-layout tag block record, and hooks that spawn
 * into the editor renderer for display and picking. GetModelTag, InitializeGraphics and DrawFrame
 * each resolve item_vehicle_collection the same way. An item collection resolves through its first
 * permutation's item to a model, a vehicle collection through its first permutation's vehicle to a
 * model, and an object tag straight to its model. InitializeGraphics adds an instance-data entry
 * to the active scenario and keeps its datum in InstanceDataDatum, which DrawFrame later passes to
 * the model's logic update. Drawing happens only on the Invisibles render layer.
 */
using System;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Rendering;
using SharpDX;
using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering.DirectX;
using Mutation.Halo.TagGroups.Serialization;
using GameToolsDotNet.Rendering.DirectX.Misc;
using Mutation.Halo.Debugging;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// BLOCK SIZE: 144 bytes
	/// 
	/// ALIGNMENT: 4 bytes
	/// 
	/// MAXIMUM ELEMENT COUNT: 100
	/// </summary>
	[TagBlockDefinition(144, 144, 152, 0, 4, 100)]
	public class scenario_netgame_equipment_block : ScenarioSpawn, IRenderable
	{
		/// <summary>
		/// Bit flags that can be combined, so a spawn with both levitate and destroy existing on
		/// new spawn stores 3.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "levitate", "", "", "")]
			levitate = 1u,
			[EditorMarkUp(EditorMarkUpFlags.None, "destroy existing on new spawn", "", "", "")]
			destroy_existing_on_new_spawn = 2u,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
		public b_flags flags;

		/// <summary>
		/// One game-type enum is shared by the four type fields below, letting a single spawn take
		/// part in up to four game types.
		/// </summary>
		public enum e_type_0 : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "none", "", "", "")]
			none = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "ctf", "", "", "")]
			ctf = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "slayer", "", "", "")]
			slayer = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "oddball", "", "", "")]
			oddball = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "king of the hill", "", "", "")]
			king_of_the_hill = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "race", "", "", "")]
			race = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "headhunter", "", "", "")]
			headhunter = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "juggernaut", "", "", "")]
			juggernaut = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "territories", "", "", "")]
			territories = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "stub", "", "", "")]
			stub = 9,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignored3", "", "", "")]
			ignored3 = 10,
			[EditorMarkUp(EditorMarkUpFlags.None, "ignored4", "", "", "")]
			ignored4 = 11,
			[EditorMarkUp(EditorMarkUpFlags.None, "all games", "", "", "")]
			all_games = 12,
			[EditorMarkUp(EditorMarkUpFlags.None, "all except ctf", "", "", "")]
			all_except_ctf = 13,
			[EditorMarkUp(EditorMarkUpFlags.None, "all except race & ctf", "", "", "")]
			all_except_race___ctf = 14,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "type 0", "", "", "")]
		public e_type_0 type_0;

		[EditorMarkUp(EditorMarkUpFlags.None, "type 1", "", "", "")]
		public e_type_0 type_1;

		[EditorMarkUp(EditorMarkUpFlags.None, "type 2", "", "", "")]
		public e_type_0 type_2;

		[EditorMarkUp(EditorMarkUpFlags.None, "type 3", "", "", "")]
		public e_type_0 type_3;

		/// <summary>
		/// The label gives 0 the meaning of the default spawn time rather than an immediate spawn.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "spawn time (in seconds, 0 = default)", "", "", "")]
		public short spawn_time__in_seconds__0___default;

		[EditorMarkUp(EditorMarkUpFlags.None, "respawn on empty time", "seconds", "", "")]
		public short respawn_on_empty_time;

		public enum e_respawn_timer_starts : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "on pick up", "", "", "")]
			on_pick_up = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "on body depletion", "", "", "")]
			on_body_depletion = 1,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "respawn timer starts", "", "", "")]
		public e_respawn_timer_starts respawn_timer_starts;

		/// <summary>
		/// Stored as a single byte. IsVehicleSpawn treats seven of these values as vehicles;
		/// weapon, grenade and powerup are not.
		/// </summary>
		public enum e_classification : byte
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "weapon", "", "", "")]
			weapon = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "primary light land", "", "", "")]
			primary_light_land = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary light land", "", "", "")]
			secondary_light_land = 2,
			[EditorMarkUp(EditorMarkUpFlags.None, "primary heavy land", "", "", "")]
			primary_heavy_land = 3,
			[EditorMarkUp(EditorMarkUpFlags.None, "primary flying", "", "", "")]
			primary_flying = 4,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary heavy land", "", "", "")]
			secondary_heavy_land = 5,
			[EditorMarkUp(EditorMarkUpFlags.None, "primary turret", "", "", "")]
			primary_turret = 6,
			[EditorMarkUp(EditorMarkUpFlags.None, "secondary turret", "", "", "")]
			secondary_turret = 7,
			[EditorMarkUp(EditorMarkUpFlags.None, "grenade", "", "", "")]
			grenade = 8,
			[EditorMarkUp(EditorMarkUpFlags.None, "powerup", "", "", "")]
			powerup = 9,
		}

		/// <summary>
		/// The padding arrays hold unused bytes in the serialized record, and their sizes and
		/// declaration order place the fields after them. Resizing or moving one shifts every later
		/// field.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[Padding(PaddingType.Padding, 3)]
		public byte[] _padding1 = new byte[3];

		[EditorMarkUp(EditorMarkUpFlags.None, "classification", "", "", "")]
		public e_classification classification;

		[EditorMarkUp(EditorMarkUpFlags.None, "position", "", "", "")]
		public RealPoint3d position;

		[Padding(PaddingType.Padding, 40)]
		public byte[] _padding2 = new byte[40];

		[EditorMarkUp(EditorMarkUpFlags.None, "orientation", "", "", "")]
		[TagStruct("ntor")]
		public scenario_netgame_equipment_orientation_struct_block orientation = new scenario_netgame_equipment_orientation_struct_block();

		/// <summary>
		/// The group tag "****" does not limit the reference to one group. The render code accepts
		/// an item collection, a vehicle collection or any object tag, and logs an error for
		/// anything else.
		/// </summary>
		[EditorMarkUp(EditorMarkUpFlags.None, "item/vehicle collection", "", "", "")]
		[TagReference("****")]
		public TagReference item_vehicle_collection = new TagReference();

		[Padding(PaddingType.Padding, 48)]
		public byte[] _padding3 = new byte[48];

		#region IRenderable interface
		/// <summary>
		/// Converts between the stored RealPoint3d and the SharpDX vector used by the renderer, in
		/// both directions.
		/// </summary>
		public override Vector3 Position
		{
			get { return position.ToVector3(); }
			set { position = (RealPoint3d)value; }
		}

		/// <summary>
		/// Maps the nested orientation struct's Euler angles to and from a vector. DrawFrame and
		/// DoPickingTest read yaw, pitch and roll from the same stored angles.
		/// </summary>
		public override Vector3 Rotation
		{
			get { return orientation.orientation.ToVector3(); }
			set { orientation.orientation = (RealEulerAngle3d)value; }
		}

		/// <summary>
		/// Spawns have no stored scale, so reads always give 1 and any write throws
		/// NotSupportedException.
		/// </summary>
		public override float Scale
		{
			get { return 1.0f; }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Builds the box from the lower and upper position bounds of the render model's first
		/// compression entry. For example, x bounds of -0.5..0.5 become the box's x extent. The box
		/// is in model space and does not include the spawn position. When no model or render model
		/// resolves, it returns a default (empty) box.
		/// </summary>
		public override SharpDX.BoundingBox GetBoundingBox(scenario_block scenario)
		{
			model_block modeltag = GetModelTag(scenario);

			if (modeltag != null)
			{
				render_model_block rendermodel = modeltag.TagCacheOwner.GetTagInstance<render_model_block>(modeltag.render_model.Datum);
				if (rendermodel != null)
				{
					return new BoundingBox(new Vector3(
						rendermodel.compression_info[0].position_bounds_x.lower,
						rendermodel.compression_info[0].position_bounds_y.lower,
						rendermodel.compression_info[0].position_bounds_z.lower),
						new Vector3(
						rendermodel.compression_info[0].position_bounds_x.upper,
						rendermodel.compression_info[0].position_bounds_y.upper,
						rendermodel.compression_info[0].position_bounds_z.upper));
				}
			}

			return new BoundingBox();
		}

		/// <summary>
		/// A miss is reported with distance float.MaxValue and a null context. The context must be
		/// the scenario_block, because it is cast directly. Pitch is negated here just as in
		/// DrawFrame, so the hit test matches the drawn orientation.
		/// </summary>
		public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
		{
			distance = float.MaxValue;
			pickedObjectContext = null;

			scenario_block scenario = (scenario_block)context;

			model_block modeltag = GetModelTag(scenario);
			if (modeltag == null)
				return false;

			render_model_block rendermodel = modeltag.TagCacheOwner.GetTagInstance<render_model_block>(modeltag.render_model.Datum);
			if (rendermodel == null)
				return false;

			return DoHitTestInternal(manager, pickingRay, rendermodel, position.ToVector3(),
				orientation.orientation.yaw, -orientation.orientation.pitch, orientation.orientation.roll, out distance, out pickedObjectContext);
		}

		public override void SelectObject(RenderManager manager, object context)
		{

		}

		/// <summary>
		/// Deselection always reports success.
		/// </summary>
		public override bool DeselectObject(RenderManager manager, object context)
		{
			return true;
		}
		#endregion

		#region IRenderable Interface
		/// <summary>
		/// Returns true for every primary and secondary land, flying and turret class, and false
		/// for weapon, grenade and powerup.
		/// </summary>
		public bool IsVehicleSpawn()
		{
			return classification == e_classification.primary_flying ||
				classification == e_classification.primary_heavy_land ||
				classification == e_classification.primary_light_land ||
				classification == e_classification.primary_turret ||
				classification == e_classification.secondary_heavy_land ||
				classification == e_classification.secondary_light_land ||
				classification == e_classification.secondary_turret;
		}

		/// <summary>
		/// Only the first permutation of a collection is used, so the model shown for a collection
		/// with several entries comes from entry 0 alone. The method returns null when the
		/// reference does not resolve, when the collection is empty, or when a link in the chain is
		/// missing.
		/// </summary>
		protected model_block GetModelTag(scenario_block scenario)
		{
			TagInstance InstanceRef = scenario.TagCacheOwner.GetTagInstance<TagInstance>(item_vehicle_collection.Datum);

			// The is-test is false for a null result, so an unresolved reference falls through to
			// return null.
			if (InstanceRef is TagInstance)
			{
				if (InstanceRef.TagGroupTag == "itmc")
				{
					item_collection_block coll = (item_collection_block)InstanceRef;
					if (coll == null)
						return null;

					if (coll.item_permutations.Count > 0)
					{
						object_block item = coll.TagCacheOwner.GetTagInstance<object_block>(coll.item_permutations[0].item.Datum);
						if (item == null)
							return null;

						return item.TagCacheOwner.GetTagInstance<model_block>(item.model.Datum);
					}
				}
				else if (InstanceRef.TagGroupTag == "vehc")
				{
					vehicle_collection_block coll = (vehicle_collection_block)InstanceRef;
					if (coll == null)
						return null;

					if (coll.vehicle_permutations.Count > 0)
					{
						vehicle_block vehi = coll.TagCacheOwner.GetTagInstance<vehicle_block>(coll.vehicle_permutations[0].vehicle.Datum);
						if (vehi == null)
							return null;

						return vehi.TagCacheOwner.GetTagInstance<model_block>(vehi.model.Datum);
					}
				}
				else if (InstanceRef is object_block)
				{
					object_block obje = (object_block)InstanceRef;
					return obje.TagCacheOwner.GetTagInstance<model_block>(obje.model.Datum);
				}
			}

			return null;
		}

		/// <summary>
		/// Creates this spawn's instance-data entry before resolving anything, so the entry exists
		/// even when no model is found. A missing tag or model still returns true; only a failure
		/// of the model's own InitializeGraphics returns false. Collection entries that are not
		/// item or vehicle descendants only log a warning, and their model is still used.
		/// </summary>
		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			model_block invmodel = null;
			PrometheusRenderer renderer = (PrometheusRenderer)manager;

			// Create the netgame equipment object instance
			InstanceDataDatum = renderer.ActiveScenario.ObjectInstanceDataTable.Add(new ObjectInstanceData());
			// Writes the new datum back into the entry so the entry holds its own handle.
			renderer.ActiveScenario.ObjectInstanceDataTable[InstanceDataDatum].Datum = InstanceDataDatum;

			TagInstance InstanceRef = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<TagInstance>(item_vehicle_collection.Datum);

			if (InstanceRef is TagInstance)
			{
				if (InstanceRef.TagGroupTag == "itmc")
				{
					item_collection_block coll = (item_collection_block)InstanceRef;
					if (coll == null)
						return true;

					if (coll.item_permutations.Count > 0)
					{
						object_block item = coll.TagCacheOwner.GetTagInstance<object_block>(coll.item_permutations[0].item.Datum);
						if (item == null)
							return true;

						if (!typeof(item_block).IsAssignableFrom(item.GetType()))
							DebugLog.WriteLine(DebugLogLevel.Warning, "Item collection " + coll.GetFullTagPath() + " references unsupported tag type '" + item.TagGroupTag + "', should be a descendent of 'item'");

						invmodel = item.TagCacheOwner.GetTagInstance<model_block>(item.model.Datum);
					}
				}
				else if (InstanceRef.TagGroupTag == "vehc")
				{
					vehicle_collection_block coll = (vehicle_collection_block)InstanceRef;
					if (coll == null)
						return true;

					if (coll.vehicle_permutations.Count > 0)
					{
						object_block vehi = coll.TagCacheOwner.GetTagInstance<object_block>(coll.vehicle_permutations[0].vehicle.Datum);
						if (vehi == null)
							return true;

						if (!typeof(vehicle_block).IsAssignableFrom(vehi.GetType()))
							DebugLog.WriteLine(DebugLogLevel.Warning, "Vehicle collection " + coll.GetFullTagPath() + " references unsupported tag type '" + vehi.TagGroupTag + "', should be a descendent of 'vehi'");

						invmodel = vehi.TagCacheOwner.GetTagInstance<model_block>(vehi.model.Datum);
					}
				}
				else if (InstanceRef is object_block)
				{
					object_block obje = (object_block)InstanceRef;
					invmodel = obje.TagCacheOwner.GetTagInstance<model_block>(obje.model.Datum);
				}
				else
				{
					DebugLog.WriteLine(DebugLogLevel.Error, "Scenario netgame equipment references invalid tag type '" + InstanceRef.GetFullTagPath() + "'");
				}
			}

			if (invmodel == null)
				return true;

			// Initialize the graphics of the item model if required
			if (!invmodel.InitializeGraphics(manager))
				return false;

			return true;
		}

		/// <summary>
		/// Recomputed on every Invisibles-layer DrawFrame from the current position and
		/// orientation.
		/// </summary>
		Matrix LocalWorldMatrix;

		/// <summary>
		/// args[0] must be the render layer; every other layer returns true without work.
		/// Resolution follows GetModelTag, and also chooses a permutation name for the model's
		/// logic update.
		/// </summary>
		public bool DrawFrame(RenderManager manager, params object[] args)
		{
			model_block invmodel = null;
			string perm = "";

			PrometheusRenderer renderer = (PrometheusRenderer)manager;
			PrometheusRenderLayer layer = (PrometheusRenderLayer)args[0];

			if (layer != PrometheusRenderLayer.Invisibles)
				return true;

			TagInstance InstanceRef = renderer.ActiveScenario.TagCacheOwner.GetTagInstance<TagInstance>(item_vehicle_collection.Datum);

			if (InstanceRef is TagInstance)
			{
				if (InstanceRef.TagGroupTag == "itmc")
				{
					item_collection_block coll = (item_collection_block)InstanceRef;
					if (coll == null)
						return true;

					if (coll.item_permutations.Count > 0)
					{
						// Load the actual item
						object_block item = coll.TagCacheOwner.GetTagInstance<object_block>(coll.item_permutations[0].item.Datum);
						if (item == null)
							return true;

						// The object's default model variant name is used unless the collection
						// entry sets a non-zero variant_name. For example, a variant_name id of 0
						// keeps the object's default, and any other id is looked up in the
						// collection's string-id cache instead.
						perm = item.StringIdCache[item.default_model_variant];
						if (coll.item_permutations[0].variant_name != 0)
							perm = coll.StringIdCache[coll.item_permutations[0].variant_name];

						invmodel = item.TagCacheOwner.GetTagInstance<model_block>(item.model.Datum);
					}
				}
				else if (InstanceRef.TagGroupTag == "vehc")
				{
					vehicle_collection_block coll = (vehicle_collection_block)InstanceRef;
					if (coll == null)
						return true;

					if (coll.vehicle_permutations.Count > 0)
					{
						// Load the actual item
						object_block vehi = coll.TagCacheOwner.GetTagInstance<object_block>(coll.vehicle_permutations[0].vehicle.Datum);
						if (vehi == null)
							return true;

						perm = vehi.StringIdCache[vehi.default_model_variant];
						if (coll.vehicle_permutations[0].variant_name != 0)
							perm = coll.StringIdCache[coll.vehicle_permutations[0].variant_name];

						invmodel = vehi.TagCacheOwner.GetTagInstance<model_block>(vehi.model.Datum);
					}
				}
				else if (InstanceRef is object_block)
				{
					object_block obje = (object_block)InstanceRef;
					invmodel = obje.TagCacheOwner.GetTagInstance<model_block>(obje.model.Datum);
				}
			}

			if (invmodel == null)
				return true;

			// Calculate our local world transform matrix
			Matrix yawPitchRoll = Matrix.RotationZ(orientation.orientation.yaw) *
				Matrix.RotationY(-orientation.orientation.pitch) * Matrix.RotationX(orientation.orientation.roll);

			LocalWorldMatrix = yawPitchRoll * Matrix.Translation(position.ToVector3());

			// Update the logic for the model
			if (!invmodel.DoLogicUpdates(renderer, layer, LocalWorldMatrix, perm, InstanceDataDatum))
				return false;

			return true;
		}

		#endregion
	}
}
