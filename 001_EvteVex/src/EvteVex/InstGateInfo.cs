/*
 * Plain data fields for an instance gate, with no behavior.
 */
using UnityEngine;
namespace EvteVex
{
	public class InstGateInfo
	{
		public int instMapId;
		public int instEndTime;
		public int instCheckMapId;
		public Vector3 instCheckPos;
		public bool bIsVaild;
	}
}
