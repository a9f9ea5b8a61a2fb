/*
 * Drives the scene sky through one ISkyInterface backend chosen by ESkyType: UniStormImplement for
 * EST_UNISTORM and UniSkyImplement otherwise. Init builds the backend on first use or on a type
 * change and reloads it on every call, and SkyManager's setters and Update forward only while a
 * backend exists. Each backend's Load starts a coroutine that loads a prefab bundle, clones it and
 * fetches its API component, and the setters change nothing until that component is found, so
 * values set before loading completes are lost. UniSkyImplement applies the scattering, star,
 * precipitation, cloud, glow and view-distance settings, and UniStormImplement the day and night
 * timing; each leaves the other group empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace EvteVex
{
    /// <summary>
    /// 天空控制器
    /// </summary>
	public class SkyManager : IDisposable
	{
		public enum ESkyType : uint
		{
			EST_UNISKY = 0,
			EST_UNISTORM = 1,
		};

		ESkyType mCurType = ESkyType.EST_UNISKY;
		ISkyInterface mImplement = null;
		bool bInited = false;

		public void Init(ESkyType eType)
		{
			// A new type replaces the sky; the same type loads it again for the new scene.
			if (mImplement == null || mCurType != eType)
			{
				// The old backend is released, destroying its sky object, before the new one is
				// created.
				Dispose();
				if (eType == ESkyType.EST_UNISTORM)
					mImplement = new UniStormImplement();
				else
					mImplement = new UniSkyImplement();
			}
			mCurType = eType;
			mImplement.Load();
			bInited = true;
		}

		/// <summary>
		/// mCurType is kept, but with mImplement null the next Init creates a fresh backend even
		/// for the same type.
		/// </summary>
		public void Dispose()
		{
            if (mImplement != null)
            {
                mImplement.Release();
                mImplement = null;
            }
		}

		public void SetScatteringRadius(float fRadius)
		{
			if (mImplement != null)
			{
				mImplement.SetScatteringRadius(fRadius);
			}
		}

		public void SetStarTexture(Texture2D tex)
		{
			if (mImplement != null)
			{
				mImplement.SetStarTexture(tex);
			}
		}

		public void SetPrecipitationLevel(float fLevel)
		{
			if (mImplement != null)
			{
				mImplement.SetPrecipitationLevel(fLevel);
			}
		}

		public void SetCloudCover(float fCover)
		{
			if (mImplement != null)
			{
				mImplement.SetCloudCover(fCover);
			}
		}

		public void SetGlowVariance(float fVar)
		{
			if (mImplement != null)
			{
				mImplement.SetGlowVariance(fVar);
			}
		}

		public void SetViewDistance(float fDis)
		{
			if (mImplement != null)
			{
				mImplement.SetViewDistance(fDis);
			}
		}

		public void SetDayBeginHour(int hour)
		{
			if (mImplement != null)
			{
				mImplement.SetDayBeginHour(hour);
			}
		}

		public void SetNightBeginHour(int hour)
		{
			if (mImplement != null)
			{
				mImplement.SetNightBeginHour(hour);
			}

		}

		public void SetDayLength(float fMin)
		{
			if (mImplement != null)
			{
				mImplement.SetDayLength(fMin);
			}
		}

		public void SetNightLength(float fMin)
		{
			if (mImplement != null)
			{
				mImplement.SetNightLength(fMin);
			}
		}

		public void Update()
		{
			if (mImplement != null)
			{
				mImplement.Update();
			}
		}
    }

    /// <summary>
    /// unisky的接口实现
    /// </summary>
    class UniSkyImplement : ISkyInterface
    {
        /// <summary>
        /// Clock speed in hours per second of game time: at 0.4 a full 24-hour cycle takes 60
        /// seconds. It applies only when mFixedTime is false; while that is true, Update leaves the
        /// time and the ambient light at their loaded values.
        /// </summary>
        float mSpeedOfTime = 0.4f;
        Color mAmbientColor = Color.white;
        bool mFixedTime = true;

        GameObject mSkyObject = null;
        Co.Breaker mBreaker = null;

        const string UNISKY_RES = "uniskyapi";

        UniSkyAPI mUniSkyApi = null;

        float mTimeOfDay = 0f;

        public void Load()
        {
            // Breaking the pending coroutine first keeps an older load from cloning a second sky
            // object after this one starts.
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }

            if (mSkyObject != null)
            {
                GameObject.Destroy(mSkyObject);
            }

            mSkyObject = null;
            mUniSkyApi = null;

            // The breaker handle is kept so that a later Load or Release can stop this load before
            // it finishes.
            LoadingCoroutine.PushCoroutine(LoadRes(), out this.mBreaker);
        }

        IEnumerator LoadRes()
        {
            // The finally block pairs MarkDelloc with MarkAlloc whether the iterator runs to its
            // end or is disposed early.
            try
            {
                Bean<ResourceMan>.Instance.MarkAlloc(UNISKY_RES, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                yield return Bean<ResourceMan>.Instance.WaitRes(UNISKY_RES, true);

                // If the bundle failed to load, mSkyObject stays null and no sky or API is set up.
                if (Bean<BundleLoader>.Instance.IsLoaded(UNISKY_RES))
                {
                    mSkyObject = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(UNISKY_RES);
                    OnLoadComplete();
                }
            }
            finally
            {
                Bean<ResourceMan>.Instance.MarkDelloc(UNISKY_RES, true);
            }

        }

        void OnLoadComplete()
        {
            if (mSkyObject == null)
                return;

            // Starts the sky at noon and keeps mTimeOfDay in step, so Update advances from 12.
            mUniSkyApi = (UniSkyAPI)mSkyObject.GetComponent(typeof(UniSkyAPI));
            if (mUniSkyApi != null)
            {
                mUniSkyApi.InstantiateUniSky();
                mUniSkyApi.SetTime(12.0f);
                mTimeOfDay = 12.0f;
            }
            else
            {
                Debug.LogWarning("The UniSky API component is not attached to the UniSky API object.");
            }
        }

        public void SetScatteringRadius(float fRadius)
        {
            if (mUniSkyApi != null)
            {
                mUniSkyApi.innerRadius = fRadius;
            }
        }

        public void SetStarTexture(Texture2D tex)
        {
            if (mUniSkyApi != null)
            {
                mUniSkyApi.starTexture = tex;
            }
        }

        public void SetPrecipitationLevel(float fLevel)
        {
            if (mUniSkyApi != null)
            {
                mUniSkyApi.precipitationLevel = fLevel;
            }
        }

        public void SetCloudCover(float fCover)
        {
            if (mUniSkyApi != null)
            {
                mUniSkyApi.cloudCover = fCover;
            }
        }
        public void SetGlowVariance(float fVar)
        {
            if (mUniSkyApi != null)
            {
                mUniSkyApi.glowVariance = fVar;
            }
        }

        public void SetViewDistance(float fDis)
        {
            if (mUniSkyApi != null)
            {
                mUniSkyApi.viewDistance = fDis;
            }
        }

        public void SetDayBeginHour(int hour)
        {

        }

        public void SetNightBeginHour(int hour)
        {

        }

        public void SetDayLength(float fMin)
        {

        }

        public void SetNightLength(float fMin)
        {

        }

        public void Update()
        {
            if (mUniSkyApi != null)
            {
                if (!mFixedTime)
                {
                    // Wraps past midnight: at 23.9 with deltaTime 0.5, the time becomes 24.1 and
                    // then 0.1.
                    mTimeOfDay += mSpeedOfTime * Time.deltaTime;
                    if (mTimeOfDay > 24.0f)
                    {
                        mTimeOfDay -= 24.0f;
                    }
                    mUniSkyApi.SetTime(mTimeOfDay);

                    // Ambient grey level by hour is 0.13 at night (before 5 or after 19) and 0.3
                    // during the day (7 to 17), with linear ramps between. At 6.0 the dawn ramp
                    // gives 0.13 + 0.17 * 0.5 = 0.215, and exactly 5.0 falls into the dawn branch
                    // with t = 0.
                    float val = 0f;
                    if (mTimeOfDay < 5.0f || mTimeOfDay > 19.0f)
                    {
                        val = 0.13f;
                    }
                    else if (mTimeOfDay > 7.0f && mTimeOfDay < 17.0f)
                    {
                        val = 0.3f;
                    }
                    else if (mTimeOfDay <= 7.0f)
                    {
                        val = Mathf.Lerp(0.13f, 0.3f, (mTimeOfDay - 5.0f) / 2.0f);
                    }
                    else
                    {
                        val = Mathf.Lerp(0.3f, 0.13f, (mTimeOfDay - 17.0f) / 2.0f);
                    }
                    RenderSettings.ambientLight = new Color(val, val, val, 1f);
                }
            }
        }

        /// <summary>
        /// Calling it again does nothing further, since every field is null afterwards.
        /// </summary>
        public void Release()
        {

            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }

            if (mSkyObject != null)
            {
                GameObject.Destroy(mSkyObject);
                mSkyObject = null;
            }

            mUniSkyApi = null;
        }
    }

    /// <summary>
    /// unistorm的接口实现
    /// </summary>
	class UniStormImplement : ISkyInterface
	{
		GameObject mStormObject = null;
		UniStormMobileWeatherSystem_C mStormApi = null;
		Co.Breaker mBreaker = null;

		const string UNISTORM_RES = "unistormmobileprefab_c_basic";
        

		public void Load()
		{
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}

			if (mStormObject != null)
			{
				GameObject.Destroy(mStormObject);
			}

			mStormObject = null;
			mStormApi = null;

			LoadingCoroutine.PushCoroutine(LoadRes(), out this.mBreaker);

        }

        IEnumerator LoadRes()
        {
            try
            {
                Bean<ResourceMan>.Instance.MarkAlloc(UNISTORM_RES, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                yield return Bean<ResourceMan>.Instance.WaitRes(UNISTORM_RES, true);

                if (Bean<BundleLoader>.Instance.IsLoaded(UNISTORM_RES))
                {
                    mStormObject = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(UNISTORM_RES);
                    OnLoadComplete();
                }
            }
            finally
            {
                Bean<ResourceMan>.Instance.MarkDelloc(UNISTORM_RES, true);
            }

        }

        void OnLoadComplete()
        {
            if (mStormObject == null)
                return;

            // The weather component may sit on a child of the clone, so the search includes
            // children.
            mStormApi = (UniStormMobileWeatherSystem_C)mStormObject.GetComponentInChildren(typeof(UniStormMobileWeatherSystem_C));
            if (mStormApi != null)
            {
                // The storm follows a child of the cloned prefab named Player, looked up by
                // Util.FindChildBreadth.
                mStormApi.mFollowObject = Util.FindChildBreadth(mStormObject, "Player");
                // Ambient light is reset to black before Intialize, replacing any level an earlier
                // UniSky update left.
                RenderSettings.ambientLight = new Color(0f, 0f, 0f);
                mStormApi.Intialize();
                
            }
            else
            {
                Debug.Log("The UniStorm API component is not attached to the UniSky API object.");
            }

        }

		public void SetScatteringRadius(float fRadius)
		{

		}

		public void SetStarTexture(Texture2D tex)
		{

		}

		public void SetPrecipitationLevel(float fLevel)
		{

		}

		public void SetCloudCover(float fCover)
		{

		}
		public void SetGlowVariance(float fVar)
		{

		}

		public void SetViewDistance(float fDis)
		{

		}

		/// <summary>
		/// The begin hour is written to the storm's dayLengthHour field, and nightLengthHour below
		/// takes the night begin hour the same way.
		/// </summary>
		public void SetDayBeginHour(int hour)
		{
			if (mStormApi != null)
			{
				mStormApi.dayLengthHour = hour;
			}
		}

		public void SetNightBeginHour(int hour)
		{
			if (mStormApi != null)
			{
				mStormApi.nightLengthHour = hour;
			}
		}

		public void SetDayLength(float fMin)
		{
			if (mStormApi != null)
			{
				mStormApi.dayLength = fMin;
			}
		}

		public void SetNightLength(float fMin)
		{
			if (mStormApi != null)
			{
				mStormApi.nightLength = fMin;
			}
		}

		public void Update()
		{

		}

		/// <summary>
		/// Stops the pending load, destroys the clone and drops the API reference, leaving the
		/// implement ready for another Load.
		/// </summary>
		public void Release()
		{
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}

			if (mStormObject != null)
			{
				GameObject.Destroy(mStormObject);
				mStormObject = null;
			}

			mStormObject = null;
			mStormApi = null;
		}
	}
}
