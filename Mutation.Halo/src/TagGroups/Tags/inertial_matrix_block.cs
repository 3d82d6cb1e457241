/*
 * Declares a nested block whose three RealVector3d rows form a 3×3 inertia matrix, each row
 * labelled with its terms for the editor.
 */
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(0x24, 0x24, 0x24, 0x0, 0x4, 0x2)]
    public class inertial_matrix_block
    {
        /// <summary>
        /// The off-diagonal terms repeat across rows (-xy in rows one and two), so the matrix is
        /// symmetric.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "yy+zz    -xy     -zx", "", "", "")]
        public RealVector3d yy_zz_____xy______zx;
        [EditorMarkUp(EditorMarkUpFlags.None, " -xy    zz+xx    -yz", "", "", "")]
        public RealVector3d __xy____zz_xx_____yz;
        [EditorMarkUp(EditorMarkUpFlags.None, " -zx     -yz    xx+yy", "", "", "")]
        public RealVector3d __zx______yz____xx_yy;
    };
}
