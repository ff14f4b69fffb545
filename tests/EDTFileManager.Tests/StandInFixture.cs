/*
 * Starts the StandIn services once per test process on a free loopback port and builds clients and
 * configuration folders aimed at them. The static constructor runs on first use of any member, so
 * every address, client or folder already finds the services listening. Await turns the client's
 * event-based calls into a blocking wait for either the chosen result event or ErrorResponse.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using clMCEDTClient;
using clMCEDTClient.Events;
using ServicesStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EDTFileManager.Tests
{
    /// <summary>
    /// Runs the stand-in services in this process on a free port, once for all tests, and makes
    /// the clients and configuration files that point at it.
    /// </summary>
    internal static class StandInFixture
    {
        /// <summary>
        /// The folder of the StandIn assembly, where client.pfx is looked up.
        /// </summary>
        public static readonly string DataDirectory = Path.GetDirectoryName(new Uri(typeof(StandIn).Assembly.CodeBase).LocalPath);
        public static readonly string Certificate = Path.Combine(DataDirectory, "client.pfx");
        public static readonly int Port;

        static StandInFixture()
        {
            // Port 0 lets the system assign a free port. The listener is stopped so StandIn can
            // bind that port next.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new StandIn(DataDirectory).Start(Port);
        }

        public static string EDTAddress { get { return "http://127.0.0.1:" + Port + StandIn.EDTPath; } }
        public static string HCVAddress { get { return "http://127.0.0.1:" + Port + StandIn.HCVPath; } }

        /// <summary>
        /// The default password and conformance key match what ConfigFolder writes by default.
        /// </summary>
        public static MCEDTClient Client(string address, string password = "Secret-2026", string conformanceKey = "EDT-TEST-CONFORMANCE-KEY")
        {
            return new MCEDTClient(address, "EDTUSER1", password, conformanceKey, "0123456", Certificate, "");
        }

        /// <summary>
        /// A fresh folder holding an MCEDTConfig.txt for the stand-in, with the given password.
        /// </summary>
        public static string ConfigFolder(string password = "Secret-2026")
        {
            // The "N" format gives 32 hex digits without hyphens, so every call gets a new, empty
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "edt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // LogDirectory is the folder itself, so logs land beside the configuration where tests
            // search for them. HIN and VC are left empty.
            File.WriteAllLines(Path.Combine(folder, "MCEDTConfig.txt"), new[]
            {
                "USERNAME=\"Test User\"", "USERID=\"EDTUSER1\"", "PASSWORD=\"" + password + "\"", "SERVICEID=\"0123456\"",
                "CONFORMANCEKEY=\"EDT-TEST-CONFORMANCE-KEY\"", "SERVICEADDRESS=\"" + EDTAddress + "\"",
                "LogDirectory=\"" + folder + "\"", "CertificatePath=\"" + Certificate + "\"",
                "HCVSERVICEADDRESS=\"" + HCVAddress + "\"", "HCVCONFORMANCEKEY=\"HCV-TEST-CONFORMANCE-KEY\"",
                "HIN=\"\"", "VC=\"\""
            });
            return folder;
        }

        /// <summary>
        /// Subscribes to one result event, makes the call and waits for that event or
        /// ErrorResponse; returns whichever came.
        /// </summary>
        public static TArgs Await<TArgs>(MCEDTClient client, Action<EventHandler<TArgs>> subscribe, Action call, out ErrorEvent error) where TArgs : EventArgs
        {
            TArgs result = null;
            ErrorEvent failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The caller attaches the handler, for example h => client.SomeEvent += h, so one
            // method serves every result type.
            subscribe((sender, e) => { result = e; done.Set(); });
            client.ErrorResponse += (sender, e) => { failure = e; done.Set(); };
            call();
            // Waits at most 30 s for either event.
            Assert.True(done.WaitOne(30000), "no answer within 30 s");
            // Lambdas cannot capture an out parameter, so the error goes through the local failure
            // first.
            error = failure;
            return result;
        }

        public static TArgs Await<TArgs>(MCEDTClient client, Action<EventHandler<TArgs>> subscribe, Action call) where TArgs : EventArgs
        {
            ErrorEvent error;
            TArgs result = Await(client, subscribe, call, out error);
            // The failure message is built only when an error exists, from its error code.
            Assert.True(error == null, error == null ? "" : error.Error.ErrorCode());
            return result;
        }
    }
}
