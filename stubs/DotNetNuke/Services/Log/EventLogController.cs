// Stand-in for the DotNetNuke host: the event log (table EventLog).
using DotNetNuke.Data;
using DotNetNuke.Entities.Portals;

namespace DotNetNuke.Services.Log.EventLog
{
    public class EventLogController
    {
        /// <summary>
        /// Only two of DotNetNuke's many log types exist in this stub.
        /// </summary>
        public enum EventLogType
        {
            ADMIN_ALERT,
            HOST_ALERT
        }

        public void AddLog(string propertyName, string propertyValue, PortalSettings portalSettings, int userId, EventLogType logType)
        {
            Db.Execute("INSERT INTO EventLog (LogTypeKey, PortalID, UserID, PropertyName, PropertyValue) VALUES (@p0, @p1, @p2, @p3, @p4)",
                logType.ToString(), portalSettings.PortalId, userId, propertyName, propertyValue);
        }
    }
}
