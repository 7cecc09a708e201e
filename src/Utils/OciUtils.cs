/*
 * Wraps the OCI .NET SDK to list Compute instances, Base Database nodes and Autonomous Databases
 * in one compartment, and to run lifecycle actions on them. The constructor validates the
 * OciSetting once and stores the result in IsReady and ErrorMessage. The list and action methods
 * then build a fresh config-file authentication provider through GetOciProvider, open short-lived
 * SDK clients, apply the configured region and block on each asynchronous call. Listing walks
 * every page through the opc-next-page token and, for live resources, also looks up VNIC and IP
 * details. Action methods map free-form user text to a canonical action before calling the
 * service, and report failure through a ref error message instead of throwing.
 */
using CloudPilotStation.Settings;
using Oci.Common.Auth;
using Oci.Common.Model;
using Oci.CoreService;
using Oci.CoreService.Models;
using Oci.CoreService.Requests;
using Oci.CoreService.Responses;
using Oci.DatabaseService;
using Oci.DatabaseService.Models;
using Oci.DatabaseService.Requests;
using Oci.DatabaseService.Responses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using IoPath = System.IO.Path;

namespace CloudPilotStation.Utils
{
    /// <summary>
    /// Keeps no SDK clients between calls. Only the setting reference and the validation result
    /// persist, so one instance can serve many list and action calls.
    /// </summary>
    internal class OciUtils
    {
        /// <summary>
        /// Read again on every call, so later edits to the same OciSetting object affect later
        /// calls but are not re-validated into IsReady.
        /// </summary>
        private OciSetting _ociSetting;
        private bool _isConfigOk;
        /// <summary>
        /// Public field passed by ref to isProviderSet. It is empty after validation passes.
        /// Otherwise it holds the first missing-setting message, or the newline-joined provider and
        /// region messages.
        /// </summary>
        public string ErrorMessage = string.Empty;

        public OciUtils(OciSetting ociSetting)
        {
            _ociSetting = ociSetting;
            // Validation runs only here. Nothing in this class repeats it, so IsReady reflects the
            // settings as they were at construction.
            IsReady = isProviderSet(ref ErrorMessage);
        }

        /// <summary>
        /// Only GetOciComputeList reads this flag and returns an empty list when it is false. The
        /// other list methods and all action methods depend on GetOciProvider to fail instead. The
        /// public setter lets callers override the stored result.
        /// </summary>
        public bool IsReady
        {
            get => _isConfigOk;
            set { _isConfigOk = value; }
        }

        /// Applies the region from OciSetting to an OCI client.
        private void ApplyRegionIfSpecified(object client)
        {
            // The null-conditional means a missing setting and a blank region are handled alike:
            // the client is left untouched.
            var region = _ociSetting?.Region;
            if (string.IsNullOrWhiteSpace(region)) return;
            // The client is typed as object and called through dynamic, so one helper serves
            // ComputeClient, VirtualNetworkClient and DatabaseClient. SetRegion is bound at
            // runtime, and any binding or region error falls into the empty catch.
            try
            {
                ((dynamic)client).SetRegion(region);
            }
            catch
            {
                // The region could not be applied; the client keeps its default.
            }
        }

        /// <summary>
        /// Validate OCI provider settings.
        /// Checks:
        ///  - Config file path exists (best-effort expansion of ~)
        ///  - Profile is set
        ///  - Region is set (either explicitly or via profile)
        ///  - Compartment OCID is set (required for list APIs)
        ///  - ConfigFileAuthenticationDetailsProvider can be constructed
        /// </summary>
        private bool isProviderSet(ref string errMsg)
        {
            // Collects only the later problems, provider construction and region. The earlier
            // checks return at once with a single message and never touch this builder.
            var sb = new StringBuilder();

            // Checked before any member access so that a null setting becomes a message rather
            // than a NullReferenceException.
            if (_ociSetting == null)
            {
                errMsg = "OCI settings are not initialized.";
                return false;
            }

            // Config file existence
            if (string.IsNullOrWhiteSpace(_ociSetting.ConfigFilePath))
            {
                errMsg = "OCI config file path is not set (e.g., ~/.oci/config).";
                return false;
            }
            // The expanded path is the one tested for existence and shown in the not-found
            // message, so the user sees the actual location searched.
            var configFilePath = CloudConfigUtil.ExpandToFullPath(_ociSetting.ConfigFilePath);

            if (!System.IO.File.Exists(configFilePath))
            {
                errMsg = "OCI config file was not found: " + configFilePath;
                return false;
            }

            // Profile
            if (string.IsNullOrWhiteSpace(_ociSetting.Profile))
            {
                errMsg = "OCI profile name is not set (e.g., DEFAULT).";
                return false;
            }

            // Required before the provider is built because every list request in this class is
            // scoped to this compartment.
            if (string.IsNullOrWhiteSpace(_ociSetting.CompartmentID))
            {
                errMsg = "Compartment OCID is not set.";
                return false;
            }

            // Authentication provider (config file)
            try
            {
                // Parses the config file and profile. Any exception raised while building the
                // provider is caught below and turned into text rather than thrown.
                var provider = new ConfigFileAuthenticationDetailsProvider(
                    CloudConfigUtil.ExpandToFullPath(_ociSetting.ConfigFilePath ?? string.Empty),
                    _ociSetting.Profile ?? string.Empty
                );

                string region = _ociSetting.Region;
                // The region comes from the setting or, when that is blank, from the profile's
                // region. It is reported only when both are missing. The resolved value is not
                // written back, so ApplyRegionIfSpecified still sees the blank setting and skips
                // SetRegion.
                if (string.IsNullOrWhiteSpace(region) && provider.Region is not null)
                    region = provider.Region.RegionId;
                if (string.IsNullOrWhiteSpace(region))
                    sb.AppendLine("Region is not set.");
            }
            catch (Exception ex)
            {
                sb.AppendLine("Failed to initialize OCI authentication provider.");
                sb.AppendLine($"Reason: {ex.Message}");
            }

            // TrimEnd drops the trailing newline from AppendLine. An empty builder gives an empty
            // string, which is the only way to return true from this point.
            errMsg = sb.ToString().TrimEnd();
            return (string.IsNullOrEmpty(errMsg));
        }

        /// <summary>
        /// Return OCI Compute instances in the specified compartment
        /// with primary VNIC IP information.
        /// Security List IDs are intentionally omitted.
        /// </summary>
        public List<OCIInstance> GetOciComputeList()
        {
            // Returned empty, not null, when validation failed. Callers must check IsReady or
            // ErrorMessage to tell a bad configuration from an empty compartment.
            List<OCIInstance> instances = new List<OCIInstance>();

            if (!IsReady) return instances;

            string compartmentOcid = _ociSetting.CompartmentID;
            // GetOciProvider parses the config file again on every call, and its exception is not
            // caught here. List-level SDK errors below also propagate to the caller.
            var provider = GetOciProvider(_ociSetting);

            // The using declarations dispose both clients when the method exits, whether it
            // returns normally or throws.
            using var computeClient = new Oci.CoreService.ComputeClient(provider);
            using var vnClient = new Oci.CoreService.VirtualNetworkClient(provider);
            ApplyRegionIfSpecified(computeClient);
            ApplyRegionIfSpecified(vnClient);

            // A null page asks for the first page. Each response's OpcNextPage feeds the next
            // request, and the loop ends when the token comes back null or empty.
            string page = null;
            do
            {
                var req = new ListInstancesRequest
                {
                    CompartmentId = compartmentOcid,
                    Page = page
                };

                // GetAwaiter().GetResult() blocks the calling thread until the call completes, and
                // rethrows SDK exceptions directly rather than wrapped in an AggregateException.
                var listResp = computeClient.ListInstances(req).GetAwaiter().GetResult();

                foreach (var inst in listResp.Items)
                {
                    // These stay null for terminating or terminated instances, and when no VNIC
                    // attachment or VNIC ID is found.
                    string privateIp = null;
                    string publicIp = null;

                    // TERMINATING and TERMINATED instances are listed without VNIC/IP lookups
                    if (!(inst.LifecycleState == Instance.LifecycleStateEnum.Terminating ||
                          inst.LifecycleState == Instance.LifecycleStateEnum.Terminated))
                    {
                        // ---- primary VNIC attachment ----
                        var vnicAttReq = new ListVnicAttachmentsRequest
                        {
                            CompartmentId = compartmentOcid,
                            InstanceId = inst.Id
                        };

                        var vnicAttResp =
                            computeClient.ListVnicAttachments(vnicAttReq)
                                         .GetAwaiter().GetResult();

                        // The first attachment returned is treated as the primary one. With no
                        // attachments this is null, and the lookups below are skipped.
                        var primaryAttachment =
                            vnicAttResp.Items.FirstOrDefault();

                        if (primaryAttachment?.VnicId != null)
                        {
                            // ---- VNIC details ----
                            var vnicResp =
                                vnClient.GetVnic(
                                    new GetVnicRequest
                                    {
                                        VnicId = primaryAttachment.VnicId
                                    })
                                .GetAwaiter().GetResult();

                            // Exceptions from GetVnic are not caught, so one failing VNIC lookup
                            // aborts the whole listing.
                            var vnic = vnicResp.Vnic;

                            // Private IP (directly on VNIC)
                            privateIp = vnic.PrivateIp;

                            // Public IP (directly on VNIC if present)
                            publicIp = vnic.PublicIp;

                            // If public IP is not on VNIC, try private IP object
                            if (string.IsNullOrEmpty(publicIp))
                            {
                                // Fallback when the VNIC shows no public address: take the first
                                // private IP object, because its OCID is the key for the public IP
                                // lookup.
                                var privateIpReq = new ListPrivateIpsRequest
                                {
                                    VnicId = vnic.Id
                                };

                                var privateIpResp =
                                    vnClient.ListPrivateIps(privateIpReq)
                                            .GetAwaiter().GetResult();

                                var privateIpObj = privateIpResp.Items.FirstOrDefault();

                                if (privateIpObj != null)
                                {
                                    // The ?? operator fills the private address only when the
                                    // VNIC's value was null. An empty string from the VNIC is
                                    // kept.
                                    privateIp = privateIp ?? privateIpObj.IpAddress;

                                    try
                                    {
                                        // Any failure here, including NotFound when no public IP
                                        // is bound, is swallowed by the bare catch, so the
                                        // instance is still listed with its private IP.
                                        var publicIpResp =
                                            vnClient.GetPublicIpByPrivateIpId(
                                                new GetPublicIpByPrivateIpIdRequest
                                                {
                                                    GetPublicIpByPrivateIpIdDetails =
                                                        new GetPublicIpByPrivateIpIdDetails
                                                        {
                                                            PrivateIpId = privateIpObj.Id
                                                        }
                                                })
                                            .GetAwaiter().GetResult();

                                        // The ?. operator leaves publicIp null when the response
                                        // carries no public IP object.
                                        publicIp = publicIpResp.PublicIp?.IpAddress;
                                    }
                                    catch
                                    {
                                        // Public IP is optional at instance level
                                    }
                                }
                            }
                        }
                    }

                    // Every instance in the page is added, live or not. The compartment is read
                    // from the instance itself, and the IPs are null wherever the lookups were
                    // skipped or found nothing.
                    instances.Add(new OCIInstance
                    {
                        CompartmentOCID = inst.CompartmentId,
                        InstanceOCID = inst.Id,
                        DisplayName = inst.DisplayName,
                        LifecycleState = inst.LifecycleState.ToString(),
                        ServiceType = CommonEnums.OciInstanceType.Compute,

                        PrivateIp = privateIp,
                        PublicIp = publicIp
                    });
                }

                // An empty or null token ends the do-while after this page.
                page = listResp.OpcNextPage;

            } while (!string.IsNullOrEmpty(page));

            return instances;
        }
        /// <summary>
        /// Walks two nested paged listings: the DB systems in the compartment, then the DB nodes of
        /// each system. For example, two systems with three nodes each yield six entries. IsReady
        /// is not consulted, so a bad configuration surfaces as the InvalidOperationException from
        /// GetOciProvider. Errors from the system and node listing calls propagate, while per-node
        /// VNIC and IP failures are contained.
        /// </summary>
        public List<OCIInstance> GetBaseDatabaseNodeList()
        {
            List<OCIInstance> nodes = new List<OCIInstance>();

            string compartmentOcid = _ociSetting.CompartmentID;
            var provider = GetOciProvider(_ociSetting);

            using var dbClient = new DatabaseClient(provider);
            using var vnClient = new VirtualNetworkClient(provider);
            ApplyRegionIfSpecified(dbClient);
            ApplyRegionIfSpecified(vnClient);

            string page = null;
            do
            {
                var resp = dbClient.ListDbSystems(new ListDbSystemsRequest
                {
                    CompartmentId = compartmentOcid,
                    Page = page
                }).GetAwaiter().GetResult();

                foreach (var dbSys in resp.Items)
                {
                    // Reset for each DB system so that its node listing starts at the first page.
                    string nodesPage = null;
                    do
                    {
                        var nodesResp = dbClient.ListDbNodes(new ListDbNodesRequest
                        {
                            CompartmentId = compartmentOcid,
                            DbSystemId = dbSys.Id,
                            Page = nodesPage
                        }).GetAwaiter().GetResult();

                        // Each node gets its own IP variables, so values from a previous node
                        // never leak into the next.
                        foreach (var node in nodesResp.Items)
                        {
                            string privateIp = null;
                            string publicIp = null;

                            // Terminating and terminated nodes are still listed, but without VNIC/IP lookups.
                            if (node.LifecycleState == DbNodeSummary.LifecycleStateEnum.Terminating ||
                                node.LifecycleState == DbNodeSummary.LifecycleStateEnum.Terminated)
                            {
                                // no-op, just don't fan out into VNIC/IP lookups
                            }
                            else if (!string.IsNullOrEmpty(node.VnicId))
                            {
                                // A stale VnicId surfaces as 404 NotFound; treat it as no VNIC.
                                try
                                {
                                    // Declared outside the inner try so that a NotFound from
                                    // GetVnic becomes a null VNIC and the node is listed without
                                    // IPs. Other GetVnic errors reach the outer bare catch.
                                    Vnic vnic = null;
                                    try
                                    {
                                        var vnicResp = vnClient.GetVnic(
                                            new GetVnicRequest { VnicId = node.VnicId }
                                        ).GetAwaiter().GetResult();
                                        vnic = vnicResp.Vnic;
                                    }
                                    catch (OciException ex) when (ex.StatusCode == HttpStatusCode.NotFound)
                                    {
                                        vnic = null;
                                    }

                                    if (vnic is not null)
                                    {
                                        // The VNIC's own addresses are taken first. The private IP
                                        // object lookup runs only when no public address is
                                        // present.
                                        privateIp = vnic.PrivateIp;
                                        publicIp = vnic.PublicIp;

                                        if (string.IsNullOrEmpty(publicIp))
                                        {
                                            var privateIpResp = vnClient.ListPrivateIps(new ListPrivateIpsRequest
                                            {
                                                VnicId = vnic.Id
                                            }).GetAwaiter().GetResult();

                                            var privateIpObj = privateIpResp.Items.FirstOrDefault();

                                            if (privateIpObj != null)
                                            {
                                                // The ??= operator keeps the VNIC's private address
                                                // when it is non-null, and fills a null one from the
                                                // first private IP object.
                                                privateIp ??= privateIpObj.IpAddress;

                                                try
                                                {
                                                    var publicIpResp = vnClient.GetPublicIpByPrivateIpId(
                                                        new GetPublicIpByPrivateIpIdRequest
                                                        {
                                                            GetPublicIpByPrivateIpIdDetails =
                                                                new GetPublicIpByPrivateIpIdDetails
                                                                {
                                                                    PrivateIpId = privateIpObj.Id
                                                                }
                                                        }).GetAwaiter().GetResult();

                                                    // The ?? publicIp fallback keeps the current value
                                                    // when no public IP object comes back. Only NotFound
                                                    // is caught below. Other errors jump to the outer
                                                    // catch, but any privateIp already assigned is kept
                                                    // for the entry.
                                                    publicIp = publicIpResp.PublicIp?.IpAddress ?? publicIp;
                                                }
                                                catch (OciException ex) when (ex.StatusCode == HttpStatusCode.NotFound)
                                                {
                                                    // Public IP optional.
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // Swallow transient SDK errors so a single bad node
                                    // doesn't fail the whole listing.
                                }
                            }


                            // The compartment is the configured one rather than a value read from
                            // the node, and the node's hostname is the display name.
                            // LifecycleState uses ?. so a missing state gives a null string.
                            nodes.Add(new OCIInstance
                            {
                                CompartmentOCID = compartmentOcid,
                                InstanceOCID = node.Id,
                                DisplayName = node.Hostname,
                                LifecycleState = node.LifecycleState?.ToString(),
                                ServiceType = CommonEnums.OciInstanceType.BaseDatabase,
                                PrivateIp = privateIp,
                                PublicIp = publicIp
                            });
                        }

                        // The inner loop pages through the nodes of the current system, ending on
                        // a null or empty token.
                        nodesPage = nodesResp.OpcNextPage;
                    } while (!string.IsNullOrEmpty(nodesPage));
                }

                page = resp.OpcNextPage;
            } while (!string.IsNullOrEmpty(page));

            return nodes;
        }
        /// <summary>
        /// Lists Autonomous Databases page by page. For each one not terminating or terminated, it
        /// fetches the full record to get the private endpoint IP and refreshed name, IDs and
        /// state, with the summary values as fallback. Like the Base Database listing, it does not
        /// check IsReady. PublicIp is never assigned, so every entry has a null public IP.
        /// </summary>
        public List<OCIInstance> GetAutonomousList()
        {
            var list = new List<OCIInstance>();
            string compartmentOcid = _ociSetting.CompartmentID;

            var provider = GetOciProvider(_ociSetting);
            using var dbClient = new DatabaseClient(provider);

            ApplyRegionIfSpecified(dbClient);

            string page = null;
            do
            {
                var resp = dbClient.ListAutonomousDatabases(
                    new ListAutonomousDatabasesRequest
                    {
                        CompartmentId = compartmentOcid,
                        Page = page
                    }).GetAwaiter().GetResult();

                foreach (var adb in resp.Items)
                {
                    string privateIp = null;
                    string publicIp = null;

                    // The ?. operator on LifecycleState below means a null state counts as not
                    // terminated, so details are still fetched.
                    bool isTerminated =
                        adb.LifecycleState == AutonomousDatabaseSummary.LifecycleStateEnum.Terminating ||
                        adb.LifecycleState == AutonomousDatabaseSummary.LifecycleStateEnum.Terminated;

                    // The summary values are captured first, so a failed detail lookup still
                    // leaves a complete entry.
                    string displayName = adb.DisplayName;
                    string compartmentId = adb.CompartmentId;
                    string databaseId = adb.Id;
                    string lifecycleState = adb.LifecycleState?.ToString();

                    // Details (including the private endpoint IP) are fetched only for databases not being deleted.
                    if (!isTerminated)
                    {
                        try
                        {
                            // One extra request per live database. An exception thrown here occurs
                            // before any assignment below, so the summary values stay intact.
                            var detail = dbClient.GetAutonomousDatabase(
                                new GetAutonomousDatabaseRequest
                                {
                                    AutonomousDatabaseId = adb.Id
                                }).GetAwaiter().GetResult().AutonomousDatabase;

                            privateIp = detail?.PrivateEndpointIp;
                            // Prefers the detail's display name, otherwise the detail's DbName.
                            // For example, DisplayName "" with DbName "ORCL" gives "ORCL". A null
                            // detail gives null here, which the DbName fallback when the entry is
                            // built covers.
                            displayName = !string.IsNullOrEmpty(detail?.DisplayName) ? detail?.DisplayName : detail?.DbName;
                            // The ?? operator keeps each summary value when the matching detail
                            // field is null.
                            compartmentId = detail?.CompartmentId ?? compartmentId;
                            databaseId = detail?.Id ?? databaseId;
                            lifecycleState = detail?.LifecycleState?.ToString() ?? lifecycleState;
                        }
                        catch (OciException ex) when (ex.StatusCode == HttpStatusCode.NotFound)
                        {
                            // The database disappeared between listing and lookup.
                        }
                        catch
                        {
                            // Keep the summary values on other SDK errors.
                        }
                    }

                    list.Add(new OCIInstance
                    {
                        CompartmentOCID = compartmentId,
                        InstanceOCID = databaseId,
                        DisplayName = string.IsNullOrEmpty(displayName) ? adb.DbName : displayName,
                        LifecycleState = lifecycleState,
                        ServiceType = CommonEnums.OciInstanceType.Autonomous,
                        PrivateIp = privateIp,
                        PublicIp = publicIp
                    });
                }

                page = resp.OpcNextPage;
            } while (!string.IsNullOrEmpty(page));

            return list;
        }
        /// <summary>
        /// Case-insensitive match on lifecycle text. For example, "Running" or "available"
        /// upper-cases to a listed value and returns true. Null returns false.
        /// </summary>
        public static bool IsRunning(string s)
        {
            if (s == null) return false;
            return (s.ToUpper().Equals("RUNNING") || s.ToUpper().Equals("AVAILABLE"));
        }

        /// <summary>
        /// Only text equal to STOPPED in any casing matches. Transitional states such as "Stopping"
        /// return false, as does null.
        /// </summary>
        public static bool IsStopped(string s)
        {
            if (s == null) return false;
            return (s.ToUpper().Equals("STOPPED"));
        }
        /// <summary>
        /// Builds the provider from the expanded path, as IsReady does. When it cannot be built, the
        /// exception carries the real cause to the list and action methods' callers.
        /// </summary>
        public static IAuthenticationDetailsProvider GetOciProvider(OciSetting ociSetting)
        {
            // Unlike isProviderSet, the path and profile are passed without null-coalescing. A
            // null ociSetting throws inside this try and is also reported as
            // InvalidOperationException.
            try
            {
                return new ConfigFileAuthenticationDetailsProvider(
                    CloudConfigUtil.ExpandToFullPath(ociSetting.ConfigFilePath),
                    ociSetting.Profile
                );
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException. The action methods show only
                // this outer Message, which already embeds the inner message.
                throw new InvalidOperationException("Failed to initialize OCI authentication provider. Reason: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Perform a lifecycle action on an OCI instance.
        /// Accepted actions: START / STOP / SOFTSTOP / RESET / SOFTRESET (normalized by TryNormalizeAction).
        /// Returns true on success, false on failure. Error details are written to <paramref name="errorMessage"/>.
        /// </summary>
        public bool TryInstanceAction(string instanceOcid, string action, ref string errorMessage)
        {
            // Cleared first so that a message from an earlier call never survives a successful
            // one.
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(instanceOcid))
            {
                errorMessage = "Instance OCID is required.";
                return false;
            }

            string normalized;
            // Free-form text is mapped before any network call. For example, "soft-reset" and
            // "Reboot now" both become SOFTRESET.
            if (!TryNormalizeAction(action, out normalized))
            {
                errorMessage =
                    $"Unknown action: '{action}'. " +
                    "Allowed: START / STOP / SOFTSTOP / RESET / SOFTRESET (also 'reboot'/'restart').";
                return false;
            }

            try
            {
                // Provider and client are created inside the try, so configuration failures and
                // SDK failures alike end as false with the exception message.
                var provider = GetOciProvider(_ociSetting);
                using var computeClient = new Oci.CoreService.ComputeClient(provider);
                ApplyRegionIfSpecified(computeClient);

                var req = new InstanceActionRequest
                {
                    InstanceId = instanceOcid,
                    Action = normalized
                };
                // The response is discarded. True means only that the call returned without an
                // exception.
                _ = computeClient.InstanceAction(req).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Perform a lifecycle action on an OCI DB Node (Base Database VM).
        /// Accepted actions: START / STOP / RESET / SOFTRESET (also "reboot" / "restart").
        /// </summary>
        public bool TryBaseDatabaseAction(string dbNodeOcid, string action, ref string errorMessage)
        {
            // Cleared first for the same reason as in TryInstanceAction.
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(dbNodeOcid))
            {
                errorMessage = "DB Node OCID is required.";
                return false;
            }

            string normalized;
            // Uses the DB node normalizer, which accepts hardreset but not softstop or hyphenated
            // forms. For example, "soft-reset" is rejected here although TryInstanceAction accepts
            // it.
            if (!TryNormalizeDbNodeAction(action, out normalized))
            {
                errorMessage =
                    $"Unknown action: '{action}'. " +
                    "Allowed: START / STOP / RESET / SOFTRESET (also 'reboot'/'restart').";
                return false;
            }

            try
            {
                // Built inside the try so that provider errors become false with a message rather
                // than an exception.
                var provider = GetOciProvider(_ociSetting);
                using var dbClient = new Oci.DatabaseService.DatabaseClient(provider);
                ApplyRegionIfSpecified(dbClient);

                var req = new DbNodeActionRequest
                {
                    DbNodeId = dbNodeOcid,
                    Action = normalized
                };
                // True means only that DbNodeAction returned without an exception.
                _ = dbClient.DbNodeAction(req).GetAwaiter().GetResult();
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Trims and lower-cases the whole input, with no hyphen removal or splitting. So " Restart
        /// " gives SOFTRESET, but "restart now" fails. The results are the strings placed in
        /// DbNodeActionRequest.Action.
        /// </summary>
        private bool TryNormalizeDbNodeAction(string action, out string normalized)
        {
            normalized = string.Empty;
            if (string.IsNullOrWhiteSpace(action)) return false;

            switch (action.Trim().ToLowerInvariant())
            {
                case "start":               normalized = "START";     return true;
                case "stop":                normalized = "STOP";      return true;
                case "reset":
                case "hardreset":           normalized = "RESET";     return true;
                case "softreset":
                case "reboot":
                case "restart":             normalized = "SOFTRESET"; return true;
                default: return false;
            }
        }

        /// <summary>
        /// Perform a lifecycle action on an Autonomous Database.
        /// Accepted actions: START / STOP / RESTART(=reboot) / TERMINATE(=drop/delete).
        /// </summary>
        public bool TryAutonomousAction(string autonomousDbOcid, string action, ref string errorMessage)
        {
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(autonomousDbOcid))
            {
                errorMessage = "Autonomous Database OCID is required.";
                return false;
            }

            string normalized;
            // This normalizer maps softstop to STOP and softreset to RESTART. The switch below
            // turns each canonical name into its own SDK call rather than an action string.
            if (!TryNormalizeAutonomousAction(action, out normalized))
            {
                errorMessage =
                    $"Unknown action: '{action}'. " +
                    "Allowed: START / STOP / RESTART / TERMINATE (also 'reboot'/'restart', 'delete'/'drop').";
                return false;
            }

            try
            {
                var provider = GetOciProvider(_ociSetting);
                using var dbClient = new Oci.DatabaseService.DatabaseClient(provider);
                ApplyRegionIfSpecified(dbClient);

                // The cases must match the strings produced by TryNormalizeAutonomousAction
                // exactly.
                switch (normalized)
                {
                    case "START":
                        _ = dbClient.StartAutonomousDatabase(
                            new Oci.DatabaseService.Requests.StartAutonomousDatabaseRequest
                            {
                                AutonomousDatabaseId = autonomousDbOcid
                            }).GetAwaiter().GetResult();
                        break;

                    case "STOP":
                        _ = dbClient.StopAutonomousDatabase(
                            new Oci.DatabaseService.Requests.StopAutonomousDatabaseRequest
                            {
                                AutonomousDatabaseId = autonomousDbOcid
                            }).GetAwaiter().GetResult();
                        break;

                    case "RESTART":
                        _ = dbClient.RestartAutonomousDatabase(
                            new Oci.DatabaseService.Requests.RestartAutonomousDatabaseRequest
                            {
                                AutonomousDatabaseId = autonomousDbOcid
                            }).GetAwaiter().GetResult();
                        break;

                    // Reached from the inputs drop, delete or terminate, and calls
                    // DeleteAutonomousDatabase.
                    case "TERMINATE":
                        _ = dbClient.DeleteAutonomousDatabase(
                            new Oci.DatabaseService.Requests.DeleteAutonomousDatabaseRequest
                            {
                                AutonomousDatabaseId = autonomousDbOcid
                            }).GetAwaiter().GetResult();
                        break;

                    default:
                        errorMessage = $"Unsupported action '{normalized}'.";
                        return false;
                }
                // True means only that the chosen call returned without an exception.
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Matches the trimmed, lower-cased input as a whole, like the DB node normalizer, so
        /// hyphenated or multi-word input is rejected.
        /// </summary>
        private bool TryNormalizeAutonomousAction(string action, out string normalized)
        {
            normalized = string.Empty;
            if (string.IsNullOrWhiteSpace(action)) return false;

            switch (action.Trim().ToLowerInvariant())
            {
                case "start":                          normalized = "START";     return true;
                case "stop":
                case "softstop":                       normalized = "STOP";      return true;
                case "restart":
                case "reboot":
                case "softreset":                      normalized = "RESTART";   return true;
                case "drop":
                case "delete":
                case "terminate":                      normalized = "TERMINATE"; return true;
                default: return false;
            }
        }

        /// <summary>
        /// Normalize user input (e.g., "st-art") and return canonical action:
        /// START / STOP / SOFTSTOP / RESET / SOFTRESET
        /// Supported inputs: start|strat, stop, softstop, reset, softreset|reboot|restart
        /// and also with hyphens (e.g., "soft-reset").
        /// </summary>
        private static bool TryNormalizeAction(string input, out string normalized)
        {
            // Cleared first so that false always comes with an empty string in normalized.
            normalized = string.Empty;
            if (string.IsNullOrWhiteSpace(input)) return false;

            // Normalize width/diacritics, collapse whitespace.
            string s = input.Normalize(System.Text.NormalizationForm.FormKC).Trim();
            // Splits on whitespace and keeps only the first token, so trailing words are ignored.
            // For example, "stop please" gives STOP.
            string[] parts = s.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Guards the parts[0] access. Whitespace-only input was already rejected above.
            if (parts.Length == 0) return false;

            // First token is the "action" token; drop hyphens and compare case-insensitively.
            string head = parts[0].Replace("-", "").ToLowerInvariant();

            // Worked example: "  Soft-Reset now" gives the token "Soft-Reset", which becomes
            // "softreset" and maps to SOFTRESET. The misspelling strat is accepted as start.
            switch (head)
            {
                case "start":
                case "strat":
                    normalized = "START";
                    return true;

                case "stop":
                    normalized = "STOP";
                    return true;

                case "softstop":
                    normalized = "SOFTSTOP";
                    return true;

                case "reset":
                    normalized = "RESET";
                    return true;

                case "softreset":
                case "reboot":
                case "restart":
                    normalized = "SOFTRESET";
                    return true;

                default:
                    return false;
            }
        }
    }
}
