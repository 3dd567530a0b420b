// Stand-in for the VPI terminal wrapper (vpiCSharpWrapper), which can't be had here: return codes
// and the transaction output record. Only the members MileLio calls, plus one refusal code.
namespace vpiCSharpWrapper
{
    public static class vpiFunctions
    {
        public enum vpiReturn
        {
            VPI_RET_SUCCESS = 0,
            /// <summary>Stand-in: the terminal refused the operation (see VPIDisposableWrapper).</summary>
            VPI_RET_DECLINED = 1,
            VPI_RET_COMMS = 301
        }

        public struct vpiTrxOut_t
        {
            public string authCode, ticketNumber, hostRespCode, batchNumber, customerName, terminalID, hostMessage, panLast4, panFirst6;
        }
    }
}
