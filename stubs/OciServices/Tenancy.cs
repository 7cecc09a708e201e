// Stand-in for the OCI cloud behind OCI.DotNetSDK.Core and OCI.DotNetSDK.Database (not served
// here): a tenancy kept in a JSON file that the environment variable OCI_TENANCY_FILE names,
// holding per region the compute instances, VNIC attachments, VNICs, private and public IPs,
// DB systems with their nodes, and autonomous databases. The clients read it on every call and
// write it back after an action.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Oci.Common.Auth;
using Oci.Common.Model;
using Oci.CoreService.Models;
using Oci.DatabaseService.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace OciTenancy
{
    /// <summary>
    /// What the tenancy file holds for one region.
    /// </summary>
    public class TenancyRegion
    {
        public List<Instance> Instances { get; set; } = new List<Instance>();
        public List<VnicAttachment> VnicAttachments { get; set; } = new List<VnicAttachment>();
        public List<Vnic> Vnics { get; set; } = new List<Vnic>();
        public List<PrivateIp> PrivateIps { get; set; } = new List<PrivateIp>();
        public List<PublicIp> PublicIps { get; set; } = new List<PublicIp>();
        public List<DbSystemSummary> DbSystems { get; set; } = new List<DbSystemSummary>();
        public List<DbNodeSummary> DbNodes { get; set; } = new List<DbNodeSummary>();
        public List<AutonomousDatabase> AutonomousDatabases { get; set; } = new List<AutonomousDatabase>();
    }

    /// <summary>
    /// Base of the service clients: the region is the provider's (the config file's) unless
    /// SetRegion gave another.
    /// </summary>
    public abstract class TenancyClient : IDisposable
    {
        public const string FileVariable = "OCI_TENANCY_FILE";

        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.Indented,
        };

        private string _regionId;

        protected TenancyClient(IAuthenticationDetailsProvider provider)
        {
            _regionId = (provider as IRegionProvider)?.Region?.RegionId;
        }

        public void SetRegion(string regionId)
        {
            _regionId = regionId;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Answers a query on this region's part of the file; a region the file lacks is empty.
        /// </summary>
        protected Task<T> Read<T>(Func<TenancyRegion, T> query)
        {
            try
            {
                Load().TryGetValue(_regionId ?? "", out TenancyRegion region);
                return Task.FromResult(query(region ?? new TenancyRegion()));
            }
            catch (Exception ex)
            {
                return Task.FromException<T>(ex);
            }
        }

        /// <summary>
        /// Runs an action on this region's part of the file and writes the file back.
        /// </summary>
        protected Task<T> Change<T>(Func<TenancyRegion, T> action)
        {
            try
            {
                var tenancy = Load();
                if (!tenancy.TryGetValue(_regionId ?? "", out TenancyRegion region)) throw NotFound();
                T result = action(region);
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(tenancy, JsonSettings));
                return Task.FromResult(result);
            }
            catch (Exception ex)
            {
                return Task.FromException<T>(ex);
            }
        }

        /// <summary>
        /// The one item that matches, or OCI's 404 as the service answers it.
        /// </summary>
        protected static T Find<T>(IEnumerable<T> items, Func<T, bool> match)
        {
            return items.FirstOrDefault(match) ?? throw NotFound();
        }

        /// <summary>
        /// The lifecycle state an action leads to; an action on a terminated resource or one the
        /// service does not know is refused as OCI refuses it.
        /// </summary>
        protected static TState NextState<TState>(TState? current, TState terminated, string action, IDictionary<string, TState> transitions) where TState : struct
        {
            if (Equals(current, terminated))
                throw Refusal(HttpStatusCode.Conflict, "The resource is terminated.", "IncorrectState");
            if (action == null || !transitions.TryGetValue(action, out TState next))
                throw Refusal(HttpStatusCode.BadRequest, $"Unknown action '{action}'.", "InvalidParameter");
            return next;
        }

        private static OciException NotFound()
        {
            return Refusal(HttpStatusCode.NotFound, "Authorization failed or requested resource not found.", "NotAuthorizedOrNotFound");
        }

        private static OciException Refusal(HttpStatusCode status, string message, string serviceCode)
        {
            return new OciException(status, message, serviceCode, Guid.NewGuid().ToString("N"));
        }

        private static string FilePath =>
            Environment.GetEnvironmentVariable(FileVariable) is string path && path.Trim().Length > 0
                ? path
                : throw new InvalidOperationException($"The OCI stand-in needs {FileVariable} to name its tenancy file.");

        private static Dictionary<string, TenancyRegion> Load()
        {
            return JsonConvert.DeserializeObject<Dictionary<string, TenancyRegion>>(File.ReadAllText(FilePath), JsonSettings)
                ?? new Dictionary<string, TenancyRegion>();
        }
    }
}
