// Stand-in for OCI.DotNetSDK.Core (not served here): the members of ComputeClient and
// VirtualNetworkClient that CloudPilotStation's OciUtils calls, answered from the tenancy file
// (see Tenancy.cs).
using Oci.Common.Auth;
using Oci.CoreService.Models;
using Oci.CoreService.Requests;
using Oci.CoreService.Responses;
using OciTenancy;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Oci.CoreService
{
    public class ComputeClient : TenancyClient
    {
        /// <summary>
        /// Each action maps straight to an end state, Running or Stopped, with none of the Starting
        /// or Stopping states the service reports while an action runs.
        /// </summary>
        private static readonly Dictionary<string, Instance.LifecycleStateEnum> Transitions = new Dictionary<string, Instance.LifecycleStateEnum>
        {
            ["START"] = Instance.LifecycleStateEnum.Running,
            ["STOP"] = Instance.LifecycleStateEnum.Stopped,
            ["SOFTSTOP"] = Instance.LifecycleStateEnum.Stopped,
            ["RESET"] = Instance.LifecycleStateEnum.Running,
            ["SOFTRESET"] = Instance.LifecycleStateEnum.Running,
        };

        public ComputeClient(IAuthenticationDetailsProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// The request's Page is never read and OpcNextPage stays null, so all matching instances
        /// come back in one answer; the service returns them in pages.
        /// </summary>
        public Task<ListInstancesResponse> ListInstances(ListInstancesRequest request)
        {
            return Read(r => new ListInstancesResponse
            {
                Items = r.Instances.Where(i => i.CompartmentId == request.CompartmentId).ToList()
            });
        }

        public Task<ListVnicAttachmentsResponse> ListVnicAttachments(ListVnicAttachmentsRequest request)
        {
            return Read(r => new ListVnicAttachmentsResponse
            {
                Items = r.VnicAttachments.Where(a => a.CompartmentId == request.CompartmentId
                                                  && (request.InstanceId == null || a.InstanceId == request.InstanceId)).ToList()
            });
        }

        public Task<InstanceActionResponse> InstanceAction(InstanceActionRequest request)
        {
            return Change(r =>
            {
                Instance instance = Find(r.Instances, i => i.Id == request.InstanceId);
                instance.LifecycleState = NextState(instance.LifecycleState, Instance.LifecycleStateEnum.Terminated, request.Action, Transitions);
                return new InstanceActionResponse { Instance = instance };
            });
        }
    }

    public class VirtualNetworkClient : TenancyClient
    {
        public VirtualNetworkClient(IAuthenticationDetailsProvider provider) : base(provider)
        {
        }

        public Task<GetVnicResponse> GetVnic(GetVnicRequest request)
        {
            return Read(r => new GetVnicResponse { Vnic = Find(r.Vnics, v => v.Id == request.VnicId) });
        }

        public Task<ListPrivateIpsResponse> ListPrivateIps(ListPrivateIpsRequest request)
        {
            return Read(r => new ListPrivateIpsResponse
            {
                Items = r.PrivateIps.Where(p => p.VnicId == request.VnicId).ToList()
            });
        }

        public Task<GetPublicIpByPrivateIpIdResponse> GetPublicIpByPrivateIpId(GetPublicIpByPrivateIpIdRequest request)
        {
            string privateIpId = request.GetPublicIpByPrivateIpIdDetails?.PrivateIpId;
            return Read(r => new GetPublicIpByPrivateIpIdResponse
            {
                PublicIp = Find(r.PublicIps, p => p.PrivateIpId == privateIpId)
            });
        }
    }
}

namespace Oci.CoreService.Models
{
    public class Instance
    {
        public enum LifecycleStateEnum { Moving, Provisioning, Running, Starting, Stopping, Stopped, CreatingImage, Terminating, Terminated }

        public string Id { get; set; }
        public string CompartmentId { get; set; }
        public string DisplayName { get; set; }
        public LifecycleStateEnum? LifecycleState { get; set; }
    }

    public class VnicAttachment
    {
        public string CompartmentId { get; set; }
        public string InstanceId { get; set; }
        public string VnicId { get; set; }
    }

    public class Vnic
    {
        public string Id { get; set; }
        public string PrivateIp { get; set; }
        public string PublicIp { get; set; }
    }

    public class PrivateIp
    {
        public string Id { get; set; }
        public string VnicId { get; set; }
        public string IpAddress { get; set; }
    }

    public class PublicIp
    {
        public string PrivateIpId { get; set; }
        public string IpAddress { get; set; }
    }

    public class GetPublicIpByPrivateIpIdDetails
    {
        public string PrivateIpId { get; set; }
    }
}

namespace Oci.CoreService.Requests
{
    public class ListInstancesRequest
    {
        public string CompartmentId { get; set; }
        public string Page { get; set; }
    }

    public class ListVnicAttachmentsRequest
    {
        public string CompartmentId { get; set; }
        public string InstanceId { get; set; }
    }

    public class InstanceActionRequest
    {
        public string InstanceId { get; set; }
        public string Action { get; set; }
    }

    public class GetVnicRequest
    {
        public string VnicId { get; set; }
    }

    public class ListPrivateIpsRequest
    {
        public string VnicId { get; set; }
    }

    public class GetPublicIpByPrivateIpIdRequest
    {
        public Models.GetPublicIpByPrivateIpIdDetails GetPublicIpByPrivateIpIdDetails { get; set; }
    }
}

namespace Oci.CoreService.Responses
{
    public class ListInstancesResponse
    {
        public List<Instance> Items { get; set; }
        public string OpcNextPage { get; set; }
    }

    public class ListVnicAttachmentsResponse
    {
        public List<VnicAttachment> Items { get; set; }
    }

    public class InstanceActionResponse
    {
        public Instance Instance { get; set; }
    }

    public class GetVnicResponse
    {
        public Vnic Vnic { get; set; }
    }

    public class ListPrivateIpsResponse
    {
        public List<PrivateIp> Items { get; set; }
    }

    public class GetPublicIpByPrivateIpIdResponse
    {
        public PublicIp PublicIp { get; set; }
    }
}
