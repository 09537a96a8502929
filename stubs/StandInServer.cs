// A plain stand-in for the trading server that implements the IABShared contracts; it is not part of
// the library and places no orders: each call is answered from its own arguments.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace IABShared.Stubs
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class StandInServer : IServices, IAuth, IRTDImp
    {
        private readonly ConcurrentDictionary<(string, string, string), double[]> prices = new ConcurrentDictionary<(string, string, string), double[]>();

        /// <summary>
        /// Opens a stand-in with the endpoints Services, Auth and RTD under baseAddress.
        /// </summary>
        public static ServiceHost Open(string baseAddress)
        {
            var host = new ServiceHost(new StandInServer(), new Uri(baseAddress));
            var binding = new NetTcpBinding(SecurityMode.None);
            host.AddServiceEndpoint(typeof(IServices), binding, "Services");
            host.AddServiceEndpoint(typeof(IAuth), binding, "Auth");
            host.AddServiceEndpoint(typeof(IRTDImp), binding, "RTD");
            host.Open();
            return host;
        }

        private static ResponseObject Reply(string response) => new ResponseObject { isSuccess = true, response = response };

        private double Price(string Exchange, string Symbol, string DataProvider, int index) => prices.TryGetValue((Exchange, Symbol, DataProvider), out var price) ? price[index] : 0;

        public string GetSettings(string source) => "settings of " + source;
        public int PerformValidation(string data) => data.Length;
        public String CheckConnection() => "connected";
        public bool Started() => true;
        public bool SquareOff(string UserID) => true;
        public bool SquareOffAll() => true;
        public bool SquareOffStrategy(string StrategyID) => true;
        public double MTM(string UserID) => 0;

        public ResponseObject MappedOrder(String Source, int SignalID, String TransactionType, String SourceSymbol, String OrderType, decimal TriggerPrice, decimal Price, int Quantity, String Target, String StopLoss, String TrailingStoploss, decimal SignalLTP, String StrategyTag, String ProductType, String OptionType, DateTime ScheduleTime)
            => Reply($"mapped {SignalID}: {TransactionType} {Quantity} {SourceSymbol} at {Price}");

        public ResponseObject PlaceOrder(int UniqueID, String StrategyTag, string Exchange, String Symbol, string TransactionType, String OrderType, String Validity, String ProductType, int Qty, decimal Price, decimal TriggerPrice, String ProfitValue, String StoplossValue, String SLTrailingValue, int DisclosedQuantity, String TgtTrailingValue, String BreakEvenPoint, decimal SignalLTP, String MaxLTPDifference, String PriceSpread, String TriggerSpread, int CancelIfNotCompleteInSeconds, String DataProvider, string UserID, bool IsJsonResp, string tag)
            => Reply($"placed {UniqueID}: {TransactionType} {Qty} {Exchange}:{Symbol} at {Price}");

        public ResponseObject ModifyOrder(int RequestID, int Qty, decimal Price, decimal TriggerPrice, String ProfitValue, String StoplossValue, String SLTrailingValue, String TgtTrailingValue, String BreakEvenPoint)
            => Reply($"modified {RequestID}: {Qty} at {Price}");

        public ResponseObject CancelOrExitOrder(int RequestID) => Reply($"cancelled {RequestID}");

        public void Subscribe(string Exchange, string Symbol, string DataProvider) { }
        public double GetLTP(string Exchange, string Symbol, string DataProvider) => Price(Exchange, Symbol, DataProvider, 0);
        public double GetBID(string Exchange, string Symbol, string DataProvider) => Price(Exchange, Symbol, DataProvider, 1);
        public double GetASK(string Exchange, string Symbol, string DataProvider) => Price(Exchange, Symbol, DataProvider, 2);
        public void FeedLTP(string Exchange, string Symbol, string DataProvider, double LTP, double BID, double ASK) => prices[(Exchange, Symbol, DataProvider)] = new[] { LTP, BID, ASK };

        public String GetOrderID(int UniqueID) => UniqueID.ToString();
        public string GetLastOrderId(string UserID) => "";
        public String GetOrderStatus(int RequestID) => "";
        public int GetOrderQty(int RequestID) => 0;
        public int GetOrderFilledQty(int RequestID) => 0;
        public double GetOrderAveragePrice(int RequestID) => 0;
        public int IsOrderOpen(int RequestID) => 0;
        public int IsOrderCompleted(int RequestID) => 0;
        public int IsOrderRejected(int RequestID) => 0;
        public int IsOrderCancelled(int RequestID) => 0;
        public byte[] GetAService(int Srv, byte[] inp) => inp;
        public double AvailableMargin(string UserID) => 0;
        public double AvailableMarginCommodity(string UserID) => 0;

        public byte[] GetAService(byte[] inp) => OperationContext.Current.GetCallbackChannel<IAuthCallback>().ServiceResponse(0, inp);

        public bool RegisterChannel(string userID)
        {
            OperationContext.Current.GetCallbackChannel<IRTDCallback>().ServiceResponse(0, Encoding.UTF8.GetBytes("registered " + userID));
            return true;
        }

        public byte[] GetRecords(int period, string symbol, string exchange, DateTime fromDate, DateTime toDate)
            => Encoding.UTF8.GetBytes($"{exchange}:{symbol} every {period} from {fromDate:yyyy-MM-dd} to {toDate:yyyy-MM-dd}");

        public string[] Tickers() => prices.Keys.Select(key => key.Item2).Distinct().ToArray();
    }
}
