/*
 * Pairs a resource name with a flag telling whether it is a texture.
 */
namespace EvteVex
{
	public struct AdditionalDialogRes
	{
		public string mResName;
		public bool mIsTexture;
	}
}
