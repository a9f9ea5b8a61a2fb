
/*
 * Gathers client-wide tuning constants as public fields: position tolerance, move intervals,
 * frame-time optimisation thresholds, hide distances, per-device-tier display, pool and cache
 * limits, GC thresholds and loader counts. There are no methods or initialisers, so each field
 * keeps its type default until assigned. Nothing here enforces ranges or relations, such as
 * MinMoveInter below MaxMoveInter or minDeleteNum below maxDeleteNum.
 */
namespace EvteVex
{
public class ConstCfg
{
	public int	MaxLagDist				;   // 服务端补正物件位置的误差值
	public int	MinMoveInter			;   // 物件的最小移动间隔单位ms
	public int	MaxMoveInter			;   // 物件的最大移动间隔单位ms
	public int	MaxTabCandNum			;   // 策划规定的TAB可选最大数量
	public float	RiseSpeed			;   // 上升速度
	public float	RiseHeight			;   // 上升高度
	public float	PickUpObjDist		;   // 拾取物品的最大距离
	/// <summary>
	/// These four values together set when frame-time optimisation starts, stops and steps up; the
	/// percentages are floats and the counts are ints.
	/// </summary>
	public int	NeedOptFrameTick		;   // 开始优化需要的最小超时次数
	public float	NeedOptSpendPer		;   // 开始优化需要的最小超时百分比
	public float	CancelOptSpendPer	;   // 不再优化超时百分比
	public int	OptMaxDeltaTick			;   // 每多少个连续超时次数增加优化一次
	public int	TargetFPS				;   // 目标FPS
	public float	InstGateDist		;   // 副本或入口的高亮距离
 //    以下是距离
    public float DistHideModelDyObj;
    public float DistHideModelBattleFlag;
    public float DistHideModelBattleMine; //    战场采集物的隐藏距离
    public float DistHideModelInstGate; //    副本、入口模型的隐藏距离
    public float DistHideModelDyObjScene; //    场景动态Obj显示的最大距离
    public float DistHideModelTran; //    传送点隐藏距离

	// 人以及。。。的显示数量
    public short	MaxShowPlayerLow		;   // 低配机子最大可显示人数
    public short	MaxShowPlayerMid		;   // 中配机子最大可显示人数	
    public short	MaxShowPlayerHigh		;   // 高配机子最大可显示人数
    public short	TrebleOptHideDist		;   // 三倍优化时剔除头顶.
    public short	DoubleOptHideDist		;   // 二倍优化时剔除头顶.
    public short	NormalOptHideDist		;   // 正常剔除头顶.
    public short	MaxShowPlayerHeadLow	;   // 低配机子最大可显示头顶数量
    public short	MaxShowPlayerHeadMid	;   // 中配机子最大可显示头顶数量
    public short	MaxShowPlayerHeadHigh	;   // 高配机子最大可显示头顶数量
    public short	HudContainerCapacity	;   // 对象池容积(没刷新一次,容量就减半,减到这个值停止)
    
    public short UnloadDelta;            //    检测卸载的最小时间间隔(SS).
    public short	MaxPoolCountLow;         //    缓存池中物体数量上限LOW.
    public short	MaxPoolCountMid;         //    缓存池中物体数量上限MID.
    public short	MaxPoolCountHigh;        //    缓存池中物体数量上限HIGH.
    public short	MaxMsgPerFrame;
    /// <summary>
    /// Cache times are int, while the pool counts just above are short.
    /// </summary>
    public int		CachTimeLow;             //    物体在缓存池中停留的时间LOW.
    public int		CachTimeMid;             //    物体在缓存池中停留的时间MID.	
    public int		CachTimeHigh;            //    物体在缓存池中停留的时间HIGH.
    public int		DoLuaGC_ObjCount;        //    lua进行垃圾回收所需要卸载物体的最小阈值.

	public int		MaxGFXCountLow	        ;   //    低配机子最大可显示Gfx数量
    public int		MaxGFXCountMid	        ;   //    中配机子最大可显示Gfx数量
    public int		MaxGFXCountHigh	        ;   //    高配机子最大可显示Gfx数量
    public int		UnloadCoolDown;          //    卸载物体的时候需要调用GC,务必每次间隔5s以上来进行GC. 
 	
    public int		delayLuaGC		;   //    进入战场时延轻LuaGC的频率.
    public int		BundleLoaderCount		;       
	public int		LoadingCoCount			;
	public int		OverTimeLogin			;       //超时时间
	public int		minDeleteNum					;//最小删除数量
	public int		maxDeleteNum					;//最大删除数量
    public double	proportionNum                   ;//比例数量
};
}
