using System;
using System.ServiceModel;
using System.Text;
using IABShared.Example;
using IABShared.Stubs;
using Xunit;

namespace IABShared.Tests
{
    /// <summary>
    /// xUnit builds one Host before the first test in this class and disposes it after the last.
    /// </summary>
    public class ContractTests : IClassFixture<ContractTests.Host>
    {
        /// <summary>
        /// One stand-in for all the tests. Under Mono a new net.tcp connection can hang while an
        /// earlier session closes, so the tests leave theirs open until the host is aborted.
        /// </summary>
        public class Host : IDisposable
        {
            public const string Address = "net.tcp://localhost:8702/";
            private readonly ServiceHost host = StandInServer.Open(Address);

            /// <summary>
            /// Abort ends the host at once instead of waiting for the still-open sessions to close.
            /// </summary>
            public void Dispose() => host.Abort();
        }

        private static readonly NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);

        [Fact]
        public void ServicesCarryAnOrderReplyAndAOneWayPrice()
        {
            var services = new ChannelFactory<IServices>(binding, Host.Address + "Services").CreateChannel();
            var reply = services.PlaceOrder(7, "tag", "NSE", "SBIN", "SELL", "LIMIT", "DAY", "MIS", 25, 99.25m, 0, "", "", "", 0, "", "", 99m, "", "", "", 0, "feed", "user7", false, "");
            Assert.True(reply.isSuccess);
            Assert.Equal("placed 7: SELL 25 NSE:SBIN at 99.25", reply.response);
            Assert.Equal("", reply.error);

            services.FeedLTP("NSE", "SBIN", "feed", 99.5, 99.4, 99.6);
            Assert.Equal(99.5, services.GetLTP("NSE", "SBIN", "feed"));
        }

        [Fact]
        public void AuthCallsTheCallerBackAndReturnsItsAnswer()
        {
            var callback = new AuthCallback();
            var answer = new DuplexChannelFactory<IAuth>(callback, binding, Host.Address + "Auth").CreateChannel().GetAService(Encoding.UTF8.GetBytes("token"));
            // Received is filled when the server calls back, which happens before GetAService
            // returns.
            Assert.Equal("token", Encoding.UTF8.GetString(callback.Received));
            Assert.Equal("answered token", Encoding.UTF8.GetString(answer));
        }

        [Fact]
        public void RegisterChannelPushesToTheRegisteredCallback()
        {
            var callback = new RTDCallback();
            Assert.True(new DuplexChannelFactory<IRTDImp>(callback, binding, Host.Address + "RTD").CreateChannel().RegisterChannel("user7"));
            Assert.Equal("registered user7", callback.Received);
        }
    }
}
