/*
 * Parallel node that fails only when all children fail and succeeds as soon as one child succeeds.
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
internal class Parallel_bt_HBPlayer_Controller_1_2_node265 : Parallel
{
    public Parallel_bt_HBPlayer_Controller_1_2_node265()
    {
        m_failPolicy = FAILURE_POLICY.FAIL_ON_ALL;
        m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ONE;
        m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
        m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
    }
}
}
