/*
 * Holds an instance record plus its auto-path point list, which AddPoint fills.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
public class Instance 
{
    public void AddPoint(Vector3 p)
    {
        // Keeps a point only when |x| and |z| are both below 5000; y is not checked, so (4999,
        // 9999, -10) is kept.
        if (Mathf.Abs(p.x) < 5000 && Mathf.Abs(p.z) < 5000)
        {
            auto_war_points.Add(p);
        }
    }
    public int id;	//id
	public int inst_slow_motion_boss;	//副本BOSS减速检查
    public int inst_type;	//副本活动类型
    public int inst_scene;	//副本场景 
    public int auto_war;   //自动寻路类型
    public List<Vector3> auto_war_points = new List<Vector3>(); //自动寻路坐标点集合
}
}
