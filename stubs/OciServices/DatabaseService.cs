// Stand-in for OCI.DotNetSDK.Database (not served here): the members of DatabaseClient that
// CloudPilotStation's OciUtils calls, answered from the tenancy file (see Tenancy.cs).
using Oci.Common.Auth;
using Oci.DatabaseService.Models;
using Oci.DatabaseService.Requests;
using Oci.DatabaseService.Responses;
using OciTenancy;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Oci.DatabaseService
{
    public class DatabaseClient : TenancyClient
    {
        private static readonly Dictionary<string, DbNodeSummary.LifecycleStateEnum> NodeTransitions = new Dictionary<string, DbNodeSummary.LifecycleStateEnum>
        {
            ["START"] = DbNodeSummary.LifecycleStateEnum.Available,
            ["STOP"] = DbNodeSummary.LifecycleStateEnum.Stopped,
            ["RESET"] = DbNodeSummary.LifecycleStateEnum.Available,
            ["SOFTRESET"] = DbNodeSummary.LifecycleStateEnum.Available,
        };

        /// <summary>
        /// Actions map straight to end states; the service passes through Starting, Stopping,
        /// Restarting or Terminating before it reaches Available, Stopped or Terminated.
        /// </summary>
        private static readonly Dictionary<string, AutonomousDatabaseSummary.LifecycleStateEnum> AutonomousTransitions = new Dictionary<string, AutonomousDatabaseSummary.LifecycleStateEnum>
        {
            ["START"] = AutonomousDatabaseSummary.LifecycleStateEnum.Available,
            ["STOP"] = AutonomousDatabaseSummary.LifecycleStateEnum.Stopped,
            ["RESTART"] = AutonomousDatabaseSummary.LifecycleStateEnum.Available,
            ["DELETE"] = AutonomousDatabaseSummary.LifecycleStateEnum.Terminated,
        };

        public DatabaseClient(IAuthenticationDetailsProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Page is ignored and OpcNextPage is never set, here and in the other list methods, so
        /// each call returns every match at once; the service pages its results.
        /// </summary>
        public Task<ListDbSystemsResponse> ListDbSystems(ListDbSystemsRequest request)
        {
            return Read(r => new ListDbSystemsResponse
            {
                Items = r.DbSystems.Where(s => s.CompartmentId == request.CompartmentId).ToList()
            });
        }

        public Task<ListDbNodesResponse> ListDbNodes(ListDbNodesRequest request)
        {
            return Read(r => new ListDbNodesResponse
            {
                Items = r.DbNodes.Where(n => n.DbSystemId == request.DbSystemId
                                          && r.DbSystems.Any(s => s.Id == n.DbSystemId && s.CompartmentId == request.CompartmentId)).ToList()
            });
        }

        public Task<DbNodeActionResponse> DbNodeAction(DbNodeActionRequest request)
        {
            return Change(r =>
            {
                DbNodeSummary node = Find(r.DbNodes, n => n.Id == request.DbNodeId);
                node.LifecycleState = NextState(node.LifecycleState, DbNodeSummary.LifecycleStateEnum.Terminated, request.Action, NodeTransitions);
                // The response is empty here; the SDK's DbNodeActionResponse carries the node in
                // its changed state.
                return new DbNodeActionResponse();
            });
        }

        public Task<ListAutonomousDatabasesResponse> ListAutonomousDatabases(ListAutonomousDatabasesRequest request)
        {
            return Read(r => new ListAutonomousDatabasesResponse
            {
                Items = r.AutonomousDatabases.Where(a => a.CompartmentId == request.CompartmentId).ToList<AutonomousDatabaseSummary>()
            });
        }

        public Task<GetAutonomousDatabaseResponse> GetAutonomousDatabase(GetAutonomousDatabaseRequest request)
        {
            return Read(r => new GetAutonomousDatabaseResponse
            {
                AutonomousDatabase = Find(r.AutonomousDatabases, a => a.Id == request.AutonomousDatabaseId)
            });
        }

        public Task<StartAutonomousDatabaseResponse> StartAutonomousDatabase(StartAutonomousDatabaseRequest request)
            => ChangeAutonomous(request.AutonomousDatabaseId, "START", new StartAutonomousDatabaseResponse());

        public Task<StopAutonomousDatabaseResponse> StopAutonomousDatabase(StopAutonomousDatabaseRequest request)
            => ChangeAutonomous(request.AutonomousDatabaseId, "STOP", new StopAutonomousDatabaseResponse());

        public Task<RestartAutonomousDatabaseResponse> RestartAutonomousDatabase(RestartAutonomousDatabaseRequest request)
            => ChangeAutonomous(request.AutonomousDatabaseId, "RESTART", new RestartAutonomousDatabaseResponse());

        public Task<DeleteAutonomousDatabaseResponse> DeleteAutonomousDatabase(DeleteAutonomousDatabaseRequest request)
            => ChangeAutonomous(request.AutonomousDatabaseId, "DELETE", new DeleteAutonomousDatabaseResponse());

        private Task<T> ChangeAutonomous<T>(string autonomousDatabaseId, string action, T response)
        {
            return Change(r =>
            {
                AutonomousDatabase database = Find(r.AutonomousDatabases, a => a.Id == autonomousDatabaseId);
                database.LifecycleState = NextState(database.LifecycleState, AutonomousDatabaseSummary.LifecycleStateEnum.Terminated, action, AutonomousTransitions);
                return response;
            });
        }
    }
}

namespace Oci.DatabaseService.Models
{
    public class DbSystemSummary
    {
        public string Id { get; set; }
        public string CompartmentId { get; set; }
    }

    public class DbNodeSummary
    {
        public enum LifecycleStateEnum { Provisioning, Updating, Available, Stopping, Stopped, Starting, Terminating, Terminated, Failed }

        public string Id { get; set; }
        public string DbSystemId { get; set; }
        public string Hostname { get; set; }
        public string VnicId { get; set; }
        public LifecycleStateEnum? LifecycleState { get; set; }
    }

    public class AutonomousDatabaseSummary
    {
        public enum LifecycleStateEnum { Provisioning, Available, Stopping, Stopped, Starting, Terminating, Terminated, Unavailable, Restarting, Updating }

        public string Id { get; set; }
        public string CompartmentId { get; set; }
        public string DisplayName { get; set; }
        public string DbName { get; set; }
        public LifecycleStateEnum? LifecycleState { get; set; }
    }

    /// <summary>
    /// The detail of an autonomous database: the summary and its private endpoint.
    /// </summary>
    public class AutonomousDatabase : AutonomousDatabaseSummary
    {
        /// <summary>
        /// In the SDK, AutonomousDatabase and AutonomousDatabaseSummary are separate classes;
        /// deriving here makes ListAutonomousDatabases hand out the same objects that
        /// GetAutonomousDatabase returns.
        /// </summary>
        public string PrivateEndpointIp { get; set; }
    }
}

namespace Oci.DatabaseService.Requests
{
    public class ListDbSystemsRequest
    {
        public string CompartmentId { get; set; }
        public string Page { get; set; }
    }

    public class ListDbNodesRequest
    {
        public string CompartmentId { get; set; }
        public string DbSystemId { get; set; }
        public string Page { get; set; }
    }

    public class DbNodeActionRequest
    {
        public string DbNodeId { get; set; }
        public string Action { get; set; }
    }

    public class ListAutonomousDatabasesRequest
    {
        public string CompartmentId { get; set; }
        public string Page { get; set; }
    }

    public class GetAutonomousDatabaseRequest { public string AutonomousDatabaseId { get; set; } }
    public class StartAutonomousDatabaseRequest { public string AutonomousDatabaseId { get; set; } }
    public class StopAutonomousDatabaseRequest { public string AutonomousDatabaseId { get; set; } }
    public class RestartAutonomousDatabaseRequest { public string AutonomousDatabaseId { get; set; } }
    public class DeleteAutonomousDatabaseRequest { public string AutonomousDatabaseId { get; set; } }
}

namespace Oci.DatabaseService.Responses
{
    public class ListDbSystemsResponse
    {
        public List<DbSystemSummary> Items { get; set; }
        public string OpcNextPage { get; set; }
    }

    public class ListDbNodesResponse
    {
        public List<DbNodeSummary> Items { get; set; }
        public string OpcNextPage { get; set; }
    }

    public class ListAutonomousDatabasesResponse
    {
        public List<AutonomousDatabaseSummary> Items { get; set; }
        public string OpcNextPage { get; set; }
    }

    public class GetAutonomousDatabaseResponse
    {
        public AutonomousDatabase AutonomousDatabase { get; set; }
    }

    public class DbNodeActionResponse { }
    public class StartAutonomousDatabaseResponse { }
    public class StopAutonomousDatabaseResponse { }
    public class RestartAutonomousDatabaseResponse { }
    public class DeleteAutonomousDatabaseResponse { }
}
