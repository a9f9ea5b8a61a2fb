/*
 * Holds four public strings for music and sound extensions, with no behavior.
 */
using UnityEngine;

namespace EvteVex
{
	public class ConfOs
	{
		public string music_extension;
		public string music_file_extension;
		public string sound_extension;
		public string sound_file_extension;
	}
}
