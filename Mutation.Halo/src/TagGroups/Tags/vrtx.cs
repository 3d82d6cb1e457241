/*
 * Builds and binds Direct3D 11 vertex shaders for a vertex shader tag, with one shader per
 * geometry classification. InitializeGraphics runs once per classification, guarded by
 * shaderCreationAttemptMade. It fills that classification's input mapping, compiles the tag's own
 * shader code, and compiles a .vsh file from the Shaders folder beside the assembly only when that
 * first compile fails. DrawFrame triggers this setup lazily, then builds an input layout from the
 * mapping and bytecode and sets the shader. GetFixedGeometryClassification turns a geometry
 * section's classification and a part's type into the classification value used to index these
 * blocks.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;
using Mutation.Halo.TagGroups.FieldTypes;

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D11;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// One entry per geometry classification, indexed by the GeometryClassification value. The
	/// fields marked NonTagField are runtime state that InitializeGraphics fills, not data read
	/// from the tag.
	/// </summary>
	[TagBlockDefinition(28, 36, 44, 0, 4, 12)]
	public class vertex_shader_classification_block
	{
		/// <summary>
		/// Stays null when no shader was produced, and DrawFrame then refuses to draw.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonTagField)]
		public VertexShader vertexShader;

		[TagFieldFlags(TagFieldFlags.NonTagField)]
		public byte[] vertexShaderByteCode;

		/// <summary>
		/// Has 21 slots indexed by each compiled_shader_xbox entry's data value, each holding that
		/// entry's position or -1. For example, entries with data 0 and 3 give mapping[0]=0,
		/// mapping[3]=1, and -1 everywhere else.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonTagField)]
		public int[] inputMapping;

		/// <summary>
		/// Set before compiling, so a failed classification is not recompiled on every frame.
		/// </summary>
		[TagFieldFlags(TagFieldFlags.NonTagField)]
		public bool shaderCreationAttemptMade = false;

		[Padding(PaddingType.Padding, 4)]
		public byte[] _padding0 = new byte[4];

		[EditorMarkUp(EditorMarkUpFlags.None, "compiled shader pc", "", "", "")]
		[TagData(8192, 4, "c_vertex_shader_classification::k_maximum_vertex_shader_size")]
		[EngineVersion(EngineVersion.Halo2Vista)]
		public TagData compiled_shader_pc = new TagData();

		[EditorMarkUp(EditorMarkUpFlags.None, "compiled shader xbox", "", "", "")]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public tag_block<compiled_shader_block> compiled_shader_xbox = new tag_block<compiled_shader_block>();

		[EditorMarkUp(EditorMarkUpFlags.None, "code", "", "", "")]
		[TagData(65535, 4, "UNSIGNED_SHORT_MAX")]
		public TagData code = new TagData();

		[Padding(PaddingType.Padding, 8)]
		[EngineVersion(EngineVersion.Halo2Xbox)]
		public byte[] _padding1 = new byte[8];
	}

	[TagGroupDefinition(12, 16, 20, 0, @"vrtx", @"", @"vertex_shader")]
	[TagBlockDefinition(12, 16, 20, 0, 4, 1)]
	public class vertex_shader_block : TagInstance, IRenderable
	{
		public enum e_platform : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "pc", "", "", "")]
			pc = 0,

			[EditorMarkUp(EditorMarkUpFlags.None, "xbox", "", "", "")]
			xbox = 1,
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "platform", "", "", "")]
		public e_platform platform;

		[EditorMarkUp(EditorMarkUpFlags.None, "output swizzles", "", "", "")]
		[EngineVersion(EngineVersion.Halo2Vista)]
		public int output_swizzles;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.None, "geometry classifications", "", "", "")]
		public tag_block<vertex_shader_classification_block> geometry_classifications = new tag_block<vertex_shader_classification_block>();

		public bool InitializeGraphics(RenderManager manager, params object[] args)
		{
			GeometryClassification gc = (GeometryClassification)args[0];

			if (!geometry_classifications[(int)gc].shaderCreationAttemptMade)
			{
				// Set first, so later calls skip setup even when both compiles below fail.
				geometry_classifications[(int)gc].shaderCreationAttemptMade = true;

				#region Set Input Mapping
				geometry_classifications[(int)gc].inputMapping = new int[21];
				for (int i = 0; i < geometry_classifications[(int)gc].inputMapping.Length; i++)
					geometry_classifications[(int)gc].inputMapping[i] = -1;

				// Each data value must lie in 0..20 or the indexing throws. If two entries share a
				// value, the later position wins.
				for (int i = 0; i < geometry_classifications[(int)gc].compiled_shader_xbox.Count; i++)
				{
					int index = geometry_classifications[(int)gc].compiled_shader_xbox[i].data;
					geometry_classifications[(int)gc].inputMapping[index] = i;
				}

				#endregion

				// The fallback file is tried only when this returns false. When the tag has no
				// code it returns true with a null shader, so no fallback is attempted.
				if (!InitializeVertexShader(manager, geometry_classifications[(int)gc], gc, out geometry_classifications[(int)gc].vertexShader, out geometry_classifications[(int)gc].vertexShaderByteCode))
				{
					if (!CompileFallbackShader(manager, gc, out geometry_classifications[(int)gc].vertexShader, out geometry_classifications[(int)gc].vertexShaderByteCode))
					{
						DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Vertex shader '{0}' for geometry classification {1} not supported", GetFullTagPath(), gc));
						// The flag stays set, so later calls return true with a null shader.
						// DrawFrame's null check then stops the draw.
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// args[0] must be the GeometryClassification and args[1] the VertexBuffer array. The
		/// manager must be a PrometheusRenderer or the cast throws.
		/// </summary>
		public bool DrawFrame(RenderManager manager, params object[] args)
		{
			PrometheusRenderer r = (PrometheusRenderer)manager;
			GeometryClassification gc = (GeometryClassification)args[0];
			VertexBuffer[] vertexBuffers = (VertexBuffer[])args[1];
			
			// A classification whose code is empty throws here before any setup is tried.
			if (geometry_classifications[(int)gc].code.Size == 0)
				throw new Exception("Vertex shader not implemented");

			if (!geometry_classifications[(int)gc].shaderCreationAttemptMade)
			{
				// The same args are forwarded, so InitializeGraphics reads the classification from
				// args[0].
				if(!InitializeGraphics(manager, args))
					return false;
			}

			if (geometry_classifications[(int)gc].vertexShader == null)
				return false;

			#region Create Input Layout and Set Current Shader

			InputLayout inputLayout;
			// A new layout is built on every call. The shader bytecode is passed because Direct3D
			// 11 checks an input layout against the shader's input signature.
			r.CreateVertexDeclaration(geometry_classifications[(int)gc].inputMapping, geometry_classifications[(int)gc].vertexShaderByteCode, out inputLayout, vertexBuffers);
			manager.Device.ImmediateContext.InputAssembler.InputLayout = inputLayout;

			manager.Device.ImmediateContext.VertexShader.Set(geometry_classifications[(int)gc].vertexShader);

			#endregion

			return true;
		}

		#pragma warning disable

		public void CleanupGraphics(RenderManager manager, object context = null)
		{
		}

		/// <summary>
		/// Always reports visible, so this object is never culled.
		/// </summary>
		public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
		{
			return true;
		}

		public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
		{
		}

		#pragma warning restore

		/// <summary>
		/// Returns true with both outputs null when there is no code, and false only on compile
		/// errors. The outputs are set only on success.
		/// </summary>
		private bool InitializeVertexShader(RenderManager manager, vertex_shader_classification_block classificationBlock, GeometryClassification classification, out VertexShader vertexShader, out byte[] vertexByteCode)
		{
			vertexShader = null;
			vertexByteCode = null;

			string projectDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			// Include directives in the shader resolve against the Shaders folder beside the
			// running assembly.
			ShaderIncludeResolver includeResolver = new ShaderIncludeResolver(projectDir + @"\Shaders");

			// No shader code to compile
			if(classificationBlock.code.Data.Length == 0)
			{
				DebugLog.WriteLine(DebugLogLevel.Debug, string.Format("Geometry classification '{0}' for '{1}' has no shader code", classification, GetFullTagPath()));
				return true;
			}

			byte[] jitShaderCode = VertexShaderJIT.JITShaderCode(GetFullTagPath(), classificationBlock, null);
			// A tag path whose file name is "foo" with classification World gives "foo_World". The
			// name labels compiler messages and the shader's debug name.
			string sourceName = string.Format("{0}_{1}", Path.GetFileNameWithoutExtension(GetFullTagPath()), classification);
			
			// Compile from shader code
			CompilationResult result = ShaderBytecode.Compile(jitShaderCode, "main", "vs_4_0", ShaderFlags.Debug, EffectFlags.None, null, includeResolver, sourceName);

			if (result.HasErrors)
			{
				DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Failed to jit geometry classification '{0}' for '{1}':", classification, GetFullTagPath()));
				DebugLog.WriteLine(DebugLogLevel.Error, result.Message);
				// Breaks into the debugger only in debug builds. Release builds just return false.
				Debug.Assert(false);

				return false;
			}

			// Compiled with warnings
			if (result.Message != null)
			{
				// A message without errors is treated as warnings. It is logged, and the shader is
				// still created.
				DebugLog.WriteLine(DebugLogLevel.Warning, string.Format("Geometry classification '{0}' for '{1}' compiled with warnings, see debug messages", classification, GetFullTagPath()));
				DebugLog.WriteLine(DebugLogLevel.Debug, result.Message);
			}

			vertexShader = new VertexShader(manager.Device, result.Bytecode, null);
			vertexShader.DebugName = sourceName;
			// The bytecode is kept because DrawFrame needs it to create the input layout.
			vertexByteCode = result.Bytecode;

			return true;
		}

		/// <summary>
		/// Reads Shaders\&lt;TagFilePath&gt;\&lt;classification&gt;.vsh under the assembly's
		/// folder. For example, TagFilePath "a\b" with classification Rigid gives
		/// Shaders\a\b\Rigid.vsh.
		/// </summary>
		private bool CompileFallbackShader(RenderManager manager, GeometryClassification classification, out VertexShader vertexShader, out byte[] vertexByteCode)
		{
			vertexShader = null;
			vertexByteCode = null;

			// Check if file exists
			if(!CheckIfShaderExists(TagFilePath, classification))
			{
				DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Fallback shader for geometry classification '{0}' in tag '{1}' not found", classification, GetFullTagPath()));
				return false;
			}

			string projectDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			ShaderIncludeResolver includeResolver = new ShaderIncludeResolver(projectDir + @"\Shaders");

			CompilationResult result = ShaderBytecode.CompileFromFile(projectDir + string.Format(@"\Shaders\{0}\{1}.vsh", TagFilePath, classification), "main", "vs_4_0", ShaderFlags.Debug, EffectFlags.None, null, includeResolver);

			if (result.HasErrors)
			{
				DebugLog.WriteLine(DebugLogLevel.Error, string.Format("Fallback shader failed to compile: geometry classification '{0}' for '{1}':", classification, GetFullTagPath()));
				DebugLog.WriteLine(DebugLogLevel.Error, result.Message);
				Debug.Assert(false);

				return false;
			}

			// Compiled with warnings
			if (result.Message != null)
			{
				DebugLog.WriteLine(DebugLogLevel.Warning, string.Format("Fallback shader geometry classification '{0}' for '{1}' compiled with warnings, see debug messages", classification, GetFullTagPath()));
				DebugLog.WriteLine(DebugLogLevel.Debug, result.Message);
			}

			vertexShader = new VertexShader(manager.Device, result.Bytecode, null);
			// Unlike the compiled tag code, this debug name has no classification suffix.
			vertexShader.DebugName = Path.GetFileNameWithoutExtension(GetFullTagPath());
			vertexByteCode = result.Bytecode;

			return true;
		}

		/// <summary>
		/// Builds the same path as CompileFallbackShader. Because it is static, callers can check
		/// for a fallback file without a tag instance.
		/// </summary>
		public static bool CheckIfShaderExists(string tagPath, GeometryClassification geometryClassification)
		{
			string projectDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			return File.Exists(projectDir + string.Format(@"\Shaders\{0}\{1}.vsh", tagPath, geometryClassification));
		}

		public static GeometryClassification GetFixedGeometryClassification(global_geometry_section_info_struct_block sectionInfo, global_geometry_part_block_new part)
		{
			switch (sectionInfo.geometry_classification)
			{
				case global_geometry_section_info_struct_block.e_geometry_classification.worldspace:
					return GeometryClassification.World;
				case global_geometry_section_info_struct_block.e_geometry_classification.rigid:
					return GeometryClassification.Rigid;
				case global_geometry_section_info_struct_block.e_geometry_classification.rigid_boned:
					return GeometryClassification.RigidBoned;
				case global_geometry_section_info_struct_block.e_geometry_classification.skinned:

					int skinnedMaxNodesPerVertex = sectionInfo.opaque_max_nodes_vertex;
					// Part types ordered at or after transparent use the section's transparent
					// node limit instead of the opaque one.
					if (part.type >= global_geometry_part_block.e_type.transparent)
						skinnedMaxNodesPerVertex = sectionInfo.transparent_max_nodes_vertex;

					// Depends on the enum order. A limit of 2 yields the member two places after
					// Skinned_one_node.
					return GeometryClassification.Skinned_one_node + skinnedMaxNodesPerVertex;
			}

			// Any other section classification ends here.
			throw new NotSupportedException("Geometry classification not supported");
		}
	}
}
