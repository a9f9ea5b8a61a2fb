/*
 * Keeps one reusable request object per client-to-server command ID, so senders fill and send the
 * same instance instead of allocating one each time. GetPooledCmd looks the ID up in a static
 * dictionary and, on a miss, builds the object through CreateCmd and stores it. IDs that CreateCmd
 * does not know yield null and are not stored.
 */
using System.Collections.Generic;

using proto;
using C2SPROTO = proto.C2SPROTO;
using EvteVex;

namespace GNET
{
    public static class C2SCmdPool
    {
        /// <summary>
        /// Every call with the same ID and type returns the same object, so its fields still hold
        /// whatever the previous sender wrote and must be set again before each send.
        /// </summary>
        public static T GetPooledCmd<T>(C2SPROTO.C2SID id) where T : class
        { 
            T retCmd = default(T);
            if (mDicCmd.ContainsKey(id))
            {
                // A stored object of another type gives null here, and the fresh one built below
                // fails the same cast, so the call returns null.
                retCmd = (mDicCmd[id] as T);
                if (retCmd != null)
                {
                    return retCmd;
                }
            }

            retCmd = CreateCmd(id) as T;
            if (retCmd != null)
            {
                mDicCmd[id] = retCmd;
            }
            return retCmd;
        }

        /// <summary>
        /// Maps each known ID to exactly one message class; an ID missing from the switch falls to
        /// the default case.
        /// </summary>
        private static object CreateCmd(C2SPROTO.C2SID id)
        {
            switch (id)
            {
                case C2SPROTO.C2SID.ID_DOMOVE:
                    return new C2SPROTO.DoMove();
                case C2SPROTO.C2SID.ID_DOSKILL:
                    return new C2SPROTO.DoSkill();
                case C2SPROTO.C2SID.ID_DOPOSSKILL:
                    return new C2SPROTO.DoPosSkill();
                case C2SPROTO.C2SID.ID_DOATTACK:
                    return new C2SPROTO.DoAttack();
                case C2SPROTO.C2SID.ID_CHOOSETARGET:
                    return new C2SPROTO.ChooseTarget();
                case C2SPROTO.C2SID.ID_NORMALREVIVE:
                    return new C2SPROTO.NormalRevive();
                case C2SPROTO.C2SID.ID_QUERYDUMMYPLAYERINFO:
                    return new C2SPROTO.QueryDummyPlayerInfo();
                case C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER:
                    return new C2SPROTO.SelfTryPickupMatter();
                case C2SPROTO.C2SID.ID_APPROACHTRANSMITMATTER:
                    return new C2SPROTO.ApproachTransmitMatter();
                case C2SPROTO.C2SID.ID_SELFRIDEMOUNT:
                    return new C2SPROTO.SelfRideMount();
                case C2SPROTO.C2SID.ID_SELFRIDEMOUNTOVERSEA:
                    return new C2SPROTO.SelfRideMountOversea();
                case C2SPROTO.C2SID.ID_DOCOLLECT:
                    return new C2SPROTO.DoCollect();
                case C2SPROTO.C2SID.ID_SELFSWITCHHELLA:
                    return new C2SPROTO.SelfSwitchHella();
                case C2SPROTO.C2SID.ID_SELFSTARTFLY:
                    return new C2SPROTO.SelfStartFly();
                case C2SPROTO.C2SID.ID_SELFSTOPFLY:
                    return new C2SPROTO.SelfStopFly();
                case C2SPROTO.C2SID.ID_SELFSTARTNPCSERV:
                    return new C2SPROTO.SelfStartNpcServ();
                case C2SPROTO.C2SID.ID_SELFENTERINSTGATE:
                    return new C2SPROTO.SelfEnterInstGate();
                case C2SPROTO.C2SID.ID_SELFOBSERVEPLAYER:
                    return new C2SPROTO.SelfObservePlayer();
                case C2SPROTO.C2SID.ID_SELFSTOPENTRUST:
                    return new C2SPROTO.SelfStopEntrust();
                default:
                    // Unknown IDs log this warning on every call, since nothing is cached for
                    // them.
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "C2SCmdPool CreateCmd failed : {0}", id);
                    break;
            }
            return null;
        }

        /// <summary>
        /// Shared by all callers for the life of the process; entries are never removed.
        /// </summary>
        private static Dictionary<C2SPROTO.C2SID, object> mDicCmd = new Dictionary<C2SPROTO.C2SID, object>();
    }
}
