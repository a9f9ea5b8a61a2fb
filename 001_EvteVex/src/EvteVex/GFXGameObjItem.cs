/*
 * Plain record of one effect: resource path, instance, attach target, height and countdown.
 */
using UnityEngine;

namespace EvteVex
{
	class GFXGameObjItem
	{
		// 必须为绝对路径
		public string resName = null;

		public GameObject mainGameObj = null;
		public GameObject attachTarget = null;
		public float attachHeight = 0.0f;

		public float countDown = 0.0f;
	}
}
