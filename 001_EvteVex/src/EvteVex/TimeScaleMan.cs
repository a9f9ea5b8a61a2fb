/*
 * Combines named time-scale controllers into Unity's global Time.timeScale. Each controller holds
 * one factor, and the global scale is the product of the factors of all registered controllers.
 * That product is recomputed whenever a factor actually changes, a controller is removed, or all
 * controllers are cleared. Scale is a coroutine that fades one controller's factor over real
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex {
	public class TimeScaleMan : Bean<TimeScaleMan>
	{
		Dictionary<string, Controller> controllers = new Dictionary<string, Controller>();
			
		public void Clear()
		{
			controllers.Clear();
			RefreshTimeScale();
		}

		/// <summary>
		/// A new name gets a controller with factor 1, so asking for one never changes the global
		/// scale by itself.
		/// </summary>
		public Controller GetController(string name)
		{
			if (controllers.ContainsKey(name))
				return controllers[name];
			Controller control = new Controller();
			controllers[name] = control;
			return control;
		}

		void RefreshTimeScale()
		{
			// Starts at 1, so an empty dictionary restores normal speed; factors 0.5 and 2 give 1.
			float newTimeScale = 1;
			using (var co = controllers.GetEnumerator())
			{
				while (co.MoveNext())
				{
					if (co.Current.Value != null)
					{
						newTimeScale *= co.Current.Value.TimeScale;
					}
				}
			}
			Time.timeScale = newTimeScale;
		}

		public class Controller
		{
			float timeScale = 1;

			public float TimeScale
			{
				get{ return timeScale; }
				set
				{
					// Only a real change reaches the singleton's recompute, so setting the same
					// value repeatedly costs nothing.
					if (timeScale != value)
					{
						timeScale = value;
						Bean<TimeScaleMan>.Instance.RefreshTimeScale();
					}
				}
			}
		}


		public void RemoveController(string name)
		{
			controllers.Remove (name);
			RefreshTimeScale ();
		}
		
		public IEnumerator Scale(string controllerName, float toScale, float realDuration)
		{
			Controller control = GetController (controllerName);
			float fromScale = control.TimeScale;
			float lastTime = Time.unscaledTime;
			float duration = realDuration;
			// Time.unscaledTime advances in real seconds, so the fade counts real seconds
			// whatever the global scale is, including 0.
			while (duration>0)
			{
				float dt = Time.unscaledTime - lastTime;
				lastTime = Time.unscaledTime;
				duration -= dt;
				// Once duration drops below zero the fraction passes 1, and Mathf.Lerp clamps it,
				// so the last frame lands exactly on toScale. With realDuration 0 the loop never
				// runs and the factor is left unchanged.
				control.TimeScale = Mathf.Lerp (fromScale,toScale,(realDuration-duration)/realDuration);
				yield return null;
			}
		}
	}
}
