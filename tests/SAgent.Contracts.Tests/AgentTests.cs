/*
 * Runs a WCF duplex round trip in one process: a ServiceHost exposes Agent over TCP, and a
 * DuplexChannelFactory connects with a Recorder as the callback object. Each agent operation
 * answers by calling back into the Recorder, which appends every callback to one text log that the
 * test checks once Disconnect's final callback signals completion.
 */
using System.ServiceModel;
using System.Threading;
using Xunit;

namespace DorbeVex.SAgent.Contracts.Tests
{
    // Stands in for the agent that callers write: answers each call through the callback channel.
    public class Agent : IAgent
    {
        string login;
        /// <summary>
        /// Looked up on every use, so it only works inside a service operation, where
        /// OperationContext.Current belongs to the calling session.
        /// </summary>
        static IAgentMonitor Monitor => OperationContext.Current.GetCallbackChannel<IAgentMonitor>();
        public bool Connect() => true;
        public void RunBackup(Credentials credentials, BackupType backupType) => Monitor.Status(credentials.Name + "/" + credentials.Pwd, backupType.ToString());
        /// <summary>
        /// Stores the login so that Disconnect can report it later, which relies on one Agent
        /// instance serving the whole session.
        /// </summary>
        public void RunBackupFor(string login, BackupType backupType) => Monitor.Progress(this.login = login, (long)backupType, 9);
        public void CancelBackup() => Monitor.Notify(MessageType.Warning, "cancelled");
        public bool Disconnect() { Monitor.BackupComplete(login); return true; }
    }

    public class Recorder : IAgentMonitor
    {
        public string Calls = "";
        /// <summary>
        /// Set by BackupComplete, the last callback, so the test knows that the log is finished.
        /// </summary>
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public void Progress(string file, long current, long total) => Calls += $"Progress {file} {current} {total}; ";
        public void Status(string file, string status) => Calls += $"Status {file} {status}; ";
        public void Notify(MessageType messageType, string message, bool verbose = true) => Calls += $"Notify {messageType} {message} {verbose}; ";
        public void BackupComplete(string user) { Calls += "BackupComplete " + user; Done.Set(); }
        public void KeepAlive() { }
    }

    public class AgentTests
    {
        [Fact]
        public void DuplexSessionCarriesCallsAndCallbacks()
        {
            // TCP, as Mono's WCF has no duplex session over NetNamedPipeBinding.
            var binding = new NetTcpBinding(SecurityMode.None);
            var url = "net.tcp://localhost:8731/DorbeVexAgent";
            var host = new ServiceHost(typeof(Agent));
            host.AddServiceEndpoint(typeof(IAgent), binding, url);
            host.Open();
            var recorder = new Recorder();
            var agent = new DuplexChannelFactory<IAgent>(recorder, binding, url).CreateChannel();
            Assert.True(agent.Connect());
            agent.RunBackup(new Credentials { Name = "ann", Pwd = "secret" }, BackupType.Exchange);
            agent.RunBackupFor("bob", BackupType.Scheduled);
            agent.CancelBackup();
            Assert.True(agent.Disconnect());
            // Waits up to ten seconds for the closing callback before reading Calls.
            Assert.True(recorder.Done.WaitOne(10000));
            // Scheduled cast to long must give 3 here, and the final entry has no trailing
            // separator.
            Assert.Equal("Status ann/secret Exchange; Progress bob 3 9; Notify Warning cancelled True; BackupComplete bob", recorder.Calls);
            host.Close();
        }
    }
}
