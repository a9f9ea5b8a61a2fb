using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// The walkable area of a scene as a grid, read from a plain text map file: the first line
    /// is "originX originZ cellSize", each further line a row of cells along +x ('.' walkable,
    /// any other character blocked), rows going along +z. Without a map every point is walkable.
    /// </summary>
    public class WalkGrid
    {
        private float mOriginX;
        private float mOriginZ;
        private float mCellSize;
        private List<string> mRows = new List<string>();

        public static WalkGrid Load(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return null;
            }
            string[] lines = File.ReadAllLines(file);
            string[] head = lines.Length > 0 ? lines[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            WalkGrid grid = new WalkGrid();
            if (head.Length < 3 || !float.TryParse(head[0], out grid.mOriginX) || !float.TryParse(head[1], out grid.mOriginZ)
                || !float.TryParse(head[2], out grid.mCellSize) || grid.mCellSize <= 0f)
            {
                return null;
            }
            for (int i = 1; i < lines.Length; ++i)
            {
                grid.mRows.Add(lines[i].TrimEnd());
            }
            return grid;
        }

        public int ToCol(float x) { return Mathf.FloorToInt((x - mOriginX) / mCellSize); }

        public int ToRow(float z) { return Mathf.FloorToInt((z - mOriginZ) / mCellSize); }

        public Vector3 CellCenter(int col, int row, float y)
        {
            return new Vector3(mOriginX + (col + 0.5f) * mCellSize, y, mOriginZ + (row + 0.5f) * mCellSize);
        }

        public bool IsCellWalkable(int col, int row)
        {
            return row >= 0 && row < mRows.Count && col >= 0 && col < mRows[row].Length && mRows[row][col] == '.';
        }

        public bool IsWalkable(Vector3 pos)
        {
            return IsCellWalkable(ToCol(pos.x), ToRow(pos.z));
        }

        /// <summary>Whether the straight segment from a to b crosses only walkable cells.</summary>
        public bool IsLineWalkable(Vector3 a, Vector3 b)
        {
            return Vector3.Distance(StraightPoint(a, b), b) < 0.001f;
        }

        /// <summary>The furthest point from a towards b before the first blocked cell.</summary>
        public Vector3 StraightPoint(Vector3 a, Vector3 b)
        {
            float dist = Vector3.Distance(a, b);
            int steps = Mathf.Max(1, Mathf.CeilToInt(dist / (mCellSize * 0.25f)));
            Vector3 last = a;
            for (int i = 1; i <= steps; ++i)
            {
                Vector3 p = Vector3.Lerp(a, b, (float)i / steps);
                if (!IsWalkable(p))
                {
                    return last;
                }
                last = p;
            }
            return b;
        }

        /// <summary>The centre of the walkable cell nearest to pos, searched ring by ring.</summary>
        public bool NearestWalkable(Vector3 pos, int maxRing, ref Vector3 result)
        {
            int col = ToCol(pos.x), row = ToRow(pos.z);
            if (IsCellWalkable(col, row))
            {
                result = pos;
                return true;
            }
            for (int ring = 1; ring <= maxRing; ++ring)
            {
                float best = float.MaxValue;
                for (int dr = -ring; dr <= ring; ++dr)
                {
                    for (int dc = -ring; dc <= ring; ++dc)
                    {
                        if (Mathf.Max(Mathf.Abs(dr), Mathf.Abs(dc)) != ring || !IsCellWalkable(col + dc, row + dr))
                        {
                            continue;
                        }
                        Vector3 center = CellCenter(col + dc, row + dr, pos.y);
                        float d = (center - pos).sqrMagnitude;
                        if (d < best)
                        {
                            best = d;
                            result = center;
                        }
                    }
                }
                if (best < float.MaxValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A* over the 8-connected cells; the corners of the found way, start left out, end at dest.</summary>
        public List<Vector3> FindPath(Vector3 start, Vector3 dest)
        {
            int sc = ToCol(start.x), sr = ToRow(start.z), dc = ToCol(dest.x), dr = ToRow(dest.z);
            if (!IsCellWalkable(sc, sr) || !IsCellWalkable(dc, dr))
            {
                return null;
            }
            Dictionary<long, long> cameFrom = new Dictionary<long, long>();
            Dictionary<long, float> cost = new Dictionary<long, float>();
            SortedSet<(float, long)> open = new SortedSet<(float, long)>();
            long startKey = Key(sc, sr), destKey = Key(dc, dr);
            cost[startKey] = 0f;
            open.Add((0f, startKey));
            while (open.Count > 0)
            {
                (float f, long current) = open.Min;
                open.Remove(open.Min);
                if (current == destKey)
                {
                    break;
                }
                int cc = (int)(current >> 32), cr = (int)(current & 0xffffffff);
                for (int r = -1; r <= 1; ++r)
                {
                    for (int c = -1; c <= 1; ++c)
                    {
                        // A diagonal step needs both cells beside it free, so no corner is cut.
                        if ((r == 0 && c == 0) || !IsCellWalkable(cc + c, cr + r)
                            || !IsCellWalkable(cc + c, cr) || !IsCellWalkable(cc, cr + r))
                        {
                            continue;
                        }
                        long next = Key(cc + c, cr + r);
                        float g = cost[current] + ((r != 0 && c != 0) ? 1.4142f : 1f);
                        float old;
                        if (cost.TryGetValue(next, out old) && old <= g)
                        {
                            continue;
                        }
                        if (cost.ContainsKey(next))
                        {
                            open.Remove((old + Heuristic(cc + c, cr + r, dc, dr), next));
                        }
                        cost[next] = g;
                        cameFrom[next] = current;
                        open.Add((g + Heuristic(cc + c, cr + r, dc, dr), next));
                    }
                }
            }
            if (!cost.ContainsKey(destKey))
            {
                return null;
            }

            List<Vector3> cells = new List<Vector3>();
            for (long k = destKey; k != startKey; k = cameFrom[k])
            {
                cells.Add(CellCenter((int)(k >> 32), (int)(k & 0xffffffff), dest.y));
            }
            cells.Reverse();
            if (cells.Count > 0)
            {
                cells[cells.Count - 1] = dest;
            }

            // Keeps only the corners: a cell is dropped when the way past it is straight and free.
            List<Vector3> path = new List<Vector3>();
            Vector3 from = start;
            for (int i = 0; i < cells.Count; ++i)
            {
                if (i == cells.Count - 1 || !IsLineWalkable(from, cells[i + 1]))
                {
                    path.Add(cells[i]);
                    from = cells[i];
                }
            }
            if (path.Count == 0)
            {
                path.Add(dest);
            }
            return path;
        }

        private static long Key(int col, int row) { return ((long)col << 32) | (uint)row; }

        private static float Heuristic(int c0, int r0, int c1, int r1)
        {
            int dx = Mathf.Abs(c0 - c1), dz = Mathf.Abs(r0 - r1);
            return Mathf.Max(dx, dz) + 0.4142f * Mathf.Min(dx, dz);
        }
    }

    /// <summary>
    /// Finds ways over the scene's walkable map (DFSceneManager loads it with each scene).
    /// The ways are found at once, so the callback has run when FindWay returns.
    /// </summary>
    public class NavmeshPathFinder
    {
        private static NavmeshPathFinder _instance;

        // How far (in cells) the nearest walkable point is searched.
        private const int NEAREST_SEARCH_RINGS = 32;

        private WalkGrid mGrid;

        public static NavmeshPathFinder Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NavmeshPathFinder();
                }
                return _instance;
            }
        }

        /// <summary>Loads the scene's map file; without one the whole scene is open ground.</summary>
        public bool Init(string path)
        {
            mGrid = WalkGrid.Load(path);
            return mGrid != null;
        }

        public bool FindWay(Vector3 start, Vector3 dest, Action<List<Vector3>> callback, bool bSmooth = false)
        {
            List<Vector3> path = mGrid == null ? new List<Vector3> { dest } : mGrid.FindPath(start, dest);
            if (path == null)
            {
                return false;
            }
            if (callback != null)
            {
                callback(path);
            }
            return true;
        }

        public bool GetAroundRandomPoint(Vector3 center, float radius, ref Vector3 point)
        {
            Vector2 offset = UnityEngine.Random.insideUnitCircle * radius;
            Vector3 candidate = center + new Vector3(offset.x, 0f, offset.y);
            return GetNearestNavmeshPoint(candidate, ref point);
        }

        public bool GetNearestNavmeshPoint(Vector3 pos, ref Vector3 result)
        {
            if (mGrid == null)
            {
                result = pos;
                return true;
            }
            return mGrid.NearestWalkable(pos, NEAREST_SEARCH_RINGS, ref result);
        }

        /// <summary>The furthest walkable point on the straight way from start to dest.</summary>
        public Vector3 GetStraightPoint(Vector3 start, Vector3 dest)
        {
            return mGrid == null ? dest : mGrid.StraightPoint(start, dest);
        }
    }
}
