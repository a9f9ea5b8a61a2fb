/*
 * Parallel node that fails as soon as one child fails and succeeds only when every child succeeds.
 * Once the result is decided, it aborts siblings still running, and children that finish early
 * loop.
 */
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Parallel_bt_HBPlayer_Controller_1_2_node162 : Parallel
{
    public Parallel_bt_HBPlayer_Controller_1_2_node162()
    {
        m_failPolicy = FAILURE_POLICY.FAIL_ON_ONE;
        m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ALL;
        m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
        m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
    }
}
}
