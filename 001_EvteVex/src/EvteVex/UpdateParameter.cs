using System;
using UnityEngine;

namespace EvteVex
{
	/// <summary>
	/// 更新参数
	/// </summary>
	public class UpdateParameter
	{
		/// <summary>
		/// 首帧
		/// </summary>
		public bool m_bFirstFrame;

		/// <summary>
		/// GameObject
		/// </summary>
		public GameObject m_uGameObject;

		/// <summary>
		/// 资源路径
		/// </summary>
		public string m_strResName;

		/// <summary>
		/// 存活时间
		/// </summary>
		public float mLiveTime;

		/// <summary>
		/// 起始时间
		/// </summary>
		public float m_BeginTime;
		
		/// <summary>
		/// 目标路径
		/// </summary>
		public Vector3 m_vDes;
		
		/// <summary>
		/// 目标对象
		/// </summary>
		public GameObject m_uTargetObject;

		/// <summary>
		/// 目标ID
		/// </summary>
		public UInt64 m_iTarget;
		
		/// <summary>
		/// 索引
		/// </summary>
		public int m_iIdx;
		
		/// <summary>
		/// 到达目标
		/// </summary>
		public bool m_bReachTarget;

		/// <summary>
		/// 执行击中操作
		/// </summary>
		public bool m_bOnHit;

		/// <summary>
		/// 是否执行
		/// </summary>
		public bool m_bEnd;

		/// <summary>
		/// 结束位置
		/// </summary>
		public Vector3 m_vEndPos;
	};
}
