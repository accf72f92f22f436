using System.Runtime.Serialization;

namespace DorbeVex.SAgent.Contracts
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class Credentials
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pwd { get; set; }

    }
}
