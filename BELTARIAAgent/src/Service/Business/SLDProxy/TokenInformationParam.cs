/*
 * Pairs a user ID with a token string; plain data without behavior.
 */
namespace BELTARIA.Agent.Service.Business.SLDProxy
{
    public class TokenInformationParam
    {
        public int UserID { get; set; }
        public string Token { get; set; }
    }
}
