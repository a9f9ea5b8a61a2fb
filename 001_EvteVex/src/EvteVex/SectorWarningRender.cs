/*
 * Builds a flat fan-shaped mesh on the XZ plane for a sector warning, centred on the local +z
 * axis. SetParams takes an angle in degrees and a radius, and rebuilds the mesh only when either
 * differs from the stored values. The fan is a centre vertex plus rim vertices every 2 degrees,
 * with UVs placing the rim on a circle inscribed in the texture.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvteVex
{
    using System.Collections.Generic;
    using UnityEngine;
    
    /// <summary>
    /// 扇形警报渲染  
    /// </summary>
    public class SectorWarningRender : WarningRenderBase
    {
        float mAngle;
        float mRadius;
        const string SECTOR_NAME = "sectorrender";
        public SectorWarningRender() :
            base()
        {
            
        }

        public override string PREFAB_NAME
        {
            get { return SECTOR_NAME; }
        }

        public override bool SetParams(float p1, float p2)
        {
            float ag = p1, rad = p2;
            if (mAngle != ag || mRadius != rad)
            {
                mAngle = ag;
                mRadius = rad;
                CreateMesh();
                return true;
            }
            return false;
        }

        protected override void CreateMesh()
        {
            List<Vector3> vTerrianVertices = new List<Vector3>();
            List<Vector2> vTerrianUVs = new List<Vector2>();

            vTerrianVertices.Add(Vector3.zero);
            vTerrianUVs.Add(new Vector2(0.5f, 0.5f));
            // For angle 90 this gives 46 rim points (-45, -43, ..., 45); an angle that is not an
            // even number of degrees stops the last point short of +angle/2, and angle 0 gives one
            // rim point and no triangles.
            for (float i = -mAngle / 2; i <= mAngle / 2; i += 2)
            {
                Quaternion q = Quaternion.Euler(0, i, 0);

                vTerrianVertices.Add(q * Vector3.forward.normalized * mRadius);
                // The vertex direction is (sin i, 0, cos i), and the UV follows it on a radius-0.5
                // circle: i = 0 gives (0.5, 1), i = 90 gives (1, 0.5).
                vTerrianUVs.Add(new Vector2((Mathf.Sin(i * Mathf.Deg2Rad) / 2 + 0.5f), (Mathf.Cos(i * Mathf.Deg2Rad) / 2 + 0.5f)));
            }

            // Each pair of neighbouring rim vertices forms one triangle with the centre, so 46 rim
            // points give 45 triangles and 135 indices.
            int[] tri = new int[(vTerrianVertices.Count - 2) * 3];
            for (int i = 0; i < vTerrianVertices.Count - 2; i++)
            {
                tri[i * 3 + 0] = 0;
                tri[i * 3 + 1] = i + 1;
                tri[i * 3 + 2] = i + 2;
            }

            // Clearing first lets the new vertex count be smaller than the old one without the old
            // triangles indexing past the new vertex array.
            mMesh.Clear();
            mMesh.vertices = vTerrianVertices.ToArray();
            mMesh.uv = vTerrianUVs.ToArray();
            mMesh.triangles = tri;
        }


    }
}
