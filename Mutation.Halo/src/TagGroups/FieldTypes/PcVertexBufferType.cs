/*
 * Byte codes for PC vertex stream formats. The codes are sparse, so casting an unlisted byte
 * yields an unnamed value, and they differ from the Xbox codes of the same name.
 */
namespace Mutation.Halo.TagGroups.FieldTypes;

public enum PcVertexBufferType : byte
{
	Position_Uncompressed = 1, //(24) 3 floats XYZ 
	PositionBoned1_Uncompressed = 2, //(48)   
	PositionSkinned2Wt_Uncompressed = 4,
	PositionSkinned3Wt_Uncompressed = 6,

	Texcoord_Uncompressed = 23, //(8)  2 Floats, UV

	NormalBinormalTangent_Uncompressed = 25, //(36)  

	SecondaryTexcoord_Uncompressed = 29, //(8)

	PrimaryLightmapColor_UByte4 = 46,    //(4)
	IncidentRadiosity_Uncompressed = 47, //(28)
}
