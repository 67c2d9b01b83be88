/*
 * Handling of other sessions: Ingnore (0), Kill (1) or Cancel (2).
 */
using System;

namespace SeldeRex.Entities
{
    [Serializable]
    public enum KillOtherSessions
    {
        Ingnore = 0,
        Kill = 1,
        Cancel = 2
    }
}
