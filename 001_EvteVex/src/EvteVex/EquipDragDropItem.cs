/*
 * When a dragged equipment item is released over another object, passes an empty string, the
 * dragged object's name and the target's name to the Lua function UIManager.ExChangeSoul, then
 * lets the base drag-drop release run.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace EvteVex
{
    public class EquipDragDropItem : UIDragDropItem
    {
        protected override void OnDragDropRelease(GameObject surface)
        {
            string dragEquip = "";
            string targetEquip = "";

            if (surface != null)
            {
                dragEquip = gameObject.name;    // 当前拖动对象
                targetEquip = surface.name;	// 目的对象

                // Nothing is sent when the drop lands on no surface or either name is empty.
                if (!String.IsNullOrEmpty(dragEquip) && !string.IsNullOrEmpty(targetEquip))
                {
                    ArrayList objList = new ArrayList();
                    objList.Add("");
                    objList.Add(dragEquip);
                    objList.Add(targetEquip);
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ExChangeSoul", objList.ToArray());
                }
            }

            base.OnDragDropRelease(surface);
        }
    }
}
