/*
 * Byte codes for Xbox vertex stream formats, mostly in uncompressed and compressed pairs one
 * apart, such as 24 and 25. Names shared with PcVertexBufferType carry different codes, so the two
 * enums must not be cast into each other.
 */
namespace Mutation.Halo.TagGroups.FieldTypes;

public enum XboxVertexBufferType : byte
{
	Position_Uncompressed = 1, //(12)
	Position_Compressed = 2, //(6)

	PositionBoned1_Compressed = 4, //(6)
	PositionSkinned2Wt_Compressed = 6,    //(8)  
	PositionSkinned3Wt_Compressed = 8,    //(12) 
	PositionSkinned4Wt_Compressed = 10,   //(14) 
	Texcoord_Uncompressed = 24, //(8)
	/// <summary>
	/// Two 16-bit halves make up the 4 bytes noted here.
	/// </summary>
	Texcoord_Compressed = 25, //(4) 2 Half (Float16) values packed (4 bytes)

	NormalBinormalTangent_Uncompressed = 26, //(24)
	NormalBinormalTangent_Compressed = 27, //(8)

	SecondaryTexcoord_Uncompressed = 30, //(8)
	SecondaryTexcoord_Compressed = 31, //(4)

	PrimaryLightmapColor_UByte3 = 47, //lightmap

	IncidentRadiosity_Compressed = 48, // (7)  Secondary light color	

	DecoratorVertex_Compressed = 51,//(8)
	DecalDecoratorVertex = 53,
	SpriteDecoratorVertex_Compressed = 55,

	PcaData_Compressed = 57,   //(13)
}
