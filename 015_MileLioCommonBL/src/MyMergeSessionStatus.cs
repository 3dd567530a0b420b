/*
 * Holds the outcome of the last merge synchronization: its date, numeric status, status text and
 * summary.
 */
using System;

namespace MileLio.Common.BL
{
    public class MyMergeSessionStatus
    {
        public string LastSyncSummary { get; set; }
        public int? LastSyncStatus { get; set; }
        public DateTime? LastSyncDate { get; set; }
        public string LastSyncStatusDesc { get; set; }
    }
}
