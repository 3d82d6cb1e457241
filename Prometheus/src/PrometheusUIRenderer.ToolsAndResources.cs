/*
 * Handles tool activation, drag-drop state, resource map registration, tag folder checks and tag
 * reload notices, and draws the Messages and Spawns windows. ClearActiveTool and ResetActiveTool
 * both act on the tool at activeToolIndex, where -1 means no tool is active. LoadResourceMaps
 * passes each configured map path to AddResourceMapToCache, which registers only files that exist.
 * The Messages window reads the debug log through logFilter, and its right-click popup edits that
 * same filter. The Spawns window draws each spawn category of ActiveScenario and binds each
 * category's visibility flag by ref to the scenario object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Widgets;
using ImGuiNET;
using Mutation.Halo;
using Mutation.Halo.Cache;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.Rendering.UI.Interfaces;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Tags;
using Prometheus.Rendering.UI.Dialogs;
using Prometheus.Rendering.UI.Tools;
using SharpDX;

namespace Prometheus.Rendering
{
	public partial class PrometheusUIRenderer : Mutation.Halo.Rendering.PrometheusRenderer
	{
		#region Methods

		/// <summary>
		/// Deactivates the current tool by calling Reset with false and removing it from
		/// selectedObjects. The index is set to -1 last, because both earlier steps read
		/// toolWindows[activeToolIndex].
		/// </summary>
		public void ClearActiveTool()
		{
			if (activeToolIndex == -1)
				return;

			toolWindows[activeToolIndex].Reset(this, false);
			selectedObjects.Remove(toolWindows[activeToolIndex]);
			activeToolIndex = -1;
		}

		/// <summary>
		/// Calls Reset with true instead of false, and leaves activeToolIndex and selectedObjects
		/// unchanged, so the tool stays active.
		/// </summary>
		public void ResetActiveTool()
		{
			if (activeToolIndex == -1)
				return;

			toolWindows[activeToolIndex].Reset(this, true);
		}

		/// <summary>
		/// While dragDropInitiated is set, later calls are ignored, so the first handler and
		/// context to arrive are the ones kept.
		/// </summary>
		public void SetDragDropContext(IDragDropHandler handler, object context)
		{
			if (dragDropInitiated)
				return;

			dragDropInitiated = true;
			dragDropHandler = handler;
			dragDropContext = context;
		}

		/// <summary>
		/// The &amp;= operator does not short-circuit, so all three maps are attempted even after
		/// one fails. For example, if only the singleplayer shared file is missing, the main menu
		/// and multiplayer shared paths are still registered and the method returns false.
		/// </summary>
		private bool LoadResourceMaps()
		{
			bool success = AddResourceMapToCache(Config.Instance().XboxMapPaths.MainMenuPath, EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_main_menu);
			success &= AddResourceMapToCache(Config.Instance().XboxMapPaths.SingleplayerSharedPath, EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_singleplayer_shared);
			success &= AddResourceMapToCache(Config.Instance().XboxMapPaths.MultiplayerSharedPath, EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_multiplayer_shared);

			return success;
		}

		/// <summary>
		/// Registers filePath for the given engine version and slot only if the file exists. A
		/// missing file leaves that slot untouched and returns false.
		/// </summary>
		private bool AddResourceMapToCache(string filePath, EngineVersion engineVersion, cache_file_offset_location location)
		{
			if (!File.Exists(filePath))
			{
				return false;
			}

			ResourceMapCache.SetResourceMapPath(engineVersion, location, filePath);

			return true;
		}

		/// <summary>
		/// Returns false and shows an error box when IsTagFolderOpen reports that the folder
		/// overlaps a collection that is already open. Otherwise it returns true without showing
		/// anything.
		/// </summary>
		private bool CheckTagFolderPath(string folderPath)
		{
			if (TagCacheCollection.IsTagFolderOpen(folderPath))
			{
				ShowDialog(new ImGuiMessageBox("Tag collection error", $"Part of the file path '{folderPath}' is already open in another tag collection.", ImGuiMessageBoxOptions.OK));
				return false;
			}

			return true;
		}

		private void ShowTagReloadMessage()
		{
			// Throttles the notice to at most one dialog per minute. A call 30 seconds after the
			// last shown dialog is dropped, and a call 61 seconds after it shows a new one.
			// lastTagReloadMessageTime starts at construction time, so calls during the first
			// minute after startup are also dropped.
			if ((DateTime.Now - lastTagReloadMessageTime).TotalMinutes < 1)
				return;

			lastTagReloadMessageTime = DateTime.Now;
			ShowDialog(new ImGuiMessageBox("Tag changes detected", $"One or more tag files have been modified outside of Prometheus. The application will need to be restarted for these changes to take effect.", ImGuiMessageBoxOptions.OK));
		}
		#endregion

		#region Windows

		private unsafe void DrawMessagesWindow()
		{
			// Begin returns false when the window is collapsed or clipped, but End must still be
			// called to balance it.
			if (!ImGui.Begin(MessagesWindowName, ref drawMessagesWindow))
			{
				ImGui.End();
				return;
			}

			var messages = DebugLog.GetLogMessages(logFilter);
			// A zero size makes the child region fill the rest of the window. Item spacing is set
			// to zero so the log lines stack with no gaps, and the style is popped after the list.
			ImGui.BeginChild("output_log_text", new Vector2(0, 0), true, ImGuiWindowFlags.HorizontalScrollbar);
			ImGui.PushStyleVar(ImGuiStyleVar.ItemSpacing, new Vector2(0, 0));

			// The list clipper lets only the rows in view be submitted, so a long log costs only
			// the lines on screen. The clipper struct lives on the stack, and the Ptr wrapper
			// writes DisplayStart and DisplayEnd back into it on each Step.
			ImGuiListClipper clipper = new();
			ImGuiListClipperPtr clipperPtr = new(&clipper);
			clipperPtr.Begin(messages.Length);
			while(clipperPtr.Step())
			{
				for(int i = clipper.DisplayStart; i < clipper.DisplayEnd; i++)
				{
					// Each known log level gets its own text colour: black for Info, yellow for
					// Warning, red for Error and green for Debug.
					switch (messages[i].Level)
					{
						case DebugLogLevel.Info:
							ImGui.TextColored(new Vector4(0, 0, 0, 1), messages[i].Message);
							break;
						case DebugLogLevel.Warning:
							ImGui.TextColored(new Vector4(1, 1f, 0.26f, 1), messages[i].Message);
							break;
						case DebugLogLevel.Error:
							ImGui.TextColored(new Vector4(0.93f, 0.17f, 0.17f, 1f), messages[i].Message);
							break;
						case DebugLogLevel.Debug:
							ImGui.TextColored(new Vector4(0.12f, 0.59f, 0.15f, 1f), messages[i].Message);
							break;
					}
				}
			}
			clipperPtr.End();

			// Scroll to bottom
			if(ImGui.GetScrollY() >= ImGui.GetScrollMaxY())
				ImGui.SetScrollHereY(1.0f);

			ImGui.PopStyleVar();
			ImGui.EndChild();

			// IsItemHovered here refers to the child region that was just ended, so right-clicking
			// anywhere in the log opens the filter popup.
			if(ImGui.IsItemHovered() && ImGui.IsMouseReleased(ImGuiMouseButton.Right))
			{
				ImGui.OpenPopup("log_filter_settings_menu");
			}

			if(ImGui.BeginPopup("log_filter_settings_menu"))
			{
				// Each menu item toggles a single bit: the bit is cleared and then ORed back if
				// the item is checked. For example, with Error|Warning set, unchecking Warnings
				// leaves Error.
				bool isInfoSelected = logFilter.HasFlag(DebugLogLevel.Info);
				ImGui.MenuItem("Info", "", ref isInfoSelected);
				logFilter = (logFilter & ~DebugLogLevel.Info) | (isInfoSelected ? DebugLogLevel.Info : DebugLogLevel.None);

				bool isWarningSelected = logFilter.HasFlag(DebugLogLevel.Warning);
				ImGui.MenuItem("Warnings", "", ref isWarningSelected);
				logFilter = (logFilter & ~DebugLogLevel.Warning) | (isWarningSelected ? DebugLogLevel.Warning : DebugLogLevel.None);

				bool isErrorSelected = logFilter.HasFlag(DebugLogLevel.Error);
				ImGui.MenuItem("Errors", "", ref isErrorSelected);
				logFilter = (logFilter & ~DebugLogLevel.Error) | (isErrorSelected ? DebugLogLevel.Error : DebugLogLevel.None);

				bool isDebugSelected = logFilter.HasFlag(DebugLogLevel.Debug);
				ImGui.MenuItem("Debug", "", ref isDebugSelected);
				logFilter = (logFilter & ~DebugLogLevel.Debug) | (isDebugSelected ? DebugLogLevel.Debug : DebugLogLevel.None);

				ImGui.EndPopup();
			}

			ImGui.End();
		}

		/// <summary>
		/// Only draws categories when a scenario is active, and the empty child region is drawn
		/// either way. Each call receives the spawn block, its palette and a ref to the category's
		/// flag in DrawScenarioPaletteSpawnFlags, indexed by ScenarioSpawnPalette. This keeps
		/// show/hide toggles stored on the scenario object.
		/// </summary>
		private void DrawSpawnsWindow()
		{
			if (!ImGui.Begin(SpawnsWindowName, ref drawSpawnsWindow))
			{
				ImGui.End();
				return;
			}

			ImGui.BeginChild("##scenario_spawn_tree", new Vector2(0, 0), true);
			if (ActiveScenario is not null)
			{
				DrawSpawnCategory(ScenarioSpawnInfo.ScenerySpawnInfo, ActiveScenario.scenery, ActiveScenario.scenery_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.scenery]);
				DrawSpawnCategory(ScenarioSpawnInfo.BipedsSpawnInfo, ActiveScenario.bipeds, ActiveScenario.biped_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.biped]);
				DrawSpawnCategory(ScenarioSpawnInfo.VehiclesSpawnInfo, ActiveScenario.vehicles, ActiveScenario.vehicle_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.vehicle]);
				DrawSpawnCategory(ScenarioSpawnInfo.EquipmentSpawnInfo, ActiveScenario.equipment, ActiveScenario.equipment_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.equipment]);
				DrawSpawnCategory(ScenarioSpawnInfo.WeaponsSpawnInfo, ActiveScenario.weapons, ActiveScenario.weapon_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.weapon]);
				DrawSpawnCategory(ScenarioSpawnInfo.MachinesSpawnInfo, ActiveScenario.machines, ActiveScenario.machine_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.machine]);
				DrawSpawnCategory(ScenarioSpawnInfo.ControlsSpawnInfo, ActiveScenario.controls, ActiveScenario.control_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.control]);
				DrawPlayerStartingLocations(ActiveScenario.player_starting_locations, ref ActiveScenario.DrawPlayerStartingLocations);
				DrawNetgameFlags(ActiveScenario.netgame_flags, ref ActiveScenario.DrawNetgameFlags);
				DrawNetgameEquipment(ActiveScenario.netgame_equipment, ref ActiveScenario.DrawNetgameEquipment);
				DrawSpawnCategory(ScenarioSpawnInfo.CratesSpawnInfo, ActiveScenario.crates, ActiveScenario.crate_palette, ref ActiveScenario.DrawScenarioPaletteSpawnFlags[(int)ScenarioSpawnPalette.crate]);
				DrawAICategories();
			}
			
			ImGui.EndChild();

			ImGui.End();
		}
		#endregion
	}
}
