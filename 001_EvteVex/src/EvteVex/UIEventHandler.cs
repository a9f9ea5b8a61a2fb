/*
 * Keeps a static table from each UI event to the dialogs registered for it, and delivers each
 * posted event to those dialogs in registration order.
 */
using System.Collections.Generic;


namespace EvteVex {
public class UIEventHandler
{
    //! <注册响应事件的界面，实现事件处理链
    static Dictionary<UIUpdateEvent, List<DlgBase> > mEventProcessorChain = new Dictionary<UIUpdateEvent, List<DlgBase>>();

    /// <summary>
    /// Events with no registered dialog are dropped. eventArgs is passed unchanged to each
    /// handler's ProcessUIEvent.
    /// </summary>
    public static void PostEvent(UIUpdateEvent e, object eventArgs = null)
    {
        if (mEventProcessorChain.ContainsKey(e))
        {
            List<DlgBase> processers = mEventProcessorChain[e];
            for (int i = 0; i < processers.Count; ++i)
            {
                processers[i].ProcessUIEvent(e, eventArgs);
            }
        }
        
    }


    /// <summary>
    /// A dialog already registered for the event is not added again, so it receives each post once.
    /// </summary>
    public static void RegisterUIHandler(UIUpdateEvent e , DlgBase dlg)
    {
        if( mEventProcessorChain.ContainsKey(e) )
        {
            List<DlgBase> processers = mEventProcessorChain[e];
            if (!processers.Contains(dlg))
            {
                processers.Add(dlg);
                return ;
            }
        }
        else
        {
            List<DlgBase> processers = new List<DlgBase>();
            processers.Add(dlg);
            mEventProcessorChain.Add(e,processers);
        }
    }


    /// <summary>
    /// Unknown events and unregistered dialogs are ignored. The event's list remains in the table
    /// even when it becomes empty.
    /// </summary>
    public static void UnRegisterUIHandler(UIUpdateEvent e, DlgBase dlg)
    {
        if (mEventProcessorChain.ContainsKey(e))
        {
            List<DlgBase> processers = mEventProcessorChain[e];
            if (processers.Contains(dlg))
            {
                processers.Remove(dlg);
            }
        }
    }
}
}
