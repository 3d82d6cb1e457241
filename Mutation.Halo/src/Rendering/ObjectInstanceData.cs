/*
 * Holds per-object rendering state. One part is lighting taken from the lightmap, with fixed
 * defaults. Another is a bump direction for PRT lighting. The instance record ties a datum index
 * to its own lighting objects and a culled flag, so every new instance starts with the defaults
 * set here.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using SharpDX;
using System;

namespace Mutation.Halo.Rendering
{
    public class ObjectLightingData
    {
        // Static lightmap lighting info
        public Vector3 LightmapObjectAmbientColor;
        public Vector3 LightmapObjectDirectColor;
        public Vector3 LightmapObjectDirectVector;
        public Vector3 LightmapObjectIndirectColor;
        public Vector3 LightmapObjectIndirectVector;

        /// <summary>
        /// Four entries, created as zero vectors.
        /// </summary>
        public Vector3[] ObjectChangeColors = new Vector3[4];

        public ObjectLightingData()
        {
            LightmapObjectAmbientColor = new Vector3(.09f, .09f, .09f);
            LightmapObjectDirectColor = new Vector3(.12f, .12f, .12f);
            LightmapObjectIndirectColor = new Vector3(.09f, .09f, .09f);
            // Builds a direction from azimuth 0 and elevation -1.2566370964050293 radians. This
            // gives x = cos(-1.2566) ≈ 0.309, y = sin(0) · cos(-1.2566) = 0 and z = sin(-1.2566) ≈
            // -0.951, a unit vector pointing mostly along negative z.
            float x = (float)(Math.Cos(0d) * Math.Cos(-1.2566370964050293));
            float y = (float)(Math.Sin(0d) * Math.Cos(-1.2566370964050293));
            float z = (float)Math.Sin(-1.2566370964050293);
            LightmapObjectDirectVector = new Vector3(x, y, z);
            // The indirect light always points exactly opposite the direct light.
            LightmapObjectIndirectVector = -LightmapObjectDirectVector;
        }
    }

    public class PrtLightingData
    {
        public Vector3 BumpDirection;
    }

    /// <summary>
    /// Represents data about the current object instance
    /// </summary>
    public class ObjectInstanceData
    {
        #region Constants
        public const ushort ObjectInstanceDataSalt = 57717;
        #endregion

        #region Public Properties
        /// <summary>
        /// None until a datum is assigned.
        /// </summary>
        public datum_index Datum { get; set; } = datum_index.None;
        public ObjectLightingData LightingData { get; set; } = new ObjectLightingData();
        public PrtLightingData PrtLightingData { get; set; } = new PrtLightingData();
        public bool IsCulled { get; set; } = false;
        #endregion
    }
}
