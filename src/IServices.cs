/*
 * Declares a request-reply contract for settings, connection checks, square-off, order placement,
 * modification and cancellation, quote lookups, order status and margin figures. It names no
 * callback contract, so results reach the client only as return values. Calls that create or
 * change orders return ResponseObject. The status queries take a RequestID and answer with plain
 * strings, ints or doubles.
 */
using System;
using System.ServiceModel;

namespace IABShared
{
    [ServiceContract(Namespace = "https://vendor.example/services")]
    public interface IServices
    {
        [OperationContract]
        string GetSettings(string source);

        [OperationContract]
        int PerformValidation(string data);

        [OperationContract]
        String CheckConnection();

        [OperationContract]
        bool Started();

        [OperationContract]
        bool SquareOff(string UserID);

        [OperationContract]
        bool SquareOffAll();

        [OperationContract]
        bool SquareOffStrategy(string StrategyID);

        [OperationContract]
        double MTM(string UserID);

        /// <summary>
        /// The ResponseObject result is serialized field by field because its class is marked
        /// Serializable. Every argument travels in the one request message.
        /// </summary>
        [OperationContract]
        ResponseObject MappedOrder(String Source, int SignalID, String TransactionType, String SourceSymbol, String OrderType, decimal TriggerPrice, decimal Price, int Quantity, String Target, String StopLoss, String TrailingStoploss, decimal SignalLTP, String StrategyTag, String ProductType, String OptionType, DateTime ScheduleTime);

        [OperationContract]
        ResponseObject PlaceOrder(int UniqueID, String StrategyTag, string Exchange, String Symbol, string TransactionType, String OrderType, String Validity, String ProductType, int Qty, decimal Price, decimal TriggerPrice, String ProfitValue, String StoplossValue, String SLTrailingValue, int DisclosedQuantity, String TgtTrailingValue, String BreakEvenPoint, decimal SignalLTP, String MaxLTPDifference, String PriceSpread, String TriggerSpread, int CancelIfNotCompleteInSeconds, String DataProvider, string UserID, bool IsJsonResp, string tag);

        [OperationContract]
        ResponseObject ModifyOrder(int RequestID, int Qty, decimal Price, decimal TriggerPrice, String ProfitValue, String StoplossValue, String SLTrailingValue, String TgtTrailingValue, String BreakEvenPoint);

        [OperationContract]
        ResponseObject CancelOrExitOrder(int RequestID);

        /// <summary>
        /// Subscribe returns void but is not one-way, so the caller still waits for the call to
        /// finish and receives any fault.
        /// </summary>
        [OperationContract]
        void Subscribe(string Exchange, string Symbol, string DataProvider);

        [OperationContract]
        double GetLTP(string Exchange, string Symbol, string DataProvider);

        [OperationContract]
        double GetBID(string Exchange, string Symbol, string DataProvider);

        [OperationContract]
        double GetASK(string Exchange, string Symbol, string DataProvider);

        /// <summary>
        /// With IsOneWay the caller neither waits for the service to run this nor hears of its
        /// exceptions; WCF requires such operations to return void.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void FeedLTP(string Exchange, string Symbol, string DataProvider, double LTP, double BID, double ASK);

        [OperationContract]
        String GetOrderID(int UniqueID);

        [OperationContract]
        string GetLastOrderId(string UserID);

        [OperationContract]
        String GetOrderStatus(int RequestID);

        [OperationContract]
        int GetOrderQty(int RequestID);

        [OperationContract]
        int GetOrderFilledQty(int RequestID);

        [OperationContract]
        double GetOrderAveragePrice(int RequestID);

        [OperationContract]
        int IsOrderOpen(int RequestID);

        [OperationContract]
        int IsOrderCompleted(int RequestID);

        [OperationContract]
        int IsOrderRejected(int RequestID);

        [OperationContract]
        int IsOrderCancelled(int RequestID);

        /// <summary>
        /// Unlike the single-argument GetAService on the authentication contract, this one also
        /// takes an int selector; both carry opaque byte arrays.
        /// </summary>
        [OperationContract]
        byte[] GetAService(int Srv, byte[] inp);

        [OperationContract]
        double AvailableMargin(string UserID);
        [OperationContract]
        double AvailableMarginCommodity(string UserID);

    }
}
