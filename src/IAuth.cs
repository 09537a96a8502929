/*
 * Declares a duplex contract: clients send opaque bytes to GetAService, and the service can answer
 * by invoking IAuthCallback operations on the client's channel.
 */
using System;
using System.ServiceModel;

namespace IABShared
{
    [ServiceContract(
        Namespace = "https://vendor.example/IABAuth",
        CallbackContract = typeof(IAuthCallback))]
    public interface IAuth
    {
        [OperationContract]
        byte[] GetAService(byte[] inp);
    }

    public interface IAuthCallback
    { 
        [OperationContract]
        byte[] ServiceResponse(int ServiceType, byte[] result);

        /// <summary>
        /// The Begin/End pair is ServiceResponse's asynchronous form; End carries no attribute
        /// because WCF matches it to Begin by name.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginServiceResponse(int ServiceType, byte[] result, AsyncCallback callback, object asyncState);
        byte[] EndServiceResponse(IAsyncResult result);
    }
}
