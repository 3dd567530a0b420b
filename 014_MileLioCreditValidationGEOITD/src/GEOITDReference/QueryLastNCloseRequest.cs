/*
 * Request for processQueryLastNClose: a terminal number, a count of closes and a from/to range, on
 * top of the common Request fields.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryLastNCloseRequest", Namespace="http://schemas.datacontract.org/2004/07/POSInterface.AppWCF.WSRequest")]
    public class QueryLastNCloseRequest : Request {

        /// <summary>
        /// Both dates go as strings in the layout their names spell; nothing here checks them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromDateyyyyMMddHHmmss { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LastNCloseReg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TerminalNum { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToDateyyyyMMddHHmmss { get; set; }
    }
}
