/*
 * States are numbered 1 to 8 and none is 0, so a default-initialized value matches no member.
 */
namespace BELTARIA.Agent.Common.Utilities
{
    public enum ServiceStatus {
      Stopped = 1,
      StartPending = 2,
      StopPending = 3,
      Running = 4,
      ContinuePending = 5,
      PausePending = 6,
      Paused = 7,
      NotFound = 8
    }
}
