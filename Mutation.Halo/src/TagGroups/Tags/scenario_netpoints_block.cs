/*
 * Holds one multiplayer marker in a scenario: its position, facing, type, team designator,
 * identifier and flags, with two lookup tables that group marker types into named netgame
 * categories. The same object also draws itself in the editor. InitializeGraphics must run before
 * the transparent pass of DrawFrame, because that pass uses the quad buffers, depth-stencil state
 * and shader it creates. The item model and the HUD icon are not stored on the marker; each call
 * looks them up again from the renderer's multiplayer and match globals through GetObjectModel and
 * GetObjectIcon, keyed on type. Picking reuses the same model lookup.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(32, 280, 32, 1, 4, 200)]
	public class scenario_netpoints_block : ScenarioSpawn, IRenderable
	{
		/// <summary>
		/// Category display names, indexed by the values stored in NetgameFlagCategoryLookupTable.
		/// </summary>
		public static readonly string[] NetgameFlagCategoryNames = new string[] {
			"Capture the Flag",
			"Assault",
			"Oddball",
			"Race",
			"Teleporter",
			"Head Hunter",
			"Territories",
			"King of the Hill"
		};

		/// <summary>
		/// Indexed by the numeric value of e_type, covering 0 through 18, and gives an index into
		/// NetgameFlagCategoryNames. For example, teleporter__dest (8) maps to 4, "Teleporter". The
		/// unused type (5) maps to -1, which is not a valid index into the names array.
		/// </summary>
		public static readonly int[] NetgameFlagCategoryLookupTable = new int[]
		{
			0, // ctf_flag_spawn
			0, // ctf_flag_return
			1, // assault_bomb_spawn
			1, // assault_bomb_return
			2, // oddball_spawn
			-1, // error
			3, // race_checkpoint
			4, // teleporter_src
			4, // teleporter_dest
			5, // headhunter_bin
			6, // territories_flag
			7, // king_hill_0
			7, // king_hill_1
			7, // king_hill_2
			7, // king_hill_3
			7, // king_hill_4
			7, // king_hill_5
			7, // king_hill_6
			7
		};

		/// <summary>
		/// GPU resources carry the NonTagField flag. They are assigned only in InitializeGraphics
		/// and stay null for king-hill types, because that method returns early for them.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonTagField)] private Buffer vertexBuffer;
		[TagFieldFlags(TagFieldFlags.NonTagField)] private Buffer indexBuffer;
		[TagFieldFlags(TagFieldFlags.NonTagField)] private DepthStencilState depthStencilState;
		[TagFieldFlags(TagFieldFlags.NonTagField)] private EmblemShader emblemShader;

		[EditorMarkUp("position")]
		public RealPoint3d position;

		[EditorMarkUp("facing","degrees")]
		public float facing;

		public enum e_type : short
		{
			[EditorMarkUp("CTF flag spawn")] ctf_flag_spawn = 0,
			[EditorMarkUp("CTF flag return")] ctf_flag_return = 1,
			[EditorMarkUp("Assault bomb spawn")] assault_bomb_spawn = 2,
			[EditorMarkUp("Assault bomb return")] assault_bomb_return = 3,
			[EditorMarkUp("Oddball spawn")] oddball_spawn = 4,
			[EditorMarkUp("unused")] unused = 5,
			[EditorMarkUp("Race checkpoint")] race_checkpoint = 6,
			[EditorMarkUp("Teleporter (src)")] teleporter__src = 7,
			[EditorMarkUp("Teleporter (dest)")] teleporter__dest = 8,
			[EditorMarkUp("Headhunter bin")] headhunter_bin = 9,
			[EditorMarkUp("Territories flag")] territories_flag = 10,
			[EditorMarkUp("King Hill 0")] king_hill_0 = 11,
			[EditorMarkUp("King Hill 1")] king_hill_1 = 12,
			[EditorMarkUp("King Hill 2")] king_hill_2 = 13,
			[EditorMarkUp("King Hill 3")] king_hill_3 = 14,
			[EditorMarkUp("King Hill 4")] king_hill_4 = 15,
			[EditorMarkUp("King Hill 5")] king_hill_5 = 16,
			[EditorMarkUp("King Hill 6")] king_hill_6 = 17,
			[EditorMarkUp("King Hill 7")] king_hill_7 = 18,
			/// <summary>
			/// These aliases reuse the values of the members above, so a switch on type treats _2
			/// exactly like assault_bomb_spawn. There is no alias for unused (5).
			/// </summary>
			[EditorMarkUp("CTF flag spawn")] _0_Multiplayer = ctf_flag_spawn,
			[EditorMarkUp("CTF flag return")] _1 = ctf_flag_return,
			[EditorMarkUp("Assault bomb spawn")] _2 = assault_bomb_spawn,
			[EditorMarkUp("Assault bomb return")] _3 = assault_bomb_return,
			[EditorMarkUp("Oddball spawn")] _4 = oddball_spawn,
			[EditorMarkUp("Race checkpoint")] _6 = race_checkpoint,
			[EditorMarkUp("Teleporter (src)")] _7 = teleporter__src,
			[EditorMarkUp("Teleporter (dest)")] _8 = teleporter__dest,
			[EditorMarkUp("Headhunter bin")] _9 = headhunter_bin,
			[EditorMarkUp("Territories flag")] _10 = territories_flag,
			[EditorMarkUp("King Hill 0")] _11 = king_hill_0,
			[EditorMarkUp("King Hill 1")] _12 = king_hill_1,
			[EditorMarkUp("King Hill 2")] _13 = king_hill_2,
			[EditorMarkUp("King Hill 3")] _14 = king_hill_3,
			[EditorMarkUp("King Hill 4")] _15 = king_hill_4,
			[EditorMarkUp("King Hill 5")] _16 = king_hill_5,
			[EditorMarkUp("King Hill 6")] _17 = king_hill_6,
			[EditorMarkUp("King Hill 7")] _18 = king_hill_7
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "type")]
		public e_type type;

		public enum e_team_designator : short
		{
			[EditorMarkUp("Red (Alpha)")] red__alpha = 0,
			[EditorMarkUp("Blue (Bravo)")] blue__bravo = 1,
			[EditorMarkUp("Yellow (Charlie)")] yellow__charlie = 2,
			[EditorMarkUp("Green (Delta)")] green__delta = 3,
			[EditorMarkUp("Purple (Echo)")] purple__echo = 4,
			[EditorMarkUp("Orange (Foxtrot)")] orange__foxtrot = 5,
			[EditorMarkUp("Brown (Golf)")] brown__golf = 6,
			[EditorMarkUp("Pink (Hotel)")] pink__hotel = 7,
			[EditorMarkUp("Neutral")] neutral = 8
		}

		/// <summary>
		/// Has entries only for the first four team designators, in enum order.
		/// </summary>
		private static readonly Vector4[] TeamDesignatorColors = new Vector4[]
		{
			new Vector4(1, 0, 0, 1),	// red
			new Vector4(0, 0, 1, 1),	// blue
			new Vector4(0, 1, 1, 1),	// yellow
			new Vector4(0, 1, 0, 1)	// green
		};

		[EditorMarkUp(EditorMarkUpFlags.None, "team designator")]
		public e_team_designator team_designator;

		[EditorMarkUp("identifier")]
		public short identifier;

		[System.Flags]
		public enum b_flags : short
		{
			[EditorMarkUp("multi flag/bomb")] multi_flag_bomb = 1 << 0x00,
			[EditorMarkUp("single flag/bomb")] single_flag_bomb = 1 << 0x01,
			[EditorMarkUp("neutral flag/bomb")] neutral_flag_bomb = 1 << 0x02
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "flags")]
		public b_flags flags;

		/// <summary>
		/// Two string_id fields with no editor markup, both initialized to zero.
		/// </summary>
		public string_id _noNameField1 = 0;

		public string_id _noNameField2 = 0;

		/// <summary>
		/// Not part of the tag data. DrawFrame applies it as a uniform scale to the model's world
		/// matrix.
		/// </summary>
		public override float Scale { get; set; } = 1;

		public override Vector3 Position
		{
			get { return position.ToVector3(); }
			// Assigns the Vector3 straight to the RealPoint3d field.
			set { position = value; }
		}

		public override Vector3 Rotation
		{
			// Only X carries data: it holds facing, and Y and Z always read as zero. The setter
			// keeps value.X and drops the other two components.
			get { return new Vector3(facing, 0, 0); }
			set { facing = value.X; }
		}

		/// <summary>
		/// Selection keeps no state, so selecting does nothing and deselecting always reports
		/// success.
		/// </summary>
		public override void SelectObject(RenderManager manager, object context)
		{ }

		public override bool DeselectObject(RenderManager manager, object context)
		{
			return true;
		}

		/// <summary>
		/// Markers have no model of their own in the scenario; like player starts they take a unit box.
		/// </summary>
		public override BoundingBox GetBoundingBox(scenario_block scenario)
		{
			// The scenario argument is not read. Every marker gets the same box, one unit on each
			// side and centred on the local origin.
			return new BoundingBox(new Vector3(-0.5f), new Vector3(0.5f));
		}

		public override bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
		{
			// The out values are set first so that the early false return still leaves them
			// defined.
			distance = float.MaxValue;
			pickedObjectContext = null;

			var model = GetObjectModel((PrometheusRenderer)manager);
			var renderModel = model?.TagCacheOwner.GetTagInstance<render_model_block>(model.render_model.Datum);
			// Only types that resolve to an item model (CTF flag spawn, oddball spawn, assault
			// bomb spawn) can be picked; every other marker returns false here.
			if (renderModel == null)
				return false;

			return DoHitTestInternal(manager, pickingRay, renderModel, position.ToVector3(), facing, 0.0f, 0.0f, out distance, out pickedObjectContext);
		}

		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			PrometheusRenderer renderer = (PrometheusRenderer)manager;
			// King-hill types, values 11 to 18, get no icon or model, so no resources are created
			// for them and the method still reports success.
			if ((short)type >= (short)e_type.king_hill_0)
				return true;

			// DepthComparison Always makes the icon draw over scene geometry regardless of depth.
			// Stencil passes always replace the stored value.
			var depthStencilStateDescription = new DepthStencilStateDescription
			{
				IsDepthEnabled = true,
				DepthWriteMask = SharpDX.Direct3D11.DepthWriteMask.All,
				DepthComparison = Comparison.Always,
				IsStencilEnabled = true,
				StencilReadMask = 255,
				StencilWriteMask = 255,
				FrontFace = new DepthStencilOperationDescription
				{
					FailOperation = StencilOperation.Keep,
					DepthFailOperation = StencilOperation.Keep,
					PassOperation = StencilOperation.Replace,
					Comparison = Comparison.Always
				},
				BackFace = new DepthStencilOperationDescription
				{
					FailOperation = StencilOperation.Keep,
					DepthFailOperation = StencilOperation.Keep,
					PassOperation = StencilOperation.Replace,
					Comparison = Comparison.Always
				}
			};
			depthStencilState = new DepthStencilState(renderer.Device, depthStencilStateDescription);

			// A one-unit quad in the local X = 0 plane, spanning -0.5 to 0.5 on Y and Z.
			// BillboardMatrix later stands it upright and turns it toward the camera.
			EmblemShader.Vertex[] vertices =
			{
				new EmblemShader.Vertex
				{
					va_position = new Vector4(0, -0.5f, 0.5f, 1),
					va_texcoord = new Vector2(1, 0)
				},
				new EmblemShader.Vertex
				{
					va_position = new Vector4(0, 0.5f, 0.5f, 1),
					va_texcoord = new Vector2(0, 0)
				},
				new EmblemShader.Vertex
				{
					va_position = new Vector4(0, 0.5f, -0.5f, 1),
					va_texcoord = new Vector2(0, 1)
				},
				new EmblemShader.Vertex
				{
					va_position = new Vector4(0, -0.5f, -0.5f, 1),
					va_texcoord = new Vector2(1, 1)
				},
			};

			// Two triangles, 3-0-1 and 3-1-2, share the edge between corners 3 and 1 and together
			// cover the quad. DrawFrame binds this buffer as R16_UInt to match the ushort
			// elements.
			ushort[] indices =
			{
				3, 0, 1,
				3, 1, 2
			};

			vertexBuffer = Buffer.Create(manager.Device, BindFlags.VertexBuffer, vertices);
			indexBuffer = Buffer.Create(manager.Device, BindFlags.IndexBuffer, indices);

			emblemShader = new EmblemShader();
			// The buffers already exist when this returns false; nothing here releases them.
			if (!emblemShader.InitializeGraphics(manager))
				return false;

			// Initializes the icon and model only when the type resolves to one. A missing icon or
			// model is not a failure.
			var bitmap = GetObjectIcon(renderer, out var bitmapIndex);
			if (bitmap != null)
			{
				if (!bitmap.InitializeGraphics(renderer))
					return false;
			}

			var model = GetObjectModel(renderer);
			if (model != null)
			{
				if (!model.InitializeGraphics(renderer))
					return false;
			}

			return true;
		}

		public bool DrawFrame(RenderManager manager, params object[] args)
		{
			PrometheusRenderer renderer = (PrometheusRenderer)manager;
			// args[0] must be a PrometheusRenderLayer; any layer other than the two handled below
			// does nothing and returns true.
			PrometheusRenderLayer renderLayer = (PrometheusRenderLayer)args[0];

			if (renderLayer == PrometheusRenderLayer.logic_updates)
			{
				var model = GetObjectModel(renderer);
				if (model == null)
					return true;

				Matrix objectScale = Matrix.Scaling(Scale);
				Matrix rotationMatrix = Matrix.RotationZ(facing);
				Matrix translation = Matrix.Translation(position.ToVector3());
				// SharpDX composes row-vector matrices left to right, so the model is scaled
				// first, then rotated about Z by facing as stored, then moved to position.
				Matrix worldMatrix = objectScale * rotationMatrix * translation;

				return model.DoLogicUpdates(renderer, renderLayer, worldMatrix, "", InstanceDataDatum, null);
			}
			else if (renderLayer == PrometheusRenderLayer.transparent)
			{
				var icon = GetObjectIcon(renderer, out var bitmapIndex);
				if (icon == null)
					return true;

				// Draws against the secondary depth-stencil view. The main DepthStencilView is
				// bound again after the draw, so later passes see the usual target.
				renderer.Device.ImmediateContext.OutputMerger.SetRenderTargets(renderer.SecondaryDepthStencilView, renderer.GlobalBackBufferTarget);

				renderer.Device.ImmediateContext.InputAssembler.PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology.TriangleList;
				renderer.Device.ImmediateContext.OutputMerger.SetDepthStencilState(depthStencilState);
				renderer.Device.ImmediateContext.OutputMerger.SetBlendState(renderer.TransparencyBlendState);

				// The icon floats 2 units above the marker. Only the camera's Rotation.X is
				// passed, so the quad turns about the vertical axis alone.
				var mvp = BillboardMatrix(position.ToVector3() + new Vector3(0, 0, 2), renderer.Camera.Rotation.X);
				renderer.UpdateWorldMatrix(mvp * renderer.Camera.ViewMatrix * renderer.ProjectionMatrix);

				renderer.Device.ImmediateContext.InputAssembler.SetIndexBuffer(indexBuffer, Format.R16_UInt, 0);
				renderer.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding
				{
					Buffer = vertexBuffer,
					Stride = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EmblemShader.Vertex)),
					Offset = 0
				});
				// The shader is bound first, then the icon texture and the team tint in pixel
				// constant slot 0. Both constant sets are pushed before the indexed draw of 6
				// indices, which is the two triangles.
				emblemShader.DrawFrame(renderer);

				renderer.Device.ImmediateContext.PixelShader.SetShaderResource(0, icon.bitmaps[bitmapIndex].GetShaderResourceView(renderer));
				renderer.GenericPixelShaderConstants.ShaderConstants[0] = GetTeamColor(renderer);
				renderer.HaloVertexShaderConstants.DrawFrame(renderer, true);
				renderer.GenericPixelShaderConstants.DrawFrame(renderer, true);

				renderer.Device.ImmediateContext.DrawIndexed(6, 0, 0);

				renderer.Device.ImmediateContext.OutputMerger.SetRenderTargets(renderer.DepthStencilView, renderer.GlobalBackBufferTarget);
			}
			return true;
		}

		/// <summary>
		/// Because every quad vertex has X = 0, Row1 has no effect. Local Y follows the yaw-rotated
		/// up vector and local Z stays world Z. With yaw 0, the quad spans world Y from -0.5 to 0.5
		/// and Z from 1.5 to 2.5 relative to the marker. The translation is taken from the marker's
		/// own position plus 2 on Z.
		/// </summary>
		private Matrix BillboardMatrix(Vector3 position, float cameraYaw)
		{
			var yawRotationMat = Matrix.RotationZ(cameraYaw);
			var right = Vector3.TransformCoordinate(Vector3.UnitX, yawRotationMat);
			var up = Vector3.TransformCoordinate(Vector3.UnitY, yawRotationMat);
			var ret = Matrix.Identity;
			ret.Row1 = new Vector4(-right, 0);
			ret.Row2 = new Vector4(up, 0);
			ret.Row3 = new Vector4(Vector3.UnitZ, 0);
			ret.TranslationVector = this.position.ToVector3() + new Vector3(0, 0, 2);
			return ret;
		}

		private model_block GetObjectModel(PrometheusRenderer renderer)
		{
			// Reads only the first runtime entry. No globals, or an empty runtime list, means no
			// model.
			if (renderer.MultiplayerGlobals == null || renderer.MultiplayerGlobals.runtime.Count == 0)
				return null;

			// uint.MaxValue serves as a "no item" marker. Every type other than the three in the
			// switch keeps it and returns null below.
			datum_index itemDefinitionDatum = unchecked((datum_index)uint.MaxValue);

			switch (type)
			{
				case e_type.ctf_flag_spawn:
					itemDefinitionDatum = renderer.MultiplayerGlobals.runtime[0].flag.Datum;
					break;

				case e_type.oddball_spawn:
					itemDefinitionDatum = renderer.MultiplayerGlobals.runtime[0].ball.Datum;
					break;

				case e_type.assault_bomb_spawn:
					itemDefinitionDatum = renderer.MultiplayerGlobals.runtime[0].da_bomb.Datum;
					break;
			}

			if (itemDefinitionDatum == unchecked((datum_index)uint.MaxValue))
				return null;

			var itemDefinition = (item_block)renderer.MultiplayerGlobals.TagCacheOwner.GetTagInstance(itemDefinitionDatum);
			if (itemDefinition == null)
				return null;

			// Resolves in two steps: the item tag from the multiplayer globals cache, then the
			// model that item references.
			return itemDefinition.TagCacheOwner.GetTagInstance<model_block>(itemDefinition.model.Datum);
		}

		private bitmap_block GetObjectIcon(PrometheusRenderer renderer, out int bitmapIndex)
		{
			// The chosen index selects an entry in the returned bitmap's bitmaps list, which
			// DrawFrame samples. Types outside the four cases return null, leaving bitmapIndex at
			// 0.
			bitmapIndex = 0;
			switch (type)
			{
				case e_type.ctf_flag_spawn:
					bitmapIndex = 2;
					break;

				case e_type.oddball_spawn:
					bitmapIndex = 4;
					break;

				case e_type.territories_flag:
					bitmapIndex = 7;
					break;

				case e_type.assault_bomb_spawn:
					bitmapIndex = 8;
					break;

				default:
					return null;
			}

			if (renderer.MatchGlobals == null || renderer.MatchGlobals.interface_tags.Count == 0)
				return null;

			// Every icon comes from the arrow_bitmap of the HUD globals referenced by the first
			// interface_tags entry of the match globals.
			var hudDefinition = renderer.MatchGlobals.TagCacheOwner.GetTagInstance<hud_globals_block>(renderer.MatchGlobals.interface_tags[0].hud_globals.Datum);
			if (hudDefinition == null)
				return null;

			var iconBitmap = hudDefinition.TagCacheOwner.GetTagInstance<bitmap_block>(hudDefinition.arrow_bitmap.Datum);
			if (iconBitmap == null)
				return null;

			return iconBitmap;
		}

		/// <summary>
		/// Performs the same HUD globals lookup as GetObjectIcon but ignores type and returns no
		/// bitmap index.
		/// </summary>
		private bitmap_block GetEmblemBitmapTag(PrometheusRenderer renderer)
		{
			if (renderer.MatchGlobals == null || renderer.MatchGlobals.interface_tags.Count == 0)
				return null;

			var hudDefinition = renderer.MatchGlobals.TagCacheOwner.GetTagInstance<hud_globals_block>(renderer.MatchGlobals.interface_tags[0].hud_globals.Datum);
			if (hudDefinition == null)
				return null;

			return hudDefinition.TagCacheOwner.GetTagInstance<bitmap_block>(hudDefinition.arrow_bitmap.Datum);
		}

		private Vector4 GetTeamColor(PrometheusRenderer renderer)
		{
			// Falls back to opaque white when the globals or the first universal entry are absent,
			// or when the designator lies beyond the team_colors list. For example, neutral (8)
			// with only 8 colours gives white.
			if (renderer.MultiplayerGlobals == null || renderer.MultiplayerGlobals.universal.Count == 0 || renderer.MultiplayerGlobals.universal[0].team_colors.Count <= (short)team_designator)
				return new Vector4(1, 1, 1, 1);

			// Builds the colour from the first universal entry's team colour, with alpha forced to
			// 1.
			return new Vector4(renderer.MultiplayerGlobals.universal[0].team_colors[(short)team_designator].color.ToVector3(), 1);
		}
	}
}
