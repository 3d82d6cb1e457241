/*
 * Sets up and draws the placed spawns of one object palette, and queues tag block change
 * notifications. Spawn blocks are passed as dynamic, so Count, the indexer, InitializeGraphics,
 * DrawFrame and SpawnInstanceDatum are resolved at run time. Initialization registers each spawn
 * in SpawnInstanceTable. Notifications are only stored here; DrawFrame drains them on the logic
 * update layer.
 */
using System;
using System.Security.Cryptography;
using Mutation.Halo.Collections;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo;
using Mutation.HEK;
using GameToolsDotNet;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.Interfaces;
using GameToolsDotNet.Rendering;
using ImGuiNET;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;
using Buffer = SharpDX.Direct3D11.Buffer;
using FillMode = SharpDX.Direct3D11.FillMode;
using IPickableObject = GameToolsDotNet.Rendering.DirectX.Misc.IPickableObject;
using RuntimeBinderException = Microsoft.CSharp.RuntimeBinder.RuntimeBinderException;

namespace Mutation.Halo.TagGroups.Tags;

public partial class scenario_block : TagInstance, IRenderable, IPickableObject
{
	protected void InitializePaletteSpawns(dynamic spawnBlock, string name, RenderManager manager)
	{
		for (int i = 0; spawnBlock.Count > i; i++)
		{
			if (spawnBlock[i].InitializeGraphics(manager) == false)
				DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Failed to initialize {0} spawn {1}", name, i));
			
			// This runs whether or not InitializeGraphics succeeded, so a spawn whose graphics
			// failed to set up is still registered and gets a datum.
			spawnBlock[i].SpawnInstanceDatum = SpawnInstanceTable.Add(spawnBlock[i]);
		}
	}
	
	protected void RenderPaletteSpawns(dynamic spawnBlock, ScenarioSpawnPalette type, string name, RenderManager manager, PrometheusRenderLayer shaderLayer)
	{
		// Each palette type has its own visibility toggle, indexed by the enum value. When it is
		// off, no spawn of that palette is checked or drawn.
		if (!DrawScenarioPaletteSpawnFlags[(int)type])
			return;
		
		for (int i = 0; spawnBlock.Count > i; i++)
		{
			if (CheckPaletteSpawn(spawnBlock, i) == false)
				continue;
			
			spawnBlock[i].DrawFrame(manager, shaderLayer);
		}
	}
	
	private void TagBlockNotificationReceived(NotificationTagBlock tagBlockType, object tagBlock, TagBlockNotification notification, object[] args) =>
		tagBlockNotifications.Add((tagBlockType, tagBlock, notification, args));
}
