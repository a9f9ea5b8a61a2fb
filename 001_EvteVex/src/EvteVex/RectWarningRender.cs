/*
 * Builds a flat rectangle on the XZ plane for a warning area, loading the same prefab name as the
 * sector render. SetParams takes a half-width and a depth, and rebuilds the mesh only when either
 * value changes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
	/// <summary>
	/// 矩形警报渲染  
	/// </summary>
	public class RectWarningRender : WarningRenderBase
	{
		const string RECT_NAME = "sectorrender";
		public RectWarningRender():
			base()
		{

		}

		public override string PREFAB_NAME
		{
			get { return RECT_NAME; }
		}
		float mWidth = 1, mHeight = 1;
		public override bool SetParams(float p1, float p2)
		{
			// p1 is a half-width, so p1 = 1.5 and p2 = 4 give a rectangle from x = -1.5 to 1.5 and
			// from z = 0 to 4.
			float w = p1 * 2, h = p2;
			if (w != mWidth || h != mHeight)
			{
				mWidth = w;
				mHeight = h;
				CreateMesh();
				return true;
			}
			return false;
		}

		protected override void CreateMesh()
		{
			List<Vector3> vTerrianVertices = new List<Vector3>();
			List<Vector2> vTerrianUVs = new List<Vector2>();

			// The near edge lies on the object's origin and the shape extends forward along +z,
			// centred on x.
			vTerrianVertices.Add(new Vector3(-mWidth / 2, 0f, 0f));
			vTerrianVertices.Add(new Vector3(-mWidth / 2, 0f, mHeight));
			vTerrianVertices.Add(new Vector3(mWidth / 2, 0f, mHeight));
			vTerrianVertices.Add(new Vector3(mWidth / 2, 0f, 0f));

			vTerrianUVs.Add(new Vector2(0f, 0f));
			vTerrianUVs.Add(new Vector2(0f, 1f));
			vTerrianUVs.Add(new Vector2(1f, 1f));
			vTerrianUVs.Add(new Vector2(1f, 0f));



			// Triangles 0-1-2 and 0-2-3 run clockwise seen from above, so the face points up for
			// Unity's culling.
			int[] tri = new int[6] { 0, 1, 2, 0, 2, 3 };
			mMesh.vertices = vTerrianVertices.ToArray();
			mMesh.uv = vTerrianUVs.ToArray();
			mMesh.triangles = tri;
		}
	}
}
