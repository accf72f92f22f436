/*
 * Callback contract the service calls on the connected client to report per-file progress and
 * status, messages, backup completion and liveness; all operations are one-way, so the service
 * never waits for the client.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DorbeVex.SAgent.Contracts
{
    [DataContract]
    public enum MessageType : byte { [EnumMember] Information = 1, [EnumMember] Warning = 2, [EnumMember] Error = 3 }

    [ServiceContractAttribute]
    public interface IAgentMonitor
    {
        [OperationContractAttribute(IsOneWay = true)]
        void Progress(string file, long current, long total);

        [OperationContractAttribute(IsOneWay = true)]
        void Status(string file, string status);

        [OperationContractAttribute(IsOneWay = true)]
        void Notify(MessageType messageType, string message, bool verbose = true);

        [OperationContractAttribute(IsOneWay = true)]
        void BackupComplete(string user);

        [OperationContractAttribute(IsOneWay = true)]
        void KeepAlive();
    }
}
