/*
 * Holds a region's id, name, recommended flag and server list, and sorts regions by numeric id.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections;
using System.Xml.XPath;

namespace EvteVex
{
    public class RegoinData
    {
        public string mID;
        public string mName;
        public bool mIsRecommend;
        public List<ServerData> mServerData = new List<ServerData>();
    }

    public class RegoinComparer : IComparer<RegoinData>
    {
        // ID小的排在上面
        public int Compare(RegoinData x, RegoinData y)
        {
            // Ids are compared as integers, so "9" sorts before "10". A non-numeric id makes
            // int.Parse throw.
            return int.Parse(x.mID).CompareTo(int.Parse(y.mID));
        }
    }
}
