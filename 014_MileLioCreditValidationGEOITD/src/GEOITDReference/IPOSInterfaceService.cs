namespace MileLio.CreditValidation.GEOITD.GEOITDReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GEOITDReference.IPOSInterfaceService")]
    public interface IPOSInterfaceService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processFinancialPurchase", ReplyAction="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseResponse")]
        PurchaseResponse processFinancialPurchase(PurchaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processOfflineFinancialPurchase", ReplyAction="http://tempuri.org/IPOSInterfaceService/processOfflineFinancialPurchaseResponse")]
        OfflinePurchaseResponse processOfflineFinancialPurchase(OfflinePurchaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processConfirmFinancialPurchase", ReplyAction="http://tempuri.org/IPOSInterfaceService/processConfirmFinancialPurchaseResponse")]
        ConfirmPurchaseResponse processConfirmFinancialPurchase(ConfirmPurchaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processFinancialReverse", ReplyAction="http://tempuri.org/IPOSInterfaceService/processFinancialReverseResponse")]
        ReverseResponse processFinancialReverse(ReverseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/cancelFinancialPurchase", ReplyAction="http://tempuri.org/IPOSInterfaceService/cancelFinancialPurchaseResponse")]
        CancelPurchaseResponse cancelFinancialPurchase(CancelPurchaseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseVoidByTicket", ReplyAction="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseVoidByTicketResponse")]
        PurchaseVoidResponse processFinancialPurchaseVoidByTicket(PurchaseVoidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processOfflineFinancialPurchaseVoidByTicket", ReplyAction="http://tempuri.org/IPOSInterfaceService/processOfflineFinancialPurchaseVoidByTicketResponse")]
        OfflinePurchaseVoidResponse processOfflineFinancialPurchaseVoidByTicket(OfflinePurchaseVoidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseRefund", ReplyAction="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseRefundResponse")]
        PurchaseRefundResponse processFinancialPurchaseRefund(PurchaseRefundRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processOfflineFinancialPurchaseRefund", ReplyAction="http://tempuri.org/IPOSInterfaceService/processOfflineFinancialPurchaseRefundResponse")]
        OfflinePurchaseRefundResponse processOfflineFinancialPurchaseRefund(OfflinePurchaseRefundRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseQuery", ReplyAction="http://tempuri.org/IPOSInterfaceService/processFinancialPurchaseQueryResponse")]
        PurchaseQueryResponse processFinancialPurchaseQuery(PurchaseQueryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processCardQuery", ReplyAction="http://tempuri.org/IPOSInterfaceService/processCardQueryResponse")]
        CardQueryResponse processCardQuery(CardQueryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processQuery", ReplyAction="http://tempuri.org/IPOSInterfaceService/processQueryResponse")]
        QueryResponse processQuery(QueryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processCloseQuery", ReplyAction="http://tempuri.org/IPOSInterfaceService/processCloseQueryResponse")]
        QueryCloseResponse processCloseQuery(QueryCloseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/echoTest", ReplyAction="http://tempuri.org/IPOSInterfaceService/echoTestResponse")]
        EchoResponse echoTest();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processCurrentTransactionsBatchQuery", ReplyAction="http://tempuri.org/IPOSInterfaceService/processCurrentTransactionsBatchQueryResponse")]
        QueryTransactionsCurrentBatchResponse processCurrentTransactionsBatchQuery(QueryTransactionsCurrentBatchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/processQueryLastNClose", ReplyAction="http://tempuri.org/IPOSInterfaceService/processQueryLastNCloseResponse")]
        QueryLastNCloseResponse processQueryLastNClose(QueryLastNCloseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/echoTestTransaction", ReplyAction="http://tempuri.org/IPOSInterfaceService/echoTestTransactionResponse")]
        EchoTransactionResponse echoTestTransaction(EchoTransactionRquest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/printDocument", ReplyAction="http://tempuri.org/IPOSInterfaceService/printDocumentResponse")]
        PrintDocumentResponse printDocument(PrintDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/getHTMLTransactionTicket", ReplyAction="http://tempuri.org/IPOSInterfaceService/getHTMLTransactionTicketResponse")]
        TransactionTicketResponse getHTMLTransactionTicket(TransactionTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/getHTMLTransactionTicketStream", ReplyAction="http://tempuri.org/IPOSInterfaceService/getHTMLTransactionTicketStreamResponse")]
        System.IO.Stream getHTMLTransactionTicketStream(string SystemId, long TransactionId, bool IsCopyForClient, string ClientName, string RUT, string Address);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/getHTMLCloseBatchTicket", ReplyAction="http://tempuri.org/IPOSInterfaceService/getHTMLCloseBatchTicketResponse")]
        CloseBatchTicketResponse getHTMLCloseBatchTicket(CloseBatchTicketRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPOSInterfaceService/getHTMLCloseBatchTicketStream", ReplyAction="http://tempuri.org/IPOSInterfaceService/getHTMLCloseBatchTicketStreamResponse")]
        System.IO.Stream getHTMLCloseBatchTicketStream(string SystemId, long TransactionId, string ClientName, string RUT, string Address);
    }
}
