/*
 * WCF client for the point-of-sale service contract. Every operation hands its arguments unchanged
 * to the channel that ClientBase builds from the chosen endpoint, and returns the service's reply
 * as is. The three constructors only decide where that endpoint comes from: the contract's default
 * configuration, a named configuration entry, or an explicit binding and address. Nothing here
 * checks ResponseCode or catches faults, so communication and fault exceptions reach the caller.
 * Closing or aborting the client is left to its user.
 */
namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    public partial class POSInterfaceServiceClient : System.ServiceModel.ClientBase<IPOSInterfaceService>, IPOSInterfaceService {

        /// <summary>
        /// Needs exactly one endpoint for this contract in the application configuration;
        /// ClientBase throws otherwise.
        /// </summary>
        public POSInterfaceServiceClient() {
        }

        /// <summary>
        /// endpointConfigurationName must match the name of an endpoint entry in configuration.
        /// </summary>
        public POSInterfaceServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// Bypasses configuration entirely; the binding and address come from code.
        /// </summary>
        public POSInterfaceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Channel is created on first access, so the first call of any operation also opens the
        /// connection.
        /// </summary>
        public PurchaseResponse processFinancialPurchase(PurchaseRequest request) {
            return base.Channel.processFinancialPurchase(request);
        }

        /// <summary>
        /// The offline variants mirror the online calls, each with its own request and reply types.
        /// </summary>
        public OfflinePurchaseResponse processOfflineFinancialPurchase(OfflinePurchaseRequest request) {
            return base.Channel.processOfflineFinancialPurchase(request);
        }

        public ConfirmPurchaseResponse processConfirmFinancialPurchase(ConfirmPurchaseRequest request) {
            return base.Channel.processConfirmFinancialPurchase(request);
        }

        public ReverseResponse processFinancialReverse(ReverseRequest request) {
            return base.Channel.processFinancialReverse(request);
        }

        public CancelPurchaseResponse cancelFinancialPurchase(CancelPurchaseRequest request) {
            return base.Channel.cancelFinancialPurchase(request);
        }

        public PurchaseVoidResponse processFinancialPurchaseVoidByTicket(PurchaseVoidRequest request) {
            return base.Channel.processFinancialPurchaseVoidByTicket(request);
        }

        public OfflinePurchaseVoidResponse processOfflineFinancialPurchaseVoidByTicket(OfflinePurchaseVoidRequest request) {
            return base.Channel.processOfflineFinancialPurchaseVoidByTicket(request);
        }

        public PurchaseRefundResponse processFinancialPurchaseRefund(PurchaseRefundRequest request) {
            return base.Channel.processFinancialPurchaseRefund(request);
        }

        public OfflinePurchaseRefundResponse processOfflineFinancialPurchaseRefund(OfflinePurchaseRefundRequest request) {
            return base.Channel.processOfflineFinancialPurchaseRefund(request);
        }

        public PurchaseQueryResponse processFinancialPurchaseQuery(PurchaseQueryRequest request) {
            return base.Channel.processFinancialPurchaseQuery(request);
        }

        public CardQueryResponse processCardQuery(CardQueryRequest request) {
            return base.Channel.processCardQuery(request);
        }

        public QueryResponse processQuery(QueryRequest request) {
            return base.Channel.processQuery(request);
        }

        public QueryCloseResponse processCloseQuery(QueryCloseRequest request) {
            return base.Channel.processCloseQuery(request);
        }

        /// <summary>
        /// The only operation without a request object; its reply carries just ResponseCode.
        /// </summary>
        public EchoResponse echoTest() {
            return base.Channel.echoTest();
        }

        public QueryTransactionsCurrentBatchResponse processCurrentTransactionsBatchQuery(QueryTransactionsCurrentBatchRequest request) {
            return base.Channel.processCurrentTransactionsBatchQuery(request);
        }

        public QueryLastNCloseResponse processQueryLastNClose(QueryLastNCloseRequest request) {
            return base.Channel.processQueryLastNClose(request);
        }

        public EchoTransactionResponse echoTestTransaction(EchoTransactionRquest request) {
            return base.Channel.echoTestTransaction(request);
        }

        public PrintDocumentResponse printDocument(PrintDocumentRequest request) {
            return base.Channel.printDocument(request);
        }

        public TransactionTicketResponse getHTMLTransactionTicket(TransactionTicketRequest request) {
            return base.Channel.getHTMLTransactionTicket(request);
        }

        /// <summary>
        /// Takes the ticket fields as plain arguments and returns the raw stream, which stays open
        /// until the caller disposes it.
        /// </summary>
        public System.IO.Stream getHTMLTransactionTicketStream(string SystemId, long TransactionId, bool IsCopyForClient, string ClientName, string RUT, string Address) {
            return base.Channel.getHTMLTransactionTicketStream(SystemId, TransactionId, IsCopyForClient, ClientName, RUT, Address);
        }

        public CloseBatchTicketResponse getHTMLCloseBatchTicket(CloseBatchTicketRequest request) {
            return base.Channel.getHTMLCloseBatchTicket(request);
        }

        /// <summary>
        /// Same shape as getHTMLTransactionTicketStream, without the copy flag.
        /// </summary>
        public System.IO.Stream getHTMLCloseBatchTicketStream(string SystemId, long TransactionId, string ClientName, string RUT, string Address) {
            return base.Channel.getHTMLCloseBatchTicketStream(SystemId, TransactionId, ClientName, RUT, Address);
        }
    }
}
