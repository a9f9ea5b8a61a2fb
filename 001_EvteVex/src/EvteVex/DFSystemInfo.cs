/*
 * Copies Unity SystemInfo device, graphics, processor and memory values into static fields,
 * exposes them as properties and derives memory tiers from them. Init must run first. Before it,
 * deviceModel is null, so IsIPhoneX throws, and the two format-support dictionaries do not exist,
 * so the Supports queries throw. Init also pushes the IsIPhoneX result into
 * UIControllerContainer.DoRelOffset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public class DFSystemInfo
    {
        static Dictionary<TextureFormat, bool> supportsTextureFormat;
        static Dictionary<RenderTextureFormat, bool> supportsRenderTextureFormat;
        
        static string deviceModel;
        static string deviceName;
		static DeviceType deviceType;
        static string graphicsDeviceName;
        static UnityEngine.Rendering.GraphicsDeviceType graphicsDeviceType;
        static string graphicsDeviceVendor;

        static int systemMemorySize;
        /// <summary>
        /// Set from outside through ReceiveMemoryWarning. Any nonzero value forces IsLowMemory to
        /// true regardless of memory size.
        /// </summary>
        static int mReceiveMemoryWarning; 
        static int graphicsMemorySize;
        static int graphicsShaderLevel;
        static int processorCount;
        static int processorFrequency;
        static string processorType;
        static bool supportsImageEffects;

		public static string DeviceModel
		{
			get { return deviceModel; }
		}

		public static string DeviceName
		{
			get { return deviceName; }
		}

		public static DeviceType DeviceType
		{
			get { return deviceType; }
		}

		public static string GraphicsDeviceName
		{
			get { return graphicsDeviceName; }
		}

		public static UnityEngine.Rendering.GraphicsDeviceType GraphicsDeviceType
		{
			get { return graphicsDeviceType; }
		}

		public static string GraphicsDeviceVendor
		{
			get { return graphicsDeviceVendor; }
		}

		public static int SystemMemorySize
		{
			get { return systemMemorySize; }
		}
        public static bool IsHighMemory
        {
            // The thresholds compare SystemInfo.systemMemorySize, which Unity reports in
            // megabytes. For example, 3000 counts as high, 1536 as mid and 1024 as low.
            get { return systemMemorySize > 2000; }
        }
        public static bool IsMidMemory
        {
            get { return systemMemorySize > 1024 && systemMemorySize <= 2000; }
        }
        public static bool IsLowMemory
        {
            // Because of the warning flag, a device can report IsHighMemory and IsLowMemory at the
            // same time.
            get { return systemMemorySize <= 1024 || mReceiveMemoryWarning != 0; }
        }
        public static int ReceiveMemoryWarning
        {
            get { return mReceiveMemoryWarning; }
            set { mReceiveMemoryWarning = value; }
            
        }

        public static int GraphicsMemorySize
		{
			get { return graphicsMemorySize; }
		}

		public static int GraphicsShaderLevel
		{
			get { return graphicsShaderLevel; }
		}

		public static int ProcessorCount
		{
			get { return processorCount; }
		}

		public static int ProcessorFrequency
		{
			get { return processorFrequency; }
		}

		public static string ProcessorType
		{
			get { return processorType; }
		}

		public static bool SupportsImageEffects
		{
			get { return supportsImageEffects; }
		}

		public static void Init()
		{
            // These dictionaries are recreated on every Init, so support answers cached earlier
            // are dropped.
            supportsTextureFormat = new Dictionary<TextureFormat, bool>();
            supportsRenderTextureFormat = new Dictionary<RenderTextureFormat, bool>();

            deviceModel = SystemInfo.deviceModel;
            deviceName = SystemInfo.deviceName;
			deviceType = SystemInfo.deviceType;
            // This must come after deviceModel is assigned, because IsIPhoneX reads that field.
            UIControllerContainer.DoRelOffset = IsIPhoneX();
            
			graphicsDeviceName = SystemInfo.graphicsDeviceName;
			graphicsDeviceType = SystemInfo.graphicsDeviceType;
			graphicsDeviceVendor = SystemInfo.graphicsDeviceVendor;
            graphicsMemorySize = SystemInfo.graphicsMemorySize;
			graphicsShaderLevel = SystemInfo.graphicsShaderLevel;

			processorCount = SystemInfo.processorCount;
			processorFrequency = SystemInfo.processorFrequency;
			processorType = SystemInfo.processorType;

			systemMemorySize = SystemInfo.systemMemorySize;

			supportsImageEffects = SystemInfo.supportsImageEffects;
		}

        // iPhone X检测
        public static bool IsIPhoneX()
        {
            // Matches by substring against a fixed list, so any model string that contains one of
            // these entries counts as a match.
            return deviceModel.Contains("iPhone10,3") || deviceModel.Contains("iPhone10,6") || deviceModel.Contains("iPhone11,6") || deviceModel.Contains("Phone11,8") || deviceModel.Contains("iPhone11,2") || deviceModel.Contains("iPhone11,4");
        }
        
        public static bool SupportsTextureFormat(TextureFormat texFormat)
        {
            // SystemInfo is queried only the first time a format is asked about. Later calls for
            // the same format return the cached answer.
            if(!supportsTextureFormat.ContainsKey(texFormat))
            {
                supportsTextureFormat.Add(texFormat, SystemInfo.SupportsTextureFormat(texFormat));
            }
            return supportsTextureFormat[texFormat];
        }

        public static bool SupportsRenderTextureFormat(RenderTextureFormat rendTexFormat)
        {
            if (!supportsRenderTextureFormat.ContainsKey(rendTexFormat))
            {
                // Cached per format in the same lazy way as texture formats.
                supportsRenderTextureFormat.Add(rendTexFormat, SystemInfo.SupportsRenderTextureFormat(rendTexFormat));
            }
            return supportsRenderTextureFormat[rendTexFormat];
        }
    }
}
