/*
 * Static helpers for placing HUD elements over actors: a head height taken from a
 * CharacterController (3 when there is none), a depth-based scale factor, and a mapping of a world
 * point from the main camera into the current UI camera's space.
 */
using UnityEngine;


namespace EvteVex
{
	internal class GUIHudHelper
	{
		public static float GetGameObjectHeight(GameObject gameObject)
		{
			CharacterController component = gameObject.GetComponent<CharacterController>();
			if (component != null)
			{
				// A capsule shorter than its diameter has its top at center plus radius; height 1
				// and radius 0.6 give center.y + 0.6.
				if (component.height < 2f * component.radius)
				{
					return component.center.y + component.radius;
				}
				return component.center.y + component.height / 2f;
			}
			return 3f;
		}

		public static float GetScaleCoefficient(Vector3 camPos, Vector3 camNormForward, Vector3 vec)
		{
			Vector3 lhs = vec - camPos;
			// Depth along the view axis times 0.1; a point 20 units in front gives 2.
			return Mathf.Abs(Vector3.Dot(camNormForward, lhs)) * 0.1f;
		}

		public static Vector3 TransferFromMainCameraToUICamera(Vector3 vec)
		{
			Camera mainCamera = Singleton<Game>.Instance.GameCamera.MainCamera;
			Camera currentCamera = UICamera.currentCamera;
			if (currentCamera == null)
			{
				return Vector3.zero;
			}
			Vector3 position = mainCamera.WorldToViewportPoint(vec);
			Vector3 result = currentCamera.ViewportToWorldPoint(position);
			// A negative viewport z means the point is behind the main camera; such results get z
			// = 100000.
			if (position.z < 0f)
			{
				result.z = 100000f;
			}
			return result;
		}
	}
}
