/*
 * Builds the spawn tool's toolbar buttons and adds new AI starting locations, player starting
 * locations and netgame equipment at the mouse ray. Each add appends a block, records it in
 * scenarioChangeHistory with the new element's index, makes it the only selected spawn and turns
 * on drawing for its category. Block notifications from fourteen scenario spawn blocks are queued
 * by TagBlockNotificationReceived and handled by ProcessTagBlockNotification, which drops removed
 * spawns from the selection. HitTestBspTriangle keeps the nearest triangle the mouse ray meets
 * when called over many triangles with shared ref arguments.
 */
using ImGuiNET;
using SharpDX;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using SharpDX.Direct3D11;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.ImGuiUI.Widgets;
using SharpDX.Mathematics.Interop;
using SharpDX.DXGI;
using Mutation.Halo.Debugging;
using System.Windows.Forms;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Prometheus.Rendering.UI;
using Mutation.Halo.Rendering.UI.Utilities;

namespace Prometheus.Rendering.UI.Tools
{
	public partial class SpawnTransformationTool : ToolBase
	{
		/// <summary>
		/// State kept for one selected spawn: its category, the bounding box shape and mesh drawn
		/// around it, the spawn object, and a position and rotation captured on mouse down.
		/// </summary>
		public class SelectedSpawnInfo
		{
			public ScenarioSpawnCategoryInfo SpawnCategory { get; set; }
			public Box BoundingBoxPolygon { get; set; }
			public PolygonMesh BoundingBoxMesh { get; set; }
			public ScenarioSpawn SpawnInstance { get; set; }
			public Vector3 MouseDownPosition { get; set; }
			public Vector3 MouseDownRotation { get; set; }
		}

		/// <summary>
		/// Uses &amp;= rather than &amp;&amp; so every button still loads its icons after an
		/// earlier one fails; the result is true only if all of them succeed.
		/// </summary>
		private bool InitializeButtonInfoGraphics(SpawnToolButtonInfo[] buttonInfos, RenderManager manager)
		{
			bool success = true;
			for (int i = 0; i < buttonInfos.Length; i++)
				success &= buttonInfos[i].Initialize(manager);

			return success;
		}

		/// <summary>
		/// Icon data and GPU resources for one toolbar button; slot 0 of each array holds the
		/// normal icon and slot 1 the activated icon.
		/// </summary>
		class SpawnToolButtonInfo
		{
			public string ActionName { get; set; }
			public string ToolTip { get; set; }
			public byte[] Icon { get; set; }
			public byte[] ActivatedIcon { get; set; }

			public ShaderResourceView IconShaderResource => iconResourceView[0];
			public ShaderResourceView ActivatedIconShaderResource => iconResourceView[1];

			/// <summary>
			/// Loads each icon whose bytes are set; a null icon leaves its slot null, so the
			/// matching ShaderResourceView property returns null. Returns false if any load reports
			/// failure.
			/// </summary>
			public bool Initialize(RenderManager manager)
			{
				bool success = true;

				if (Icon != null)
					success &= manager.LoadTexture(Icon, ref iconTexture[0], ref iconResourceView[0]);

				if (ActivatedIcon != null)
					success &= manager.LoadTexture(ActivatedIcon, ref iconTexture[1], ref iconResourceView[1]);

				return success;
			}

			/// <summary>
			/// Disposes both textures and views; the null checks cover icons that were never
			/// loaded.
			/// </summary>
			public void Cleanup()
			{
				iconTexture[0]?.Dispose();
				iconTexture[1]?.Dispose();
				iconResourceView[0]?.Dispose();
				iconResourceView[1]?.Dispose();
			}

			protected Texture2D[] iconTexture = new Texture2D[2];
			protected ShaderResourceView[] iconResourceView = new ShaderResourceView[2];
		}

		/// <summary>
		/// A copied spawn together with its own tag and string id caches, so the clone's references
		/// can be moved into another scenario's caches when pasted.
		/// </summary>
		class SpawnToolClipboardData
		{
			public ScenarioSpawnCategoryInfo SpawnCategory { get; set; }
			public object SpawnInstance { get; set; }
			public TagCache TagCache;
			public StringIdCache StringIdCache;
		}

		/// <summary>
		/// Needs exactly one selected squad; with none or several selected it does nothing.
		/// </summary>
		void AddNewAiStartingLocation(scenario_block scenario, ScenarioSpawnCategoryInfo spawnCategoryInfo)
		{
			if (scenario.SelectedAiSquadIndices.Count != 1)
				return;

			// When the ray misses the BSP, the location is placed 5 units along the mouse ray with
			// an upward normal.
			if (!HitTestBspGeometry(out int bspIndex, out Vector3 position, out var normal, true))
			{
				position = Owner.MouseToWorldRay.Position + Owner.MouseToWorldRay.Direction * 5;
				normal = Vector3.UnitZ;
			}

			var squadBlock = scenario.squads[scenario.SelectedAiSquadIndices[0]];

			var newLocation = squadBlock.starting_locations.AddNewBlock();
			// AddNewBlock has already added the block, so Count includes it: a squad with two
			// locations gets a third named with suffix "_location_3".
			newLocation.name = scenario.StringIdCache.Add(squadBlock.name.AsString() + $"_location_{squadBlock.starting_locations.Count}");
			newLocation.position = position;
			newLocation.reference_frame = -1;
			newLocation.character_type = -1;
			newLocation.initial_weapon = -1;
			newLocation.initial_secondary_weapon = -1;
			newLocation.vehicle_type = -1;
			newLocation.emitter_vehicle = -1;
			newLocation.placement_script_index = -1;

			// BlockIndex is Count - 1, the index of the block just appended.
			scenarioChangeHistory.AddChange(new TagBlockChangeRecord(TagChangeSource.LocalEdit, TagChangeType.Apply, squadBlock.starting_locations, newLocation) { ChangeInfo = "Added AI starting location to scenario", BlockIndex = squadBlock.starting_locations.Count - 1 });

			DeselectAllSpawns();
			AddSpawnToSelection(spawnCategoryInfo, newLocation);
			// Turning AI spawn drawing on keeps the new, selected location visible.
			scenario.DrawAiSpawns = true;
		}

		void AddNewPlayerStartingLocation(scenario_block scenario)
		{
			var position = Owner.MouseToWorldRay.Position + Owner.MouseToWorldRay.Direction * 5;
			// The facing is an angle in radians from Atan2 of the camera forward's Z and negated X
			// components.
			var facing = (float)Math.Atan2(Owner.Camera.CamForward.Z, -Owner.Camera.CamForward.X);

			var newLocation = scenario.player_starting_locations.AddNewBlock();
			newLocation.position = position;
			newLocation.facing = facing;
			newLocation.bsp_index = (short)scenario.ActiveBspIndex;

			scenarioChangeHistory.AddChange(new TagBlockChangeRecord(TagChangeSource.LocalEdit, TagChangeType.Apply, scenario.player_starting_locations, newLocation) { ChangeInfo = "Added player starting location to scenario", BlockIndex = scenario.player_starting_locations.Count - 1 });

			// A graphics failure is only logged at TagEditor.DebugLogLevel; the location stays in
			// the scenario and selected.
			if (!newLocation.InitializeGraphics(Owner))
				DebugLog.WriteLine(TagEditor.DebugLogLevel, $"Failed to initialize rendering resources for player '{newLocation.campaign_player_type}' model");

			DeselectAllSpawns();
			AddSpawnToSelection(ScenarioSpawnInfo.PlayerStartingLocationsSpawnInfo, newLocation);
			// Drawing flags are kept per team designator, so only the new location's team is
			// turned on.
			scenario.DrawPlayerStartingLocations[(int)newLocation.team_designator] = true;
		}

		void AddNewNetgameEquipment(scenario_block scenario, string equipmentTagPath, bool isItem)
		{
			var position = Owner.MouseToWorldRay.Position + Owner.MouseToWorldRay.Direction * 5;

			// The cast throws InvalidCastException if the scenario's tag cache owner is not a
			// TagDependencyCache.
			var tagCache = (TagDependencyCache)scenario.TagCacheOwner;

			var newEquipment = scenario.netgame_equipment.AddNewBlock();
			newEquipment.position = position;
			// The group tag is "itmc" for an item collection and "vehc" for a vehicle collection;
			// ReferenceTag supplies the datum for the given path.
			newEquipment.item_vehicle_collection.GroupTag = isItem ? "itmc" : "vehc";
			newEquipment.item_vehicle_collection.Datum = tagCache.ReferenceTag(equipmentTagPath);

			scenarioChangeHistory.AddChange(new TagBlockChangeRecord(TagChangeSource.LocalEdit, TagChangeType.Apply, scenario.netgame_equipment, newEquipment) { ChangeInfo = "Added netgame equipment to scenario", BlockIndex = scenario.netgame_equipment.Count - 1 });

			if (!newEquipment.InitializeGraphics(Owner))
				DebugLog.WriteLine(TagEditor.DebugLogLevel, $"Failed to initialize rendering resources for '{equipmentTagPath}'");

			DeselectAllSpawns();
			AddSpawnToSelection(ScenarioSpawnInfo.NetgameEquipmentSpawnInfo, newEquipment);
			// Drawing flags are kept per equipment classification.
			scenario.DrawNetgameEquipment[(int)newEquipment.classification] = true;
		}

		/// <summary>
		/// Subscribes the same handler to fourteen spawn blocks; UnregisterTagBlockNotifications
		/// removes it from the same list, so both lists must change together.
		/// </summary>
		void RegisterTagBlockNotifications()
		{
			Owner.ActiveScenario.bipeds.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.controls.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.crates.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.creatures.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.equipment.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.light_fixtures.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.light_volumes.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.machines.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.scenery.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.sound_scenery.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.vehicles.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.weapons.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.netgame_equipment.RegisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.player_starting_locations.RegisterSubscriber(TagBlockNotificationReceived);
		}

		void UnregisterTagBlockNotifications()
		{
			Owner.ActiveScenario.bipeds.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.controls.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.crates.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.creatures.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.equipment.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.light_fixtures.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.light_volumes.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.machines.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.scenery.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.sound_scenery.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.vehicles.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.weapons.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.netgame_equipment.UnregisterSubscriber(TagBlockNotificationReceived);
			Owner.ActiveScenario.player_starting_locations.UnregisterSubscriber(TagBlockNotificationReceived);
		}

		/// <summary>
		/// Only queues the notification as a tuple; nothing is acted on here.
		/// </summary>
		void TagBlockNotificationReceived(dynamic tagBlock, TagBlockNotification notification, object[] args)
		{
			tagBlockNotifications.Add((tagBlock, notification, args));
		}

		/// <summary>
		/// Only BlockRemoved is handled. args[0] is the removed element, compared by reference with
		/// each selected spawn; the first match is deselected and the loop stops.
		/// </summary>
		void ProcessTagBlockNotification(dynamic tagBlock, TagBlockNotification notification, object[] args)
		{
			switch (notification)
			{
				case TagBlockNotification.BlockRemoved:
					for (var i = 0; i < selectedSpawns.Count; i++)
					{
						var spawnInfo = selectedSpawns[i];
						var spawnInstance = args[0];

						if (spawnInfo.SpawnInstance == spawnInstance)
						{
							DeselectObject(Owner, spawnInfo.SpawnInstance);
							break;
						}
					}
					break;
			}
		}

		static bool InitializeButtons(SpawnToolButtonInfo[] buttonInfo, PrometheusUIRenderer renderer)
		{
			bool success = true;

			for (int i = 0; i < buttonInfo.Length; i++)
				success &= buttonInfo[i].Initialize(renderer);

			return success;
		}

		/// <summary>
		/// Must be paired with EndGroupPanel: the label, then an indented group padded by 7 pixels
		/// above, and on closing 7 pixels below and a border drawn around it.
		/// </summary>
		static void BeginGroupPanel(string name)
		{
			ImGui.Text(name);
			ImGui.BeginGroup();
			ImGui.Indent(10);
			ImGui.Dummy(new Vector2(0, 7));
		}
		static void EndGroupPanel()
		{
			ImGui.Dummy(new Vector2(0, 7));
			ImGui.Unindent();
			ImGui.EndGroup();
			ImGuiEx.DrawGroupBorder(true);
		}

		/// <summary>
		/// Accepts a hit only when it is nearer than triangleDistance, so callers start that value
		/// large and pass the same refs for every triangle; true means this triangle became the
		/// nearest.
		/// </summary>
		bool HitTestBspTriangle(Vector3 v1, Vector3 v2, Vector3 v3, ref float triangleDistance, ref Vector3 trianglePos, ref Vector3 triangleNormal, bool nudgeZCoord)
		{
			if (Owner.MouseToWorldRay.Intersects(ref v1, ref v2, ref v3, out float newDistance))
			{
				if (newDistance < triangleDistance)
				{
					triangleDistance = newDistance;
					trianglePos = Owner.MouseToWorldRay.Position + Owner.MouseToWorldRay.Direction * triangleDistance;
					// The cross product is not normalized, and its Z is made non-negative so the
					// normal points upward.
					triangleNormal = Vector3.Cross(v2 - v1, v3 - v1);

					if (triangleNormal.Z < 0)
						triangleNormal.Z *= -1;

					if (nudgeZCoord)
					{
						// With UnitZ of length 1 this is just the normal's length, so the next
						// line gets the angle between the normal and straight up.
						var triangleToProjectionPlane = (float)Math.Sqrt(Vector3.Dot(Vector3.UnitZ, Vector3.UnitZ) * Vector3.Dot(triangleNormal, triangleNormal));
						double zProjectionAngleDegrees = Math.Acos(Vector3.Dot(Vector3.UnitZ, triangleNormal) / triangleToProjectionPlane) * 180.0 / Math.PI;

						// Example: a flat floor with normal (0,0,k) gives 0 degrees and is raised
						// to its highest vertex Z plus 0.005; a wall with normal (1,0,0) gives 90
						// degrees and keeps the hit Z.
						if (zProjectionAngleDegrees < 45) // If this triangle is within 45 degrees (of the 90 degree max) use a higher Z coordinate so that spawns aren't on the ground
							trianglePos.Z = Math.Max(v1.Z, Math.Max(v2.Z, v3.Z)) + 0.005f;
					}

					return true;
				}
			}

			return false;
		}
	}
}
