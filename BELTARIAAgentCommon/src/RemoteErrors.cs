namespace BELTARIA.Agent.Common
{
    /// <summary>
    /// Error codes of RemoteException named by cause; values are those of ErrorCodes.
    /// </summary>
    public enum RemoteErrors
    {
        CompanyFailedConnection = ErrorCodes.InvalidDbConnection
    }
}
