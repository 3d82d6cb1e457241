/*
 * Describes one vertex input element. The register alias gives the shader semantic name and index
 * from VertexDeclaration's table, and the format's integer value indexes two parallel tables for a
 * packed size, a fixed size and a DXGI format.
 */
using SharpDX.DXGI;

namespace Mutation.Halo.Geometry
{
	public class VertexElement
	{

		// Format to size, fixed size.
		private static readonly (int, int)[] VertexFormatSizeTable =
		{
		(1 * 4,	4 * 4), // v3f
		(2 * 4,	4 * 4), // v4
		(3 * 4,	4 * 4), // v3x
		(4 * 4,	4 * 4), // v3w

		(1,	4 * 4), // u8x4
		(2,	4 * 4), // u16x2
		(3,	4 * 4), // fpB3
		(4,	4 * 4), // xRGB
		(2,	4 * 4), // fpF2
		(4,	4 * 4), // fpF4
		(6,	4 * 4), // v3f16
		(8,	4 * 4), // v4f16
		(2,	4 * 4), // s16x2
		(4,	4 * 4), // s16x4
		(6,	4 * 4), // v3s16x
		(8,	4 * 4), // v4s16x_
		(4,	4 * 4),
		(4,	4 * 4),
		};

		/// <summary>
		/// Indexed by the same (int)format as VertexFormatSizeTable, so both tables must keep the
		/// same order and length of 18 entries.
		/// </summary>
		private static readonly Format[] FixedVertexFormatTable =
		{
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,

			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
			SharpDX.DXGI.Format.R32G32B32A32_Float,
		};

		public VertexInputRegisterAlias InputRegister { get; private set; }
		public string SemanticName { get; private set; }
		public int SemanticIndex { get; private set; }
		public VertexElementFormat Format { get; private set; }
		public Format FixedFormat { get; private set; }
		public int Size { get; private set; }
		/// <summary>
		/// Byte size after expansion to four 32-bit floats: 16 for real elements, 0 for skips.
		/// </summary>
		public int FixedSize { get; private set; }
		public bool FakeElement { get; private set; }

		public VertexElement(VertexInputRegisterAlias inputRegister, VertexElementFormat format, bool fakeElement = false)
		{
			InputRegister = inputRegister;
			SemanticName = VertexDeclaration.VertexRegisterSemantics[inputRegister].Item1;
			SemanticIndex = VertexDeclaration.VertexRegisterSemantics[inputRegister].Item2;
			Format = format;
			// This lookup runs before the va_skip branch, so even a skip's format value must be
			// below 18.
			FixedFormat = FixedVertexFormatTable[(int)format];
			FakeElement = fakeElement;

			if (InputRegister == VertexInputRegisterAlias.va_skip)
			{
				// A skip uses the format's integer value as a byte count: value 8 gives Size 8 and
				// FixedSize 0.
				Size = (int)format;
				FixedSize = 0;
			}
			else
			{
				// For example, format value 5 gives Size 2 and FixedSize 16.
				Size = VertexFormatSizeTable[(int)format].Item1;
				FixedSize = VertexFormatSizeTable[(int)format].Item2;
			}
		}
	}
}
