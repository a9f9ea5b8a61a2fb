/*
 * Sends a phone verification request as a signed form POST. It makes a random numeric code, signs
 * the form fields with an MD5 digest that includes a key, and posts them through Unity's WWW
 * inside a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace EvteVex
{
	public class VerifyMan
	{
		#region tool
		/// <summary>
		/// Hashes the UTF-8 bytes of the given string, not a file, and returns the digest as 32
		/// lowercase hex characters.
		/// </summary>
		private string CaculateFileMd5(string str)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			byte[] result = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
			for (int i = 0; i < result.Length; i++)
			{
				sb.Append(result[i].ToString("x2"));
			}
			return sb.ToString();
		}
		#endregion tool

		public string GeterateVerifyCode()
		{
			byte[] bytes = new byte[4];
			using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
			{
				rng.GetBytes(bytes);
			}
			// The modulo gives 0 to 8998, so the code is always a four-digit number from 1000 to
			// 9998.
			int ran = 1000 + (int)(BitConverter.ToUInt32(bytes, 0) % 8999u);
			return ran.ToString();
		}

		#region www
		public IEnumerator IPostData(string channel, string marketing, string phoneNum, string verCode, string key)
		{
			Dictionary<string, string>	_headers = new Dictionary<string, string>();
			_headers.Add("Content-Type", "application/x-www-form-urlencoded");
			string msg = string.Format("channel={0}&marketing={1}&mobile={2}&msg={3}", channel, marketing, phoneNum, verCode);
			string secrect = string.Format("key={0}", key);
			// The signature covers the form fields followed by "&key=...". Only the fields and the
			// sign value are sent, so the key is not posted.
			string tmp = string.Format("{0}&{1}", msg, secrect);

			string sign = CaculateFileMd5(tmp);
			string url = string.Format("{0}&sign={1}", msg, sign);

			byte[] postBytes = System.Text.Encoding.UTF8.GetBytes(url);
			WWW _www = new WWW(TIPMgr.instance.GetPhoneVerifyCodeURL, postBytes, _headers);
			yield return _www;
			string text = null;
			if (_www.error != null)
			{
				text = _www.error;
				UnityEngine.Debug.Log(string.Format("error: {0}", text));
				yield return null;
			}
			text = _www.text;
			UnityEngine.Debug.Log(string.Format("result: {0}", text));
		}

		#endregion www

	}

}
