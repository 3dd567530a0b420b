// Stand-in for the GEOITD POSInterface web service (not to be had here): the service side of the
// operations the GEOITD wrappers call, on the data contracts of the project's own client proxy.
using System.ServiceModel;
using MileLio.CreditValidation.GEOITD.GEOITDReference;

namespace POSInterface.AppWCF
{
    [ServiceContract(Name = "IPOSInterfaceService")]
    public interface IPOSInterfaceService
    {
        [OperationContract] PurchaseResponse processFinancialPurchase(PurchaseRequest request);
        [OperationContract] ConfirmPurchaseResponse processConfirmFinancialPurchase(ConfirmPurchaseRequest request);
        [OperationContract] CancelPurchaseResponse cancelFinancialPurchase(CancelPurchaseRequest request);
        [OperationContract] PurchaseVoidResponse processFinancialPurchaseVoidByTicket(PurchaseVoidRequest request);
        [OperationContract] PurchaseRefundResponse processFinancialPurchaseRefund(PurchaseRefundRequest request);
        [OperationContract] PurchaseQueryResponse processFinancialPurchaseQuery(PurchaseQueryRequest request);
        [OperationContract] QueryLastNCloseResponse processQueryLastNClose(QueryLastNCloseRequest request);
    }
}
