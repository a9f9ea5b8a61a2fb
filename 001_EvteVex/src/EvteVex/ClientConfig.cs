/*
 * Loads a text file that maps integer keys to lists of resource names to preload, and serves those
 * lists by key. InitConfigs fills the table, and GetGfxResByProf reads from it.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace EvteVex
{
	public class ClientConfig : Bean<ClientConfig>
	{
		private Dictionary<int, List<string>> mPreloadRes = new Dictionary<int, System.Collections.Generic.List<string>>();

		public void Clear()
		{
			mPreloadRes.Clear();
		}

		public void InitConfigs()
		{
			if (!LoadKeys(AppConfig.path.GetClientConfFile("preload_prof.txt"), mPreloadRes))
			{
				LogMan.Logout(LogMan.Tag.Log, "ClientConfig::Init Failed");
			}
		}
		
		/// <summary>
		/// Each line is split on single spaces. The first term must parse as an int and the second
		/// is the name; any further terms are ignored. For example, "3 fx_a" adds "fx_a" to the
		/// list for key 3. A line that fails to parse is logged and skipped. Returns false if the
		/// file cannot be read, and whatever was read before the failure stays in the table.
		/// </summary>
		private bool LoadKeys(string filename, Dictionary<int, List<string>> result)
		{
			if (string.IsNullOrEmpty(filename))
			{
				return false;
			}
			if (result == null)
			{
				return false;
			}
			result.Clear();
			try
			{
				string line;
				using (StreamReader sr = new StreamReader(filename))
				{
					while ((line = sr.ReadLine()) != null)
					{
						string[] terms = line.Split(new char[] {' '});
						if (terms.Length >= 2)
						{
							try
							{
								int prof = int.Parse(terms[0]);
								if (result.ContainsKey(prof))
								{
									result[prof].Add(terms[1]);
								}
								else
								{
									List<string> value = new List<string>();
									value.Add(terms[1]);
									result.Add(prof, value);
								}
							}
							catch (Exception e)
							{
								LogMan.Logout(LogMan.Tag.Error, "Parse clientconf error : {0}", e.Message);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMan.Logout(LogMan.Tag.Warning, "LoadKeys Failed : {0}, {1}", filename, e.Message);
				return false;
			}
			return true;
		}

		public List<string> GetGfxResByProf(int prof)
		{
			if (mPreloadRes.ContainsKey(prof))
			{
				// Returns the stored list itself, so changes made by the caller change the table.
				// Returns null for an unknown key.
				return mPreloadRes[prof];
			}
			return null;
		}
	}
}
