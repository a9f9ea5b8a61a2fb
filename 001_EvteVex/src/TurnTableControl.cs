/*
 * Drives a prize wheel through UITurnTable and lights the slot where the wheel pauses. Init binds
 * the child named Pointer to the rotating logic and collects the first awardIndex children of
 * Chassis/ItemList as slots. The wheel's pause, continue and stop callbacks turn the slots'
 * ItemEff objects on and off and finally tell Lua. Unity's Update forwards every frame to the
 * wheel, which relies on Init having found Pointer.
 */
using System.Collections.Generic;
using EvteVex;
using UnityEngine;

/// <summary>
/// 转盘抽奖
/// </summary>
class TurnTableControl : MonoBehaviour
{
    private UITurnTable turnTable;
    private List<Transform> mItemSlotList;
    private int mLastIndex;

    //初始化转盘，awardIndex格子数、intervalAngleFactor偏移因子
    public void Init(GameObject go, int awardIndex, float intervalAngleFactor)
    {
        if (go != null && go.transform.FindChild("Pointer")!=null)
        {
            turnTable = new UITurnTable();
            UITurnTable.PauseCallBack pcb = PauseFunction;
            UITurnTable.ContinueCallBack ccb = ContunueFunction;
            UITurnTable.StopCallBack scb = StopFunction;
            turnTable.Init(go.transform.FindChild("Pointer"), awardIndex, intervalAngleFactor, pcb, ccb, scb);

            Transform tItemList = go.transform.FindChild("Chassis").transform.FindChild("ItemList");
            mItemSlotList = new List<Transform>();
            for (int i = 0; i < awardIndex; i++)
            {
                mItemSlotList.Add(tItemList.transform.GetChild(i));
            }
            mLastIndex = 0;
        }
    }

    //开始转动
    public void StartRotation(float speed)
    {
        // A speed of 0 selects the slow stop that eases into each target; any other value selects
        // the near-constant stop. The start speed passed is 0, so the wheel keeps its current base
        // speed.
        if (speed == 0)
            turnTable.StartRotation(true, 0);
        else
            turnTable.StartRotation(false, 0);

        mLastIndex = 0;
        InitItemSlotEff();
    }
    //停止转动
    public void StopRotation()
    {
        // The wheel's StopRotation also fires StopFunction, so Lua is told even when the wheel is
        // stopped early from here.
        turnTable.StopRotation();
        mLastIndex = 0;
    }

    //设置指定的停止坐标
    public void SetStopLocation(int[] indexList)
    {
        turnTable.SetStopLocation(indexList);
    }

    public void Update()
    {
        turnTable.Update();
    }

    /// <summary>
    /// 中奖格子闪烁
    /// </summary>
    /// <param name="index">奖池索引（用于获取格子索引）</param>
    public void PauseFunction(int index)
    {
        if (mItemSlotList.Count >= index)
        {
            // Wheel slots are numbered from 1 and the list from 0, so slot 3 lights item 2.
            mLastIndex = index - 1;

            GameObject go = mItemSlotList[mLastIndex].transform.FindChild("ItemEff").gameObject;
            if (go != null)
            {
                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 继续转动
    /// </summary>
    public void ContunueFunction()
    {
        // An index of 0 (slot 1, or no pause since the last start or stop) clears every effect
        // instead of just one.
        if (mLastIndex > 0)
        {
            GameObject go = mItemSlotList[mLastIndex].transform.FindChild("ItemEff").gameObject;
            if (go != null)
            {
                go.SetActive(false);
            }
        }
        else
        {
            InitItemSlotEff();
        }
    }

    /// <summary>
    /// 停止转动并通知lua
    /// </summary>
    public void StopFunction()
    {
        //通知lua
        Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OperateShowGetItem_CS");
    }

    /// <summary>
    /// 初始化所有格子效果
    /// </summary>
    public void InitItemSlotEff()
    {
        if (mItemSlotList != null)
        {
            for (int i = 0; i < mItemSlotList.Count; i++)
            {
                GameObject go = mItemSlotList[i].transform.FindChild("ItemEff").gameObject;
                if (go != null)
                {
                    go.SetActive(false);
                }

            }
        }
    }
}
