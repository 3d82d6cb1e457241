/*
 * Texture formats of the console's Direct3D 8, as stored in bits 8-15 of a pixel container's
 * Format. LIN_ formats are stored row by row, the others swizzled (DXT formats in blocks).
 */
namespace Mutation.Halo.Native.DirectX
{
  public enum D3DFORMAT : uint
  {
    D3DFMT_L8 = 0x00,
    D3DFMT_AL8 = 0x01,
    D3DFMT_A4R4G4B4 = 0x04,
    D3DFMT_R5G6B5 = 0x05,
    D3DFMT_A8R8G8B8 = 0x06,
    D3DFMT_X8R8G8B8 = 0x07,
    D3DFMT_P8 = 0x0B,
    D3DFMT_DXT1 = 0x0C,
    D3DFMT_DXT2 = 0x0E,
    D3DFMT_DXT4 = 0x0F,
    D3DFMT_LIN_R5G6B5 = 0x11,
    D3DFMT_LIN_A8R8G8B8 = 0x12,
    D3DFMT_LIN_L8 = 0x13,
    D3DFMT_LIN_G8B8 = 0x17,
    D3DFMT_A8L8 = 0x1A,
    D3DFMT_LIN_AL8 = 0x1B,
    D3DFMT_LIN_A4R4G4B4 = 0x1D,
    D3DFMT_LIN_X8R8G8B8 = 0x1E,
    D3DFMT_LIN_A8L8 = 0x20,
    D3DFMT_G8B8 = 0x28,
    D3DFMT_LIN_A8B8G8R8 = 0x3F
  }
}
