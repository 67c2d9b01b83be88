using System.IO;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// A row of a content upload request's detail lists: one content (database, file or log) of
    /// the request.
    /// </summary>
    public class BaseCurRequestContentBindingObject : RSPData
    {
        public BaseCurRequestContentBindingObject(CurContentEntity entity)
        {
            this.Entity = entity;
        }

        public CurContentEntity Entity { get; private set; }

        public string Name
        {
            get
            {
                var db = Entity.contentDetails as DbContentDetails;
                return db != null ? db.databaseName : Path.GetFileName(Entity.fileName ?? string.Empty);
            }
        }

        public long Size
        {
            get { return Entity.size; }
        }

        public CurContentStatus Status
        {
            get { return Entity.status; }
        }
    }

    /// <summary>
    /// A log row chosen in the log retrieval form, as a new log content of the request.
    /// </summary>
    public class CurRequestB1logDetailBindingObject : BaseCurRequestContentBindingObject
    {
        public CurRequestB1logDetailBindingObject(UICURSelectedLogItem item)
            : base(new CurContentEntity()
            {
                type = CurContentType.B1Log,
                status = CurContentStatus.New,
                fileName = item.ServerCommonDbName + "_" + item.LogID,
                size = item.Size,
                contentDetails = new B1LogContentDetails()
                {
                    commonDbName = item.CommonDbName,
                    createTime = item.CreateTime,
                    dbConnectionConfig = item.DbConnectionConfig,
                    logID = item.LogID,
                    pcName = item.PcName
                }
            })
        {
        }
    }
}
