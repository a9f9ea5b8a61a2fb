/*
 * Runs a scrolling chat overlay. Start copies speeds, pool size, interval and three colors from a
 * Barrage component, then creates MaxLabelNum hidden BarrageLabel children and queues them as an
 * idle pool. In Update, once BarrageInterval seconds have passed, StartLabelBarrageLabel takes one
 * message from the game's CountryWarChatMan and starts a free label with a color chosen by sender
 * and a random speed. Labels come back to the pool through OnMoveFinish, so the pool size caps how
 * many messages move at once.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;



namespace EvteVex
{
    /// <summary>
    /// InitLabelPool reads the font and font size from this UILabel and then disables it, so the
    /// attribute makes sure it is present.
    /// </summary>
    [RequireComponent(typeof(UILabel))]
    public class DlgBarrage : MonoBehaviour
    {
        /// <summary>
        /// Static so the ColorRang field initializer can use it; it gives one color slot per
        /// CountryChatColor value.
        /// </summary>
        static int maxCounidNum = 3;
        /// <summary>
        /// Values are used as indexes into ColorRang: 0 for the host's country, 1 for other
        /// countries, 2 for the host player's own messages.
        /// </summary>
        private enum CountryChatColor
        {
            selfcountry,
            enemycountry,
            self,
        }

        private class CountryWarChat
        {
            private int selfCountry;
            private int enemyCountry;
            private string content;
        }

        /// <summary>
        /// When true, BarrageDebug fills an empty chat queue with sample lines at Start and on
        /// Excute.
        /// </summary>
        public bool IsDebug = false;
        /// <summary>
        /// These defaults are overwritten in Start with the values of the Barrage component.
        /// </summary>
        private float LabelMaxSpeed = 10;//轨道最大速度
        private float LabelMinSpeed = 5;//轨道最小速度
        private int LabelMaxScoal = 10;//轨道数目最大字体号
        private int LabelMinScoal = 20;//轨道数目最小字体号
        private int MaxLabelNum = 30;//最大轨道数目

        //轨道里面的颜色查表
        private Color[] ColorRang = new Color[maxCounidNum];
        /// <summary>
        /// Seconds between two launches, checked in Update.
        /// </summary>
        private float BarrageInterval = 0.2f;//弹幕间隔时间
        
        /// <summary>
        /// Idle labels: Dequeue hands one out for a message and OnMoveFinish puts it back;
        /// OnDestroy sets the queue to null.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private Queue<BarrageLabel> _mLablePool = new Queue<BarrageLabel>();

        // 聊天记录
        private static Queue<CountryWarChat> chatPool;

        /// <summary>
        /// Time.time of the last launch; starting at 0 means the first launch waits until
        /// BarrageInterval seconds of game time have passed.
        /// </summary>
        private float updateTime = 0;
        private Barrage barrageBase;

        void Start()
        {
            // If no Barrage is attached, one is added so Start still has settings to copy; they
            // are then whatever Barrage sets by default.
            barrageBase = GetComponent<Barrage>();
            if (barrageBase == null)
            {
                barrageBase = gameObject.AddComponent<Barrage>();
            }
            if (barrageBase != null)
            {
                LabelMaxSpeed = barrageBase.LabelMaxSpeed;
                LabelMinSpeed = barrageBase.LabelMinSpeed;
                LabelMaxScoal = barrageBase.LabelMaxScoal;
                LabelMinScoal = barrageBase.LabelMinScoal;
                MaxLabelNum = barrageBase.MaxLabelNum;
                BarrageInterval = barrageBase.BarrageInterval;
                ColorRang[(int)CountryChatColor.selfcountry] = barrageBase.SelfCountryColor;
                ColorRang[(int)CountryChatColor.enemycountry] = barrageBase.EnemyCountryColor;
                ColorRang[(int)CountryChatColor.self] = barrageBase.MyCountryColor;
            }
            // Runs after the settings copy, because the pool size comes from MaxLabelNum.
            InitLabelPool();
            BarrageDebug();
        }

        void DestoryAllChild()
        {
            // Destroy takes effect at the end of the frame, so childCount and the child indexes
            // stay fixed during this loop.
            for (int i = 0; i < gameObject.transform.childCount; ++i)
            {
                UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
            }
        }

        void OnDestroy()
        {
            DestoryAllChild();
            _mLablePool.Clear();
            _mLablePool = null;
            // Clears the shared chat manager so its queued messages are not left for a later
            // overlay; both the singleton and its manager are checked for null first.
            if (Singleton<Game>.Instance != null && Singleton<Game>.Instance.CountryWarChatMan != null)
            {
                Singleton<Game>.Instance.CountryWarChatMan.Clear();
            }
        }

        /// <summary>
        /// Puts a label back in the idle pool; this is the only way a launched label becomes
        /// available again.
        /// </summary>
        public void OnMoveFinish(BarrageLabel barrageLabel)
        {
            _mLablePool.Enqueue(barrageLabel);
        }

        void InitLabelPool()
        {
            UILabel newInst = gameObject.GetComponent<UILabel>();

            GameObject newObj = null;
            BarrageLabel bl = null;
            for (int i = 0; i < MaxLabelNum; ++i)
            {
                newObj = NGUITools.AddChild(gameObject);

                newObj.AddComponent(typeof(BarrageLabel));

                bl = newObj.GetComponent<BarrageLabel>();

                // Every pooled label gets the same font and size as the template label.
                bl.CreateLabel(newInst.trueTypeFont, newInst.fontSize);

                _mLablePool.Enqueue(bl);

                // Idle labels stay inactive until a message is started on them.
                if (newObj.activeSelf)
                {
                    newObj.SetActive(false);
                }
            }

            // Disables the template so only the pooled children show text.
            newInst.enabled = false;
        }

        /// <summary>
        /// Coroutine form of the same timed launch that Update performs: one launch every
        /// BarrageInterval seconds for as long as it runs.
        /// </summary>
        IEnumerator UpdateBarrage()
        {
            while (true)
            {
                StartLabelBarrageLabel();

                yield return new WaitForSeconds(BarrageInterval);
            }
        }

        private void Update()
        {
            // updateTime is set to the current time, not advanced by the interval, so a late frame
            // delays every later launch; with 0.2 and updateTime 1.0, a frame at 1.23 launches and
            // the next launch comes at 1.43 or later.
            if (Time.time - updateTime >= BarrageInterval)
            {
                updateTime = Time.time;
                StartLabelBarrageLabel();
            }
        }

        void StartLabelBarrageLabel()
        {
            // This check comes before GetChat, so no message is taken from the queue while every
            // label is busy.
            if (_mLablePool.Count == 0)
            {
                return;
            }
            int country;
            int enemyCountry;
            ulong playid;
            string str;
            Singleton<Game>.Instance.CountryWarChatMan.GetChat(out playid,out country,out enemyCountry, out str);
            // A null text means there is no message; the call ends before the pool is touched.
            if (str == null)
            {
                return;
            }
            
            BarrageLabel bl = _mLablePool.Dequeue();//获取一个空闲的弹幕

            if (bl == null)
            {
                return;
            }

            // Accepts a label only when its CountryId is between 0 and maxCounidNum inclusive.
            if (bl.CountryId <0 || bl.CountryId > maxCounidNum)
            {
                return;
            }
            

            int Color = 0;

            // The checks run in order: the host's own CID first, then the host's country,
            // otherwise enemy; a message from a different player in the host's country gets the
            // selfcountry color.
            if (playid == Singleton<Game>.Instance.GetHostPlayer().CID)
            {
                Color = (int)CountryChatColor.self;
            }
            else if (country == Singleton<Game>.Instance.GetHostPlayer().Country)
            {
                Color = (int)CountryChatColor.selfcountry;
            }
            else
            {
                Color = (int)CountryChatColor.enemycountry;
            }

            // The speed is a random float between LabelMinSpeed and LabelMaxSpeed.
            bl.StatBarrage(str, ColorRang[Color], UnityEngine.Random.Range(LabelMinSpeed, LabelMaxSpeed));//设置数据链表数据，设置颜色和速度，启动弹幕
        }

        /// <summary>
        /// 显示Debug数据
        /// </summary>
        void BarrageDebug()
        {
            // Sample lines are added only when the queue is empty, so they never mix with real
            // chat.
            if (IsDebug && Singleton<Game>.Instance.CountryWarChatMan.IsQueueEmpty())
            {
                string[] s = new string[]
                {
                    "前方高能",
                    "在这停顿",
                    "狂暴的欢愉必将有狂暴的结局",
                    "冻住,不许走",
                    "吾王美如画",
                    "MIKU赛高",
                };
                // Adds MaxLabelNum entries and cycles through the samples with i % s.Length; with
                // 30 entries, each of the six lines appears five times.
                for (int i = 0; i < MaxLabelNum; ++i)
                {
                    Singleton<Game>.Instance.CountryWarChatMan.AddChatString(1,1, 1234567890, s[i % s.Length]);
                }
            }
        }


        /// <summary>
        /// Can be run from the component's context menu in the Inspector; it rebuilds the labels,
        /// the chat queue and the debug data.
        /// </summary>
        [ContextMenu("Execute")]
        public void Excute()
        {
            DestoryAllChild();
            _mLablePool.Clear();
            Singleton<Game>.Instance.CountryWarChatMan.ClearQueue();
            InitLabelPool();
            BarrageDebug();
        }



    }
}
