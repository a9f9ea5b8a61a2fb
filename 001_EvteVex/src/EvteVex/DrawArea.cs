using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// An area to draw in: points given on the canvas (canvasMin..canvasMax) are placed in
    /// min..max. DrawArea3D adds depth and a matrix.
    /// </summary>
    public class DrawArea
    {
        public Vector3 min;
        public Vector3 max;
        public Vector3 canvasMin = Vector3.zero;
        public Vector3 canvasMax = Vector3.one;

        public DrawArea(Vector3 min, Vector3 max)
        {
            this.min = min;
            this.max = max;
        }

        public virtual Vector3 Point(Vector3 p)
        {
            return Vector3.Scale(new Vector3((p.x - canvasMin.x) / (canvasMax.x - canvasMin.x), (p.y - canvasMin.y) / (canvasMax.y - canvasMin.y), 0f), max - min) + min;
        }
    }
}
