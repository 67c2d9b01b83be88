/*
 * Delegate signatures view models use for data loading, UI refresh, entity changes and user
 * confirmation.
 */
using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
    public delegate void AsynLoadData();

    public delegate void ExecutionFinishedHandler();

    public delegate void IsSelectedChangedHandler();

    public delegate void LoadUIHandler();

    /// <summary>
    /// Has the same parameters as CurContentUploadChangedEventHandler but is a distinct type, so
    /// one cannot be assigned to the other directly.
    /// </summary>
    public delegate void RefleshUploadContentDelegate(CurContentEntity curContentEntity, RSPCallBackOperation operation);

    public delegate void RefleshUploadItemsDelegate(CurUploadRequestEntity packageEntity, RSPCallBackOperation operation);

    public delegate void RefreshUIDelegate();

    public delegate int UserConfirmationHandler();
}
