/*
 * Holds one shader pass's template layer, pass and implementation indices, an implementation
 * count, its shader_pass_block and a 68-by-10 float table.
 */
using GameToolsDotNet;
using GameToolsDotNet.Rendering;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Bitmaps;
using Force.Crc32;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Newtonsoft.Json;
using ImGuiNET;

using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;

namespace Mutation.Halo.TagGroups.Tags
{
	public class ShaderPassData
	{
		public int ShaderTemplateLayerIndex;
		public int ShaderTemplatePassIndex;
		public int ShaderTemplateImplementationIndex;
		public int ShaderTemplateImplementationCount;
		public int ShaderPassImplementationIndex;
		public shader_pass_block ShaderPassTag;
		public float[][] BitmapTransforms = new float[68][];

		public ShaderPassData()
		{
			// new float[68][] leaves 68 null rows; this loop gives each row its own zeroed
			// 10-float array, so any BitmapTransforms[i][j] with i below 68 and j below 10 can be
			// used without a null check.
			for (int i = 0; i < BitmapTransforms.Length; i++)
				BitmapTransforms[i] = new float[10];
		}
	}
}
