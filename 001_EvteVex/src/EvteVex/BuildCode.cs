/*
 * Holds a single build number, 50, in a static field any code can read.
 */
using UnityEngine;

namespace EvteVex 
{
	public class BuildCode 
	{
		public static int BuildCodeValue = 50;
	}
}//namespace
