/*
 * Defines two read-only event argument types for download notifications. The progress type stores
 * received and total byte counts and works out a whole-number percentage once, when it is built.
 * The status type carries a single message string.
 */
using System;
using System.Net.Sockets;
using System.Security;
using gcloud_voice;
namespace Patcher {
    public class FileDownloadProgressChangedEventArgs : EventArgs {
        private long bytesReceived;

        private long totalBytesToReceive;

        private int progressPercentage;

        internal FileDownloadProgressChangedEventArgs(long bytesReceived, long totalBytesToReceive) {
            this.bytesReceived = bytesReceived;
            this.totalBytesToReceive = totalBytesToReceive;
            // The ratio is taken in double and scaled to a percent, then cast to int, which
            // truncates: 512 of 2048 bytes gives 0.25 * 100 = 25, and 2047 of 2048 gives 99.95,
            // reported as 99.
            this.progressPercentage = (int)(((double)bytesReceived / (double)totalBytesToReceive)
                        * 100f);
        }
        
        public long BytesReceived {
            get {
                return this.bytesReceived;
            }
        }
        
        public long TotalBytesToReceive {
            get {
                return this.totalBytesToReceive;
            }
        }

        public int ProgressPercentage {
            get {
                return this.progressPercentage;
            }
        }
    }

	

    public class FileDownloadStatusChangedEventArgs : EventArgs {
        private string message;
        
        internal FileDownloadStatusChangedEventArgs(string message) {
            this.message = message;
        }

        public string Message {
            get {
                return this.message;
            }
        }
    }
}
