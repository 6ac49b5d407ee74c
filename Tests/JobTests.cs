/*
 * Integration tests start a remoting server process under mono once per test class, collect its
 * standard output into a shared log, and run clients against it. Each test notes the log length
 * before acting and checks only text added afterwards. The fixture blocks until the server prints
 * "---", and stops it by writing a line to its standard input.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using RemoteObject;
using Xunit;

namespace Tests
{
    public class ServerFixture : IDisposable
    {
        public static readonly string Root = AppDomain.CurrentDomain.BaseDirectory + "/../../../";
        readonly StringBuilder _log = new StringBuilder();
        /// <summary>
        /// The field initializer launches the server before the constructor body runs.
        /// </summary>
        readonly Process _server = Start("001_Server", "Server.exe");

        public ServerFixture()
        {
            _server.OutputDataReceived += (s, e) => { lock (_log) _log.AppendLine(e.Data); };
            _server.BeginOutputReadLine();
            // The loop also ends if the server exits, so a server that fails at startup cannot
            // hang the fixture.
            while (!Log.Contains("---") && !_server.HasExited)
                Thread.Sleep(100);
        }

        public string Log
        {
            get { lock (_log) return _log.ToString(); }
        }

        public static Process Start(string part, string exe)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", exe);
            info.WorkingDirectory = Root + part + "/bin/Debug";
            info.UseShellExecute = false;
            // Standard input is redirected so that Dispose can send the newline that ends the
            // server.
            info.RedirectStandardInput = info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        public void Dispose()
        {
            _server.StandardInput.WriteLine();
            _server.WaitForExit();
        }
    }

    public class JobTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture _server;

        public JobTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void ClientRoundTripWorksOnEachRun()
        {
            for (int i = 0; i < 2; i++)
            {
                // Only log text written after this mark counts, so output from earlier runs or
                // tests cannot satisfy the asserts.
                int mark = _server.Log.Length;
                Process client = ServerFixture.Start("002_Client", "Client.exe");
                client.StandardInput.Close();
                string printed = client.StandardOutput.ReadToEnd();
                // All of the client's output must parse as a date.
                Assert.True(DateTime.TryParse(printed, out _), printed);
                string log = _server.Log.Substring(mark);
                Assert.Contains("Uzak nesne için örnek oluşturuldu...", log);
                Assert.Contains("Jordan sunucu üzerinde olay tetikledi...", log);
            }
        }

        [Fact]
        public void RemMethodAnswersAndTriggerWithoutSubscriberReturnsAtOnce()
        {
            // Reads the client's remoting config into the test process, so the next line should
            // create a proxy.
            RemotingConfiguration.Configure(ServerFixture.Root + "002_Client/ClientApp.config", false);
            RemObj rObj = new RemObj();
            Assert.True(RemotingServices.IsTransparentProxy(rObj));
            Assert.Equal("Uzak metod", rObj.RemMethod());
            int mark = _server.Log.Length;
            Stopwatch watch = Stopwatch.StartNew();
            rObj.EventTrigger("Jordan");
            Assert.True(watch.ElapsedMilliseconds < 5000);
            // No subscriber is attached, so the trigger must log nothing.
            Assert.Equal("", _server.Log.Substring(mark));
        }
    }
}
