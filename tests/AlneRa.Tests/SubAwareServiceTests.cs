/*
 * Runs the webservices SOAP client against a SubAwareServer on a free loopback port and checks
 * synchronous and asynchronous results and the error for a path the server does not serve. xUnit
 * builds a new instance for each test, so the constructor and Dispose start and stop one server
 * per test.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Autodesk.Private.SubAwareService;
using Stubs;
using Xunit;

namespace AlneRa.Tests
{
    public class SubAwareServiceTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the port is chosen before the
        /// server starts.
        /// </summary>
        private readonly int mPort = FreePort();
        private readonly SubAwareServer mServer;

        public SubAwareServiceTests()
        {
            mServer = new SubAwareServer(mPort);
        }

        public void Dispose()
        {
            mServer.Dispose();
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose an unused port; the probe is stopped at once so the
            // HttpListener can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private webservices Client(string path = SubAwareServer.ServicePath)
        {
            return new webservices("http://127.0.0.1:" + mPort + path);
        }

        [Fact]
        public void CallsReturnTheAnswerForTheirArgument()
        {
            webservices client = Client();

            // The expected strings are the answers.txt entries for each method and argument pair
            // the server reads at start.
            Assert.Equal("active", client.getSubAwareStatus("111-11111111"));
            Assert.Equal("expired", client.getSubAwareStatus("222-22222222"));
            Assert.Equal("Ribbon basics;Customising the toolbar", client.getElearningCourses("111-11111111"));
            Assert.Equal("InfoCenter alerts", client.getElearningCourses("222-22222222"));
        }

        [Fact]
        public void AsyncCallRaisesCompletedWithTheResult()
        {
            webservices client = Client();
            var done = new ManualResetEvent(false);
            getElearningCoursesCompletedEventArgs args = null;
            client.getElearningCoursesCompleted += (s, e) => { args = e; done.Set(); };

            client.getElearningCoursesAsync("222-22222222", "state");

            // The result arrives through the event rather than the call, so the test waits up to
            // 10 s; UserState is the object passed to the call.
            Assert.True(done.WaitOne(10000));
            Assert.Equal("state", args.UserState);
            Assert.Equal("InfoCenter alerts", args.Result);
        }

        [Fact]
        public void RefusedRequestThrows()
        {
            // HttpListener refuses a path outside its registered prefix with an HTTP error, not a
            // SOAP reply, and the client reports that as ProtocolError.
            var e = Assert.Throws<WebException>(() => Client("/other/").getSubAwareStatus("111-11111111"));

            Assert.Equal(WebExceptionStatus.ProtocolError, e.Status);
        }
    }
}
