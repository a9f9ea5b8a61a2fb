using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace EvteVex
{
    public class MapDataPathNode
    {
        public Vector3 mPos;
    }

    /// <summary>A path laid out in the scene's map data: its way points, or the control points it is drawn through.</summary>
    public class MapDataCustomPathConfig
    {
        public int mId;
        public List<MapDataPathNode> mPathNodes = new List<MapDataPathNode>();
        public List<MapDataPathNode> mControlNodes = new List<MapDataPathNode>();
    }

    /// <summary>
    /// The scene's client map data, loaded with each scene: the custom paths (client config,
    /// plain text lines "pathId P|C x y z", P a way point, C a control point) and the strict
    /// walkable map (reach config, the WalkGrid format).
    /// </summary>
    public class MapDataMan
    {
        private static MapDataMan _instance;

        // How far (in cells) the nearest strictly walkable point is searched.
        private const int NEAREST_SEARCH_RINGS = 8;

        private readonly Dictionary<int, MapDataCustomPathConfig> mCustomPaths = new Dictionary<int, MapDataCustomPathConfig>();
        private WalkGrid mStrictMap;

        public static MapDataMan Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MapDataMan();
                }
                return _instance;
            }
        }

        public void Init(string clientConfigFile, string reachConfigFile)
        {
            mCustomPaths.Clear();
            if (!string.IsNullOrEmpty(clientConfigFile) && File.Exists(clientConfigFile))
            {
                foreach (string line in File.ReadAllLines(clientConfigFile))
                {
                    string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    int id;
                    float x, y, z;
                    if (f.Length < 5 || !int.TryParse(f[0], out id) || !float.TryParse(f[2], out x)
                        || !float.TryParse(f[3], out y) || !float.TryParse(f[4], out z))
                    {
                        continue;
                    }
                    MapDataCustomPathConfig path;
                    if (!mCustomPaths.TryGetValue(id, out path))
                    {
                        path = new MapDataCustomPathConfig { mId = id };
                        mCustomPaths[id] = path;
                    }
                    MapDataPathNode node = new MapDataPathNode { mPos = new Vector3(x, y, z) };
                    (f[1] == "C" ? path.mControlNodes : path.mPathNodes).Add(node);
                }
            }
            mStrictMap = WalkGrid.Load(reachConfigFile);
        }

        public MapDataCustomPathConfig GetCustomPathById(int id)
        {
            MapDataCustomPathConfig path;
            return mCustomPaths.TryGetValue(id, out path) ? path : null;
        }

        public bool GetNearestPointFromStrictMap(Vector3 pos, ref Vector3 result)
        {
            return mStrictMap != null && mStrictMap.NearestWalkable(pos, NEAREST_SEARCH_RINGS, ref result);
        }

        public bool IsPositionWalkable(Vector3 pos)
        {
            return mStrictMap == null || mStrictMap.IsWalkable(pos);
        }
    }
}
