/*
 * Names the vertex shader constant slots by position. Every member takes its implicit value from
 * declaration order, starting at 0, so WorldTransform1 is 0, VertexShaderTagConstant0 is 18,
 * VertexCompressionPositionMin is 170 and RemappedVertexInput15 is 207. Each constantNN member
 * carries its own value in its name, so the gaps between the named groups can be checked by eye.
 */
using Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;

namespace Mutation.Halo.Geometry.Shaders;

public enum VSConstant
{
	WorldTransform1,
	WorldTransform2,
	WorldTransform3,
	WorldTransform4,

	EyeRight,
	EyeUp,
	EyeForward,
	EyePosition,

	TexacumTexcoordDotVectorX,
	TexacumTexcoordDotVectorY,

	ScreenSpaceTransformScale,
	ScreenSpaceTransformOffset,

	/// <summary>
	/// These take values 12 to 17. Removing or reordering any member shifts every later value, and
	/// every later name then refers to a different slot.
	/// </summary>
	constant12, constant13, constant14, constant15, constant16, constant17,

	VertexShaderTagConstant0, VertexShaderTagConstant1,
	VertexShaderTagConstant2, VertexShaderTagConstant3,
	VertexShaderTagConstant4, VertexShaderTagConstant5,
	VertexShaderTagConstant6, VertexShaderTagConstant7,
	VertexShaderTagConstant8, VertexShaderTagConstant9,
	VertexShaderTagConstant10, VertexShaderTagConstant11,
	VertexShaderTagConstant12, VertexShaderTagConstant13,
	VertexShaderTagConstant14, VertexShaderTagConstant15,

	constant34, constant35, constant36, constant37, constant38, constant39,
	constant40, constant41, constant42, constant43, constant44, constant45,
	constant46, constant47, constant48, constant49, constant50, constant51,
	constant52, constant53, constant54, constant55, constant56, constant57,
	constant58, constant59, constant60, constant61, constant62, constant63,
	constant64, constant65, constant66, constant67, constant68, constant69,
	constant70, constant71, constant72, constant73, constant74, constant75,
	constant76, constant77, constant78, constant79, constant80, constant81,
	constant82, constant83, constant84, constant85, constant86, constant87,
	constant88, constant89, constant90, constant91, constant92, constant93,
	constant94, constant95, constant96, constant97, constant98, constant99,
	constant100, constant101, constant102, constant103, constant104, constant105,
	constant106, constant107, constant108, constant109, constant110, constant111,
	constant112, constant113, constant114, constant115, constant116, constant117,
	constant118, constant119, constant120, constant121, constant122, constant123,
	constant124, constant125, constant126, constant127, constant128, constant129,
	constant130, constant131, constant132, constant133, constant134, constant135,
	constant136, constant137, constant138, constant139, constant140, constant141,
	constant142, constant143, constant144, constant145, constant146, constant147,
	constant148, constant149, constant150, constant151, constant152, constant153,
	constant154, constant155, constant156, constant157, constant158, constant159,
	constant160, constant161, constant162, constant163, constant164, constant165,
	constant166, constant167, constant168, constant169,

	/// <summary>
	/// Following constant169, these three are 170, 171 and 172, and constant173 then resumes the
	/// count.
	/// </summary>
	VertexCompressionPositionMin,
	VertexCompressionPositionMax,
	VertexCompressionTexcoordsMinMax,

	constant173, constant174, constant175, constant176, constant177, constant178, constant179,
	constant180, constant181, constant182, constant183, constant184, constant185, constant186,
	constant187, constant188, constant189, constant190, constant191,

	/// <summary>
	/// The sixteen remapped inputs occupy 192 to 207, directly after constant191.
	/// </summary>
	RemappedVertexInput0, RemappedVertexInput1, RemappedVertexInput2,
	RemappedVertexInput3, RemappedVertexInput4, RemappedVertexInput5,
	RemappedVertexInput6, RemappedVertexInput7, RemappedVertexInput8,
	RemappedVertexInput9, RemappedVertexInput10, RemappedVertexInput11,
	RemappedVertexInput12, RemappedVertexInput13, RemappedVertexInput14,
	RemappedVertexInput15,
}
