/*
 * Joins an address and a port as address:port, so localhost and 8080 give localhost:8080.
 */
namespace TelleRio.Support.Functions
{
    public sealed class ServiceHostHelper
    {
        public static string FormatHost(string hostAddress, string hostPort)
        {
            return string.Format("{0}:{1}", 
                                hostAddress, 
                                hostPort
                        );
        }
    }
}
