using System;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using IABShared.Stubs;

namespace IABShared.Example
{
    /// <summary>
    /// With UseSynchronizationContext = false, callbacks are dispatched on I/O threads rather than
    /// on a captured synchronization context, so a callback that arrives while the client thread
    /// waits in its own call is not queued behind that call.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class AuthCallback : IAuthCallback
    {
        /// <summary>
        /// Holds the last payload the server pushed; the tests read it once the outgoing call has
        /// returned.
        /// </summary>
        public byte[] Received;

        public byte[] ServiceResponse(int ServiceType, byte[] result)
        {
            Received = result;
            Console.WriteLine("Auth callback got: " + Encoding.UTF8.GetString(result));
            return Encoding.UTF8.GetBytes("answered " + Encoding.UTF8.GetString(result));
        }

        /// <summary>
        /// Completes synchronously: it runs ServiceResponse at once, stores the reply in a task
        /// carrying asyncState, and hands that task to the callback as the IAsyncResult.
        /// </summary>
        public IAsyncResult BeginServiceResponse(int ServiceType, byte[] result, AsyncCallback callback, object asyncState)
        {
            var source = new TaskCompletionSource<byte[]>(asyncState);
            source.SetResult(ServiceResponse(ServiceType, result));
            callback?.Invoke(source.Task);
            return source.Task;
        }

        /// <summary>
        /// The argument must be the Task returned by BeginServiceResponse; any other IAsyncResult
        /// makes the cast throw.
        /// </summary>
        public byte[] EndServiceResponse(IAsyncResult result) => ((Task<byte[]>)result).Result;
    }

    [CallbackBehavior(UseSynchronizationContext = false)]
    public class RTDCallback : IRTDCallback
    {
        public string Received;

        public byte[] ServiceResponse(int ServiceType, byte[] result)
        {
            Received = Encoding.UTF8.GetString(result);
            Console.WriteLine("RTD push: " + Received);
            // Echoes the pushed bytes back unchanged as the reply.
            return result;
        }
    }

    public static class Program
    {
        public static void Main()
        {
            var address = "net.tcp://localhost:8701/";
            var host = StandInServer.Open(address);
            // This must match the host's endpoints, which use NetTcpBinding with
            // SecurityMode.None; a secured binding would fail the handshake.
            var binding = new NetTcpBinding(SecurityMode.None);

            var services = new ChannelFactory<IServices>(binding, address + "Services");
            var orders = services.CreateChannel();
            Console.WriteLine("PlaceOrder: " + orders.PlaceOrder(1, "demo", "NSE", "SBIN", "BUY", "LIMIT", "DAY", "MIS", 10, 101.5m, 0, "", "", "", 0, "", "", 101.4m, "", "", "", 0, "feed", "user1", true, "").ToJson());
            orders.FeedLTP("NSE", "SBIN", "feed", 101.6, 101.5, 101.7);
            // Prints 101.6, the LTP fed just above under the same exchange, symbol and provider
            // key.
            Console.WriteLine("GetLTP: " + orders.GetLTP("NSE", "SBIN", "feed"));

            var auth = new DuplexChannelFactory<IAuth>(new AuthCallback(), binding, address + "Auth");
            // During this call the server invokes AuthCallback.ServiceResponse, and that reply
            // becomes the result, so "answered token" is printed.
            Console.WriteLine("GetAService: " + Encoding.UTF8.GetString(auth.CreateChannel().GetAService(Encoding.UTF8.GetBytes("token"))));

            var rtd = new DuplexChannelFactory<IRTDImp>(new RTDCallback(), binding, address + "RTD");
            var records = rtd.CreateChannel();
            // The server pushes "registered user1" to RTDCallback before returning true.
            Console.WriteLine("RegisterChannel: " + records.RegisterChannel("user1"));
            Console.WriteLine("GetRecords: " + Encoding.UTF8.GetString(records.GetRecords(1, "SBIN", "NSE", new DateTime(2026, 1, 1), new DateTime(2026, 1, 31))));
            Console.WriteLine("Tickers: " + string.Join(", ", records.Tickers()));

            // The factories are closed before the host so that their sessions end while the
            // service is still listening.
            services.Close();
            auth.Close();
            rtd.Close();
            host.Close();
        }
    }
}
