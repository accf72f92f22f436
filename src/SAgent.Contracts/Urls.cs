/*
 * Holds the agent's named-pipe address, reachable only from the local machine.
 */
namespace DorbeVex.SAgent.Contracts
{
    public class Urls
    {
        public static readonly string UploadAgentUrl = @"net.pipe://localhost/DorbeVexAgent";

    }
}
