/*
 * Spins a transform about Z and stops it at a series of slots in turn. After Init and
 * StartRotation, the caller's Update eases the speed down to a cruise speed, and SetStopLocation
 * queues 1-based slot targets. Once the Z angle drops below 15 degrees, the wheel turns to each
 * target, snaps onto it, reports it through the pause callback, waits one second and reports
 * continue while targets remain. When the queue is empty, the stop callback fires and the wheel
 * halts where it is.
 */
using System.Collections.Generic;
using EvteVex;
using UnityEngine;

/// <summary>
/// 转盘功能模块
/// </summary>
class UITurnTable
{
    private Transform turnTable;                 //物体模型
    private LinkedList<int> mAwardIndexList;     //奖项走马灯路线(按进入到目标的顺序)
    private bool mIsUpdate;                      //是否开始工作
    private bool mReadyStop;                     //是否准备结束
    private bool mIsToTarget;                    //是否到达目标
    private int totalIndex;                  //指针个数
    private int currentIndex;                //当前指针
    private float currentAngle;             //当前应该转的角度 
    private float recordAngle;                  //记录到达当前目标前应该转的角度
    private float ttAngle;                      //记录转盘上一次的 Z轴roataion
    private float mAddSpeed;                    //角度转换系数
    private bool mIsSlowStop;                   //慢停止
    private bool mIsPause;                      //暂停
    private float mPauseTime;                   //停留时间
    private float mCircleSpeedFactor;           //speed系数，用于慢速停止等
    private int mFixSpeed;
    private float mIntervalAngle;               //每块转的角度
    private float mIntervalAngleFactor;         //偏移系数
    private PauseCallBack mPcbFun;              //暂停回调
    private ContinueCallBack mCcbFun;           //重新开始回调
    private StopCallBack mScbFun;               //结束抽奖回调

    /// <summary>
    /// 设置转盘
    /// </summary>
    /// <param name="go"></param>
    /// <param name="awardIndex"></param>
    /// <param name="intervalAngleFactor"></param>
    public void Init(Transform go, int awardIndex, float intervalAngleFactor, PauseCallBack pcb, ContinueCallBack ccb, StopCallBack scb)
    {
        // A null transform keeps the previous one and its flags, but the rest is reset either way;
        // a null callback keeps the one already set.
        if (go != null)
        {
            turnTable = go;
            mIsUpdate = false;
            mReadyStop = false;
            mIsToTarget = false;
        }


        mAwardIndexList = new LinkedList<int>();
        totalIndex = awardIndex;
        currentIndex = 0;
        currentAngle = 0f;
        recordAngle = 0f;
        mIsSlowStop = true;

        mPauseTime = 0f;
        mIsPause = false;
        mCircleSpeedFactor = 1f;
        mFixSpeed = 900;

        mIntervalAngle = 360 / awardIndex;
        mIntervalAngleFactor = intervalAngleFactor;

        if (pcb != null)
        {
            mPcbFun = pcb;
        }
        if (ccb != null)
        {
            mCcbFun = ccb;
        }
        if (scb != null)
        {
            mScbFun = scb;
        }
    }

    public void StartRotation(bool isSlowStop, int startSpeed)
    {
        if (turnTable != null)
        {
            mIsUpdate = true;
            mReadyStop = false;
            mIsToTarget = false;
            mIsSlowStop = isSlowStop;
            mIsPause = false;
            mCircleSpeedFactor = 1f;

            // A value of 0 or less keeps the current base speed, which is 900 degrees per second
            // after Init.
            if (startSpeed > 0)
                mFixSpeed = startSpeed;
        }
    }

    /// <summary>
    /// 停止抽奖
    /// </summary>
    public void StopRotation()
    {
        // The stop callback fires before the state resets, and the wheel's angle is left as it is,
        // unlike in ResetRotation.
        if (mScbFun != null)
        {
            mScbFun();
        }
        mIsUpdate = false;
        mReadyStop = false;
        mIsToTarget = false;
        mIsPause = false;
        currentIndex = 0;
        currentAngle = 0;
        mIsSlowStop = true;
    }

    public void ResetRotation()
    {
        mIsUpdate = false;
        mReadyStop = false;
        mIsToTarget = false;
        mIsPause = false;
        turnTable.localEulerAngles = Vector3.zero;              //把物体的角度归零
        currentIndex = 0;
        currentAngle = 0;
        mIsSlowStop = true;
        mCircleSpeedFactor = 1f;
    }

    public void PauseRotation()
    {
        // The callback receives the 1-based slot just reached. Clearing currentIndex makes the
        // next Update take the following target, after a 1 s wait.
        if (mPcbFun != null)
            mPcbFun(currentIndex);
        currentIndex = 0;
        currentAngle = 0;
        mPauseTime = 1f;
        mIsPause = true;
    }

    public void ContinueRotation()
    {
        // The continue callback fires only while targets remain; after the last one, the next
        // Update finds the queue empty and stops.
        if (mAwardIndexList.Count > 0)
        {
            if (mCcbFun != null)
                mCcbFun();
        }
        mPauseTime = 0;
        mIsPause = false;
    }

    /// <summary>
    /// 设置指定索引的停止位置
    /// </summary>
    /// <param name="indexList"></param>
    public void SetStopLocation(int[] indexList)
    {

        // A null list cancels everything and zeroes the wheel's angle.
        if (indexList == null)
        {
            ResetRotation();
            return;
        }

        bool isAdd = false;
        if (mAwardIndexList != null && mAwardIndexList.Count > 0)
        {
            mAwardIndexList.Clear();
        }

        for (int i = 0; i < indexList.Length; i++)
        {
            // Values of 0 or less are skipped, and any earlier queue is replaced. The wheel heads
            // for targets only when at least one value is positive.
            if (indexList[i] > 0)
            {
                isAdd = true;
                // Targets are read from the front of the list, so they are taken in the order
                // given. A value equal to the current last one is put at the front instead (and
                // taken first), so the same slot is not hit twice in a row.
                if (mAwardIndexList.Last != null && mAwardIndexList.Last.Value != indexList[i])
                {
                    mAwardIndexList.AddLast(indexList[i]);//插入新的停留点
                }
                else
                {
                    mAwardIndexList.AddFirst(indexList[i]);
                }
            }
        }

        if (isAdd)
        {
            mReadyStop = true;
            mIsToTarget = false;
        }
    }

    //update工作
    public void Update()
    {
        if (mIsUpdate && !mIsPause)
        {
            if (mReadyStop)      //准备结束
            {
                // Braking continues until the wheel's Z angle drops below 15 degrees. mIsToTarget
                // then latches, so later frames go straight to target handling even as the angle
                // wraps.
                if (mIsToTarget || turnTable.eulerAngles.z < 15)
                {
                    mIsToTarget = true;
                    // A currentIndex of 0 means no target is in progress, so the next one is
                    // taken, or the wheel stops if none remain.
                    if (currentIndex == 0)
                    {
                        SetNextRotationState();
                    }
                    else
                    {
                        CurrentRotation();
                    }
                }
                else
                {
                    BrakeRotation();
                }
            }
            else    //全速旋转
            {
                BrakeRotation();
            }
        }
        else if (mIsPause)
        {
            PauseTime();
        }
    }

    //设置下一个转盘状态
    protected void SetNextRotationState()
    {
        if (mAwardIndexList.Count > 0)
        {
            currentIndex = mAwardIndexList.First.Value;
            mAwardIndexList.RemoveFirst();
            // Target angle for the slot: with 8 slots (360 / 8 = 45 by integer division), factor
            // 0.5 and slot 3, it is (8 - 3) * 45 + 22.5 = 247.5 degrees.
            currentAngle = (totalIndex - currentIndex) * mIntervalAngle + mIntervalAngle * mIntervalAngleFactor;

            ttAngle = turnTable.eulerAngles.z;
            if (currentAngle == 360)
            {
                currentAngle = -360;
            }
            // The wheel turns towards lower Z, so currentAngle becomes the degrees still to
            // travel. From Z 10 to 247.5 this is 10 + (360 - 247.5) = 122.5, and from Z 300 to 45
            // it is 300 - 45 = 255. When the target lies less than 180 below, a full lap is added,
            // so 300 to 200 gives 460, and a target of 360 changed to -360 gives Z + 360.
            if (currentAngle <= ttAngle)
            {
                if (ttAngle > currentAngle + 180)
                    currentAngle = ttAngle - currentAngle;
                else
                    currentAngle = ttAngle + (360 - currentAngle);
            }
            else
            {
                currentAngle = ttAngle + (360 - currentAngle);
            }

            // recordAngle keeps the full distance, so the slow stop can scale its speed by the
            // share still left.
            recordAngle = currentAngle;
        }
        else
        {
            this.StopRotation();
        }
    }

    //转盘自动转结束，准确转动到指定位置
    protected void CurrentRotation()
    {
        if (currentAngle >= 0.2f)
        {
            if (mIsSlowStop)
            {
                // Speed falls with the share of the distance left, never below 10%, so halfway
                // gives 0.5.
                mAddSpeed = currentAngle / recordAngle;
                if (mAddSpeed < 0.1f)
                {
                    mAddSpeed = 0.1f;
                }
            }
            else
            {
                mAddSpeed = 1f;
                // The constant stop runs at full factor and drops to a fifth in the last 10
                // degrees.
                if (currentAngle < 10)
                {
                    mAddSpeed *= 0.2f;
                }
            }

            RotateTurnTable(mAddSpeed * mCircleSpeedFactor);

            // Progress is measured from the actual change in Z. A jump above 300 means the angle
            // wrapped across 0, so going from 2 to 355 counts as 7 degrees.
            float tCurrentAngle = System.Math.Abs(turnTable.eulerAngles.z - ttAngle);
            if (tCurrentAngle > 300)
            {
                tCurrentAngle = 360 - tCurrentAngle;
            }
            currentAngle -= tCurrentAngle;
            ttAngle = turnTable.eulerAngles.z;
        }
        else//停留块到了该停的位置了。。停止。。
        {
            // Within 0.2 degrees, the wheel is set exactly onto the slot's target angle, which
            // removes any leftover or overshoot, and then paused.
            float tempAngle = (totalIndex - currentIndex) * mIntervalAngle + mIntervalAngle * mIntervalAngleFactor;
            turnTable.rotation = Quaternion.Euler(turnTable.eulerAngles.x, turnTable.eulerAngles.y, tempAngle);

            PauseRotation();
        }
    }

    //自动转动刹车效果
    protected void BrakeRotation()
    {
        if (mCircleSpeedFactor > 0.6f)
        {
            // The speed factor loses 0.3 per second, from 1 after StartRotation down to a floor of
            // 0.6, so at the base 900 the wheel cruises at 540 degrees per second.
            mCircleSpeedFactor -= Time.smoothDeltaTime * 0.3f;
        }
        else
        {
            mCircleSpeedFactor = 0.6f;
        }

        RotateTurnTable(mCircleSpeedFactor);
    }

    //暂停后 停留的时间
    protected void PauseTime()
    {
        mPauseTime -= Time.smoothDeltaTime;
        if (mPauseTime < 0)
        {
            ContinueRotation();
        }
    }

    //模拟Unity Rotate
    protected void RotateTurnTable(float factor)
    {
        // Turns about negative Z at mFixSpeed times factor degrees per second, scaled by frame
        // time.
        turnTable.Rotate(Vector3.forward * Time.smoothDeltaTime * -1 * mFixSpeed * factor);
    }

    #region call Back
    /// <summary>
    /// 暂停转动时
    /// </summary>
    /// <param name="index">当前停留位置索引</param>
    public delegate void PauseCallBack(int index);

    /// <summary>
    /// 重新开始转动时
    /// </summary>
    public delegate void ContinueCallBack();
    /// <summary>
    /// 停止转动时
    /// </summary>
    public delegate void StopCallBack();
    #endregion
}
