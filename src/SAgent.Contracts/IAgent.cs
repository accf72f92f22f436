/*
 * Session-required WCF contract for starting and cancelling backups; clients must implement the
 * callback contract, through which the service reports back on the same session.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace DorbeVex.SAgent.Contracts
{
    [DataContractAttribute]
    public enum BackupType { [EnumMember] Normal, [EnumMember] LiveProtect, [EnumMember] Exchange, [EnumMember] Scheduled }

    [ServiceContract(SessionMode = SessionMode.Required, Namespace = "http://dorbevex.com/", CallbackContract = typeof(IAgentMonitor))]
    public interface IAgent
    {
        /// <summary>
        /// One-way: the caller gets no reply or fault from the service, so outcomes can only come
        /// back through callbacks.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RunBackup(Credentials credentials, BackupType backupType);

        [OperationContract(IsOneWay = true)]
        void RunBackupFor(string login, BackupType backupType);

        [OperationContract(IsOneWay = true)]
        void CancelBackup();
        
        [OperationContract]
        bool Connect();

        [OperationContract]
        bool Disconnect();
    }
}
