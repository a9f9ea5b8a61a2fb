/*
 * Immutable event data reporting a finished file download: the result string, any exception, and
 * whether the download was canceled. Its constructor is internal, so only code in the same
 * assembly can create one.
 */
using System;

namespace Patcher
{
    public class FileDownloadCompletedEventArgs : EventArgs
    {
        private bool canceled;
        private Exception error;
        private string result;

        internal FileDownloadCompletedEventArgs(string result, Exception error, bool canceled)
        {
            this.result = result;
            this.error = error;
            this.canceled = canceled;
        }

        public bool Canceled
        {
            get
            {
                return canceled;
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
        }

        public string Result
        {
            get
            {
                return result;
            }
        }
    }
}
