/*
 * Holds the outcome of a commit: an accept-or-reject kind, a numeric code and an untyped result
 * object; IsAccpeted is true only for the Accpet kind.
 */
using System;

namespace EvteVex
{
    public class CommitResult
    {
        public enum Type
        {
            Accpet,
            Reject,
            RejectNeedSyncData,
        }

        public CommitResult(CommitResult.Type type, int retcode, object result)
        {
            this.type = type;
            this.retcode = retcode;
            this.result = result;
        }

        public bool IsAccpeted
        {
            get { return this.type == CommitResult.Type.Accpet; }
        }

        public CommitResult.Type type;
        public int retcode;
        public object result;
    }
}
