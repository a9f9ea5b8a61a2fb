/*
 * Holds camera-follow tuning values as public fields with no methods, so every field stays zero or
 * false until something assigns it.
 */
namespace EvteVex
{
public class CameraFollowArameter
{
	public int id;	//ID
	public float targetHeight;	//目标的高度
	public float distance;	//跟随摄像机必须具有的距离
	public float maxDistance;	//允许作为缩放范围的最大距离
	public float minDistance;	//允许作为缩放范围的最小距离
	/// <summary>
	/// Rotation sensitivity is kept as three x/y pairs, one each for PC, Android and other
	/// platforms; this class does not choose which pair applies.
	/// </summary>
	public float xSpeedPc;	//PC平台X旋转灵敏度
	public float ySpeedPc;	//PC平台Y旋转灵敏度
	public float xSpeedAndroid;	//安卓平台X旋转灵敏度
	public float ySpeedAndroid;	//安卓平台Y旋转灵敏度
	public float xSpeedElse;	//其他平台X旋转灵敏度
	public float ySpeedElse;	//其他平台Y旋转灵敏度
	public float yMinLimit;	//夹住相机的Y角的最小极限（不参与左摇右摆的角度）
	public float yMaxLimit;	//夹住相机的Y角的最大极限
	public float zoomRate;	//根据距离变化的速率（Zoom操作的比例）
    public float x;
    public float y;
    public float z;
    public float defautdistance;
    public float defauty;  
    public bool isInitFirstTarget;
    public float invervaltime;
    public float fpsgettime;
    public int framecount;
    public float _currentFps;
};
}
