/*
 * Holds the authority base URL, token path and scope for OAuth settings.
 */
namespace BELTARIA.Agent.Service.Infrastructure 
{
    public class OAuthSettings
    {
        public string AuthorityBaseUrl { get; set; }
        public string TokenPath { get; set; }
        public string Scope { get; set; }
    }
}
