/*
 * Serializable logon result: Success (0) or Failure (1).
 */
namespace BELTARIA.Agent.Common.Entities.Xml
{
    [System.Serializable]
    public enum LogonStatus
    {
        Success,
        Failure
    }
}
