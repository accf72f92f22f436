/*
 * WCF data contract carrying a login Name, required when deserialized, and an optional Pwd.
 */
using System.Runtime.Serialization;

namespace DorbeVex.SAgent.Contracts
{
    [DataContract]
    public class Credentials
    {
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember]
        public string Pwd { get; set; }

    }
}
