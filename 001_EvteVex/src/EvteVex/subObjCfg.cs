
/*
 * Holds sub-object movement settings: acceleration and speed bounds, circling parameters, touch
 * radius, start height, lifetime and timing. None of them are checked here.
 */
namespace EvteVex
{
public class subObjCfg
{
	public int id;
	public string model;
	public float acceleration;
	public float min_speed;
	public float max_speed;
	public float circle_angleSpeed;
	public int circle_clockwise;
	public float circle_radius_inc_speed;
	public float circlr_min_radius;
	public float circle_max_radius;
	public float touchRadius;
	public float initHeight;
	public float lifeTime;
	public int moveType;
	public int stay_time;
	public int actionReach;
	public float directionMoveDist;
	public float disappear_time;
};
}
