/*
 * Turns animation-event messages into visual effects and registers them with the effect manager. A
 * message is either a text string of "key=value" pairs or a parameter record looked up by id. Both
 * `Handle` overloads pick an effect type, build effects through `BaseEffect.CreateEffect`, fill in
 * their parameters, and stamp each with the caster id. For skill and link effects, one effect is
 * made per target of the `CustomAnimationEvent`. A skill effect also takes ownership of that
 * target's entries from the event's shared target-data list. The static helpers read typed values
 * out of a parsed message map.
 */
using System;
using System.Collections.Generic;
using EvteVex.Unity;
using GardaTra;

using Vec3 = UnityEngine.Vector3;
using GameObject = UnityEngine.GameObject;

namespace EvteVex
{
	public class AnimationEventHandler : IDisposable
	{
		/// <summary>
		/// Returns the resolved type. If the message has no "type" key, the type is general. A
		/// missing numeric value or name still yields the type even when no effect was built.
		/// </summary>
		public GameEffectType Handle(string message, CustomAnimationEvent e)
		{
			Dictionary<string, string> map = ParseMessage(message);
			int type = (int)GameEffectType.EFFECTTYPE_GENERAL;
			if (map.ContainsKey("type")) {
				string typeStr = map["type"];

				try {
					// A numeric value is tried first, so "1" is taken as a raw enum value; only a
					// failed parse falls back to the three spelled-out names.
					type = int.Parse(typeStr);
				} catch {
					if (typeStr == "EFFECTTYPE_GENERAL") {
						type = (int)GameEffectType.EFFECTTYPE_GENERAL;
					} else if (typeStr == "EFFECTTYPE_SKILL") {
						type = (int)GameEffectType.EFFECTTYPE_SKILL;
					} else if (typeStr == "EFFECTTYPE_LINK") {
						type = (int)GameEffectType.EFFECTTYPE_LINK;
					} else {
						// An unrecognised type name stops here, and no effect is created.
						return GameEffectType.NONE;
					}
				}
			}

			if (type != (int)GameEffectType.EFFECTTYPE_GENERAL) {
				// One effect per target id. With an empty target list, nothing is created, but the
				// type is still returned.
				for (int TargetIndex = 0; TargetIndex < e.TargetIDs.Count; ++TargetIndex) {
					BaseEffect effect = BaseEffect.CreateEffect((GameEffectType)type, e.gameObject, e);
					effect.ParseParameterString(map);
					effect.CasterID = e.CasterID;

					SkillEffect shurikenEffect = effect as SkillEffect;
					if (shurikenEffect != null) {
						shurikenEffect.TargetID = e.TargetIDs[TargetIndex];
						shurikenEffect.AttackStamp = e.AttackStamp;
						// Clearing first means the effect holds only the entries matched below.
						// This matters because pooled instances can arrive from `CreateEffect`.
						shurikenEffect.ClearTargetData();

						List<TARGET_DATA> vec = e.GetTargetData();
						if (vec != null) {
							// Walking backwards keeps `RemoveAt` from skipping items. For example,
							// list [A,B,A] with target A removes index 2 and then index 0, leaving
							// [B] on the event. The effect receives A's entries in reverse order.
							for (int j = vec.Count - 1; j >= 0; --j) {
								if (vec[j].idTarget == shurikenEffect.TargetID) {
									shurikenEffect.AddTargetData(vec[j]);
									vec.RemoveAt(j);
								}
							}
						}
						
						// Skill effects are pushed here and also added with every other effect
						// below.
						Bean<GFXEffectManager>.Instance.PushSkillEffect(shurikenEffect);
					} else {
						LinkEffect linkEffect = effect as LinkEffect;
						if (linkEffect != null) {
							linkEffect.TargetID = e.TargetIDs[TargetIndex];
						}
					}
					
					Bean<GFXEffectManager>.Instance.AddEffect(effect);
				}
			} else {
				// A general effect is created once and ignores the target list.
				BaseEffect effect = BaseEffect.CreateEffect((GameEffectType)type, e.gameObject, e);
				effect.ParseParameterString(map);
				effect.CasterID = e.CasterID;
				
				Bean<GFXEffectManager>.Instance.AddEffect(effect);
			}

			return (GameEffectType)type;
		}

		/// <summary>
		/// Same flow as the string overload, but the type and parameters come straight from the
		/// record, with no name lookup and no NONE result.
		/// </summary>
		public GameEffectType Handle(GardaTra.AnimEventParam ep, CustomAnimationEvent e)
		{
		    int type = ep.mType;
			if (type != (int)GameEffectType.EFFECTTYPE_GENERAL) {
				for (int TargetIndex = 0; TargetIndex < e.TargetIDs.Count; ++TargetIndex) {
					BaseEffect effect = BaseEffect.CreateEffect((GameEffectType)type, e.gameObject, e);
					effect.ParseParameterData(ep);
					effect.CasterID = e.CasterID;

					SkillEffect shurikenEffect = effect as SkillEffect;
					if (shurikenEffect != null) {
						shurikenEffect.TargetID = e.TargetIDs[TargetIndex];
						shurikenEffect.AttackStamp = e.AttackStamp;
						shurikenEffect.ClearTargetData();

						List<TARGET_DATA> vec = e.GetTargetData();
						if (vec != null) {
							for (int j = vec.Count - 1; j >= 0; --j) {
								if (vec[j].idTarget == shurikenEffect.TargetID) {
									shurikenEffect.AddTargetData(vec[j]);
									vec.RemoveAt(j);
								}
							}
						}

						Bean<GFXEffectManager>.Instance.PushSkillEffect(shurikenEffect);
					}  else {
						LinkEffect linkEffect = effect as LinkEffect;
						if (linkEffect != null) {
							linkEffect.TargetID = e.TargetIDs[TargetIndex];
						}
					}
					
					Bean<GFXEffectManager>.Instance.AddEffect(effect);
				}
			} else {
				BaseEffect effect = BaseEffect.CreateEffect((GameEffectType)type, e.gameObject, e);
				effect.ParseParameterData(ep);
				effect.CasterID = e.CasterID;
				
				Bean<GFXEffectManager>.Instance.AddEffect(effect);
			}
			
			return (GameEffectType)type;
		}

		public void Dispose()
		{
		}

		#region handy static methods for derived classes 
		public static Dictionary<string, string> ParseMessage(string message)
		{
			Dictionary<string, string> map = new Dictionary<string, string>();
			// Example: "type=1@@Name=fx@@path=a=b@@bir=null" gives {type:"1", Name:"fx"}.
			// "path=a=b" splits into three parts and is dropped, and "null" values are dropped.
			// Keys are trimmed, values are not, and a repeated key keeps its last value.
			string[] paramArray = message.Split(new string[] { "@@" }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string str in paramArray) {
				string[] keyValue = str.Split('=');
				if (keyValue.Length == 2 && keyValue[1] != "" && keyValue[1] != "null") {
					map[keyValue[0].Trim()] = keyValue[1];
				}
			}

			return map;
		}

		public static GameObject GetGameObjectFromMap(Dictionary<string, string> map, string key, CustomAnimationEvent e)
		{
			if (!map.ContainsKey(key) || e == null)
				return null;

			return GetGameObjectByName(map[key], e);
		}

		public static GameObject GetGameObjectByName(string name, CustomAnimationEvent e)
		{
			if (string.IsNullOrEmpty(name))
				return null;

			// The first path segment is replaced by the host object's name. For example,
			// "Root/Bip01/Hand" on object "Hero" becomes "Hero/Bip01/Hand".
			string[] parts = name.Split('/');
			if (parts.Length != 0)
				parts[0] = e.gameObject.name;
			string newName = string.Join("/", parts);

			// `Transform.Find` searches below the host. The name is tried as given, then
			// rewritten, and finally compared against the host itself.
			UnityEngine.Transform t = e.transform.Find(name);
			if (t != null)
				return t.gameObject;

			t = e.transform.Find(newName);
			if (t != null)
				return t.gameObject;

			if (name == e.gameObject.name || newName == e.gameObject.name)
				return e.gameObject;

			return null;
		}

		public static Vec3 GetVector3(Dictionary<string, string> map, string key)
		{
			if (!map.ContainsKey(key))
				return new Vec3();

			// Splitting on commas and parentheses accepts both "(1,2,3)" and "1,2,3". A missing
			// key gives (0,0,0).
			string[] value = map[key].Split(new string[] { ",", "(", ")" }, StringSplitOptions.RemoveEmptyEntries);
			return new Vec3(float.Parse(value[0]), float.Parse(value[1]), float.Parse(value[2]));
		}

		public static float GetFloat(Dictionary<string, string> map, string key)
		{
			if (!map.ContainsKey(key))
				return 0;

			return float.Parse(map[key]);
		}

		public static int GetInt(Dictionary<string, string> map, string key)
		{
			if (!map.ContainsKey(key))
				return 0;

			return int.Parse(map[key]);
		}

		public static bool GetBool(Dictionary<string, string> map, string key)
		{
			if (!map.ContainsKey(key)) 
				return false;
			
			// Lowercasing lets "True" or "TRUE" parse. The other getters return 0, false or null
			// when the key is absent.
			return bool.Parse(map[key].ToLower());
		}

		public static string GetString(Dictionary<string, string> map, string key)
		{
			if (!map.ContainsKey(key))
				return null;

			return map[key];
		}
		#endregion
	}
}
