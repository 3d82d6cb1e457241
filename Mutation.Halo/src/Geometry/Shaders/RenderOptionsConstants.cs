/*
 * Sixteen-byte struct with sequential layout holding one Vector4 wireframe color; kSizeOf fixes
 * the layout size.
 */
using SharpDX;
using System.Runtime.InteropServices;

namespace Mutation.Halo.Geometry.Shaders
{
	[StructLayout(LayoutKind.Sequential, Size = kSizeOf)]
	public struct RenderOptionsConstants
	{
		public const int kSizeOf = 16;

		public const int kIdentifier = 1380930371;

		public Vector4 gWireframeColor;
	}
}
