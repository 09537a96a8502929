/*
 * Declares a duplex contract for registering by user ID and fetching records and ticker names;
 * through IRTDCallback the service can also call ServiceResponse back on the client.
 */
using System;
using System.ServiceModel;

namespace IABShared
{
    public interface IRTDCallback {

        [OperationContract]
        byte[] ServiceResponse(int ServiceType, byte[] result);
    }

    [ServiceContract(
        Namespace = "https://vendor.example/IABRTD",
        CallbackContract = typeof(IRTDCallback))]
    public interface IRTDImp
    {
        [OperationContract]
        bool RegisterChannel(string userID);

        [OperationContract]
        byte[] GetRecords(int period, string symbol, string exchange, DateTime fromDate, DateTime toDate);

        [OperationContract]
        string[] Tickers();
    }
}
