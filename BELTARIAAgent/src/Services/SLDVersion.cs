/*
 * Outcome codes for an SLD check. Unlike its neighbours, it is not a data contract enum.
 */
namespace BELTARIA.Agent.Services
{
    public enum SLDVersion
    {
        INVALID_URL_VERSION = 0,
        LEGACY_VERSION = 1,
        FUTURE_VERSION = 2,
        HOSTNAME_ERROR = 3,
        CONNECTION_FAILURE = 4,
        TIMEOUT_ERROR = 5,
        CERTIFICATE_ERROR = 6
    }
}
