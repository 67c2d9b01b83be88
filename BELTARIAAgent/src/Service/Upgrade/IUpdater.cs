/*
 * Internal contract to back up, update for a server type, and restore.
 */
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Upgrade
{
    interface IUpdater
    {
        bool Backup();
        bool Update(DbServerType type);
        bool Restore();
    }
}
