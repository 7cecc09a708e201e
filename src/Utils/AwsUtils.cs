/*
 * Loads AWS credentials and a region from a shared credentials file named by an AwsSetting, then
 * uses them to list and control EC2 instances, RDS instances and RDS clusters. The constructor
 * resolves credentials and region once into private fields, records success in IsReady and puts
 * any failure text in ErrorMessage. Each list or action call then builds its own client from those
 * fields and disposes it before returning. The list methods page through describe calls until no
 * continuation token remains, mapping each item onto an AWSInstance. The action methods first map
 * a free-form action word onto a fixed verb, then make one blocking call and report failure
 * through a ref message instead of throwing.
 */
using Amazon;
using Amazon.EC2;
using Amazon.EC2.Model;
using Amazon.RDS;
using Amazon.RDS.Model;
using Amazon.Runtime;
using Amazon.Runtime.CredentialManagement;
using CloudPilotStation.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CloudPilotStation.Utils
{
    /// <summary>
    /// Holds one profile's credentials and region for its whole lifetime; a different profile or
    /// region needs a new instance, because the fields are set only in the constructor.
    /// </summary>
    class AwsUtils
    {
        private readonly AwsSetting _awsSetting;
        /// <summary>
        /// Set only when region resolution in isProviderSet succeeds; every client built below uses
        /// it.
        /// </summary>
        private RegionEndpoint _region;
        /// <summary>
        /// Set only when the named profile yields credentials; handed unchanged to every EC2 and
        /// RDS client.
        /// </summary>
        private AWSCredentials _creds;
        private Boolean _isConfigOk;

        /// <summary>
        /// A public field rather than a property, because the constructor passes it by ref to
        /// isProviderSet, which C# does not allow for a property.
        /// </summary>
        public string ErrorMessage = string.Empty;

        public AwsUtils(AwsSetting awsSetting)
        {
            // A null setting fails here, before any file access, so isProviderSet can read
            // _awsSetting without a null check.
            _awsSetting = awsSetting ?? throw new ArgumentNullException(nameof(awsSetting));
            // Credential and region loading runs once, at construction; on failure ErrorMessage
            // holds the exception text and IsReady is false.
            IsReady = isProviderSet(ref ErrorMessage);
        }

        /// <summary>
        /// The three list methods check this flag and return an empty list when it is false.
        /// </summary>
        public bool IsReady { get => _isConfigOk; set => _isConfigOk = value; }

        /// <summary>
        /// Resolves the file path, profile, credentials and region in that order; the first step
        /// that fails throws, and the catch turns any exception into a false result plus its
        /// message in errMsg.
        /// </summary>
        private bool isProviderSet(ref string errMsg)
        {
            try
            {
                // A blank ConfigFilePath makes ExpandToFullPath throw ArgumentException, which the
                // catch below reports like any other failure.
                string filePath = CloudConfigUtil.ExpandToFullPath(_awsSetting.ConfigFilePath);

                // Checked explicitly so a missing file gives a message that names the full
                // expanded path.
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException($"AWS credentials file was not found : {filePath}");
                }

                SharedCredentialsFile credentialsFile = new SharedCredentialsFile(filePath);

                // A profile name absent from the file stops here, before any credential lookup.
                if (!credentialsFile.TryGetProfile(_awsSetting.Profile, out CredentialProfile profile))
                {
                    throw new InvalidOperationException($"AWS profile '{_awsSetting.Profile}' was not found in '{credentialsFile.FilePath}'.");
                }

                // The factory builds credentials of whatever kind the profile describes, so key
                // pairs and session tokens both pass through _creds unchanged.
                if (!AWSCredentialsFactory.TryGetAWSCredentials(profile, credentialsFile, out AWSCredentials credentials))
                {
                    throw new InvalidOperationException($"Failed to load credentials for profile '{_awsSetting.Profile}' from '{credentialsFile.FilePath}'.");
                }

                _creds = credentials;  // AccessKey/SecretKey or SessionToken

                // A non-blank Region in the setting always wins; otherwise the profile's region,
                // then AWS_REGION, then AWS_DEFAULT_REGION. Example: Region "" with a profile
                // region of ap-northeast-2 gives ap-northeast-2 even if AWS_REGION is set.
                string regionName = string.IsNullOrWhiteSpace(_awsSetting.Region)
                    ? profile.Region?.SystemName ?? Environment.GetEnvironmentVariable("AWS_REGION") ?? Environment.GetEnvironmentVariable("AWS_DEFAULT_REGION")
                    : _awsSetting.Region;
                    
                _region = RegionEndpoint.GetBySystemName(regionName);
            }
            catch (Exception ex)
            {
                // The exception text becomes ErrorMessage through the ref parameter passed by the
                // constructor.
                errMsg = ex.Message;
                return false;
            }

            // Success needs both fields set; reaching this line means every step above completed
            // without throwing.
            return (_creds != null && _region != null);
        }

        /// <summary>
        /// Returns every EC2 instance visible to the profile in the resolved region, across all
        /// pages; API errors are not caught, so they reach the caller.
        /// </summary>
        public List<AWSInstance> GetEc2InstanceList()
        {
            var results = new List<AWSInstance>();
            
            // Not ready means no credentials or region, so no client is built and the caller gets
            // an empty list.
            if (!IsReady) return results;

            using (var ec2 = new AmazonEC2Client(_creds, _region))
            {
                // A null token requests the first page; each later request carries the token of
                // the page before it.
                string nextToken = null;

                do
                {
                    // GetAwaiter().GetResult() blocks the calling thread until the page arrives
                    // and rethrows the original exception rather than an AggregateException.
                    var resp = ec2.DescribeInstancesAsync(new DescribeInstancesRequest
                    {
                        NextToken = nextToken
                    }).GetAwaiter().GetResult();

                    if (resp.Reservations != null)
                    {
                        foreach (var r in resp.Reservations)
                        {
                            foreach (var i in r.Instances)
                            {
                                // The Name tag becomes the display name, else the instance ID; an
                                // instance tagged Name=web-01 shows "web-01", an untagged one
                                // shows its ID.
                                var nameTag = i.Tags?.FirstOrDefault(t => t.Key == "Name")?.Value ?? i.InstanceId;

                                results.Add(new AWSInstance
                                {
                                    AccountOrProfile = _awsSetting.Profile,
                                    InstanceId = i.InstanceId,
                                    DisplayName = nameTag,
                                    LifecycleState = i.State?.Name?.Value,
                                    ServiceType = CommonEnums.AwsInstanceType.Ec2,
                                    PrivateIp = i.PrivateIpAddress,
                                    PublicIp = i.PublicIpAddress,
                                    InstanceClass = i.InstanceType?.Value,
                                    VpcId = i.VpcId
                                });
                            }
                        }
                    }

                    // An empty or null token marks the last page and ends the loop.
                    nextToken = resp.NextToken;
                } while (!string.IsNullOrEmpty(nextToken));

                return results;
            }
        }

        /// <summary>
        /// Pages through every standalone RDS DB instance in the region, tagging each with the Rds
        /// service type and its endpoint, engine and class; errors propagate to the caller.
        /// </summary>
        public List<AWSInstance> GetRdsInstanceList()
        {
            var results = new List<AWSInstance>();

            // Same readiness guard as the EC2 list: an empty list, no client and no request.
            if(!IsReady) return results;

            using (var rdsClient = new AmazonRDSClient(_creds, _region))
            {
                string marker = null;

                do
                {
                    // MaxRecords is an upper bound per page; the Marker loop below still collects
                    // every instance when fewer come back.
                    var resp = rdsClient.DescribeDBInstancesAsync(new DescribeDBInstancesRequest
                    {
                        Marker = marker,
                        MaxRecords = 100
                    }).GetAwaiter().GetResult();

                    if (resp.DBInstances != null)
                    {
                        foreach (var db in resp.DBInstances)
                        {
                            results.Add(new AWSInstance
                            {
                                // General
                                AccountOrProfile = _awsSetting.Profile,
                                InstanceId = db.DBInstanceIdentifier,
                                DisplayName = db.DBInstanceIdentifier,
                                LifecycleState = db.DBInstanceStatus,
                                ServiceType = CommonEnums.AwsInstanceType.Rds,

                                // RDS 고유 값
                                DnsEndpoint = db.Endpoint?.Address,            // DNS Hostname
                                Engine = $"{db.Engine} {db.EngineVersion}",    // Ex: "mysql 8.0.36"
                                InstanceClass = db.DBInstanceClass,            // Ex: db.r5.large
                                VpcId = db.DBSubnetGroup?.VpcId,               // VPC ID
                            });
                        }
                    }

                    // 페이지네이션: MaxRecords를 100까지 늘려도 실제 페이지 사이즈는 다를 수 있으니 Marker로 반복 호출
                    marker = resp.Marker;
                } while (!string.IsNullOrEmpty(marker));

                return results;
            }
        }
        /// <summary>
        /// Get AWS RDS Cluster List (excludes standard Instances).
        /// </summary>
        public List<AWSInstance> GetRdsClusterList()
        {
            // Lists clusters only, using the cluster identifier as both ID and display name; this
            // is the only list method that also fills Region.
            var results = new List<AWSInstance>();

            if (!IsReady) return results;

            using (var rdsClient = new AmazonRDSClient(_creds, _region))
            {
                string marker = null;

                do
                {
                    // Uses the same Marker paging pattern as the instance list, so every cluster
                    // is read regardless of page size.
                    var resp = rdsClient.DescribeDBClustersAsync(new DescribeDBClustersRequest
                    {
                        Marker = marker,
                        MaxRecords = 100
                    }).GetAwaiter().GetResult();

                    if (resp.DBClusters != null)
                    {
                        foreach (var c in resp.DBClusters)
                        {
                            // Endpoint: Writer (Primary), ReaderEndpoint: Reader (Replica)

                            results.Add(new AWSInstance
                            {
                                // General
                                AccountOrProfile = _awsSetting.Profile,
                                Region = _region.SystemName,
                                InstanceId = c.DBClusterIdentifier,
                                DisplayName = c.DBClusterIdentifier,
                                LifecycleState = c.Status, // Ex: available, stopped
                                ServiceType = CommonEnums.AwsInstanceType.RdsCluster,

                                // Cluster Specific
                                DnsEndpoint = c.Endpoint, // DNS Hostname (Cluster Writer Endpoint)
                                Engine = $"{c.Engine} {c.EngineVersion}", // Ex: "aurora-mysql 8.0.mysql_aurora.3.xxx"
                                InstanceClass = null, // Serverless or Provisioned cluster instance class is determined per instance.
                                VpcId = null, 
                            });
                        }
                    }

                    // A null or empty Marker means the last page was read.
                    marker = resp.Marker;
                } while (!string.IsNullOrEmpty(marker));

                return results;
            }
        }

        /// <summary>
        /// Returns the configured Region if set, else the profile's region from the default profile
        /// store chain, else AWS_REGION or AWS_DEFAULT_REGION; any failure, including missing
        /// credentials, gives an empty string.
        /// </summary>
        private string GetRegion()
        {
            string result = "";
            if (!string.IsNullOrEmpty(_awsSetting.Region))
            {
                return _awsSetting.Region;
            }

            try
            {
                var chain = new CredentialProfileStoreChain();

                // The profile must yield credentials even though only a region is returned;
                // otherwise the throw lands in the empty catch and "" comes back.
                if (!chain.TryGetAWSCredentials(_awsSetting.Profile, out AWSCredentials creds))
                {
                    throw new InvalidOperationException("AWS profile '" + _awsSetting.Profile + "' not found or has no credentials.");
                }

                RegionEndpoint region = null;

                // 프로파일 기반 리전 시도
                if (chain.TryGetProfile(_awsSetting.Profile, out var prof))
                {
                    region = prof.Region; // 예: ap-northeast-2
                }

                // 환경변수 백업
                if (region == null)
                {
                    var envRegion = Environment.GetEnvironmentVariable("AWS_REGION")
                                ?? Environment.GetEnvironmentVariable("AWS_DEFAULT_REGION");
                    // A blank environment value is skipped, so region stays null and the result
                    // stays "".
                    if (!string.IsNullOrWhiteSpace(envRegion))
                        region = RegionEndpoint.GetBySystemName(envRegion);
                }

                if (region != null)
                {
                    result = region.SystemName;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }
        
        /// <summary>
        /// Case- and space-insensitive check; " Running " from EC2 and "available" from RDS both
        /// count as running, while null or blank is false.
        /// </summary>
        public static bool IsRunning(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return false;
            var x = s.Trim().ToLowerInvariant();
            return x == "running" || x == "available";
        }

        /// <summary>
        /// Only "stopped" matches after trimming and lowercasing; states such as "stopping" are
        /// false.
        /// </summary>
        public static bool IsStopped(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return false;
            var x = s.Trim().ToLowerInvariant();
            return x == "stopped";
        }

        /// <summary>
        /// Perform EC2 Instance Actions.
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="action"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool TryEc2InstanceAction(string instanceId, string action, ref string errorMessage)
        {
            // Cleared first so a caller reusing the variable never sees an earlier message after
            // success.
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(instanceId))
            {
                errorMessage = "EC2 instanceId is required.";
                return false;
            }

            // Free-form input is mapped before any client is created, so an unrecognised word
            // costs no network call.
            if (!TryNormalizeEc2Action(action, out var normalizedAction))
            {
                errorMessage = "Unknown EC2 action: '" + action + "'. Allowed: START / STOP / REBOOT / TERMINATE.";
                return false;
            }

            try
            {
                // The client lives only for this one request and is disposed when the using block
                // exits.
                using (var ec2 = new AmazonEC2Client(_creds, _region))
                {
                    // Switches on the normalized verb, never the raw input, so "restart" and
                    // "soft-reset" both land on REBOOT.
                    switch (normalizedAction)
                    {
                        case "START":
                            ec2.StartInstancesAsync(new StartInstancesRequest
                            {
                                InstanceIds = new List<string> { instanceId }
                            }).GetAwaiter().GetResult();
                            break;

                        case "STOP":
                            ec2.StopInstancesAsync(new StopInstancesRequest
                            {
                                InstanceIds = new List<string> { instanceId }
                            }).GetAwaiter().GetResult();
                            break;

                        case "REBOOT":
                            ec2.RebootInstancesAsync(new RebootInstancesRequest
                            {
                                InstanceIds = new List<string> { instanceId }
                            }).GetAwaiter().GetResult();
                            break;

                        // Both "terminate" and "delete" arrive here; the request asks EC2 to
                        // terminate the instance.
                        case "TERMINATE":
                            ec2.TerminateInstancesAsync(new TerminateInstancesRequest
                            {
                                InstanceIds = new List<string> { instanceId }
                            }).GetAwaiter().GetResult();
                            break;

                        default:
                            errorMessage = "Unsupported EC2 action '" + normalizedAction + "'.";
                            return false;
                    }

                    // Reached only after the selected request returned without throwing.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any SDK or network exception becomes a false result with its message instead of
                // escaping.
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Keeps only the first word of the input, removes dashes and lowercases it before
        /// matching; example "Soft-Stop now" becomes "softstop" and maps to STOP. Null or blank
        /// input returns false with normalized empty.
        /// </summary>
        private static bool TryNormalizeEc2Action(string input, out string normalized)
        {
            normalized = string.Empty;
            if (string.IsNullOrWhiteSpace(input)) return false;

            // FormKC folds compatibility characters such as full-width letters into plain ones, so
            // "ＳＴＯＰ" matches "stop".
            var s = input.Normalize(System.Text.NormalizationForm.FormKC)
                        .Trim()
                        .Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .FirstOrDefault();

            switch (s?.Replace("-", "").ToLowerInvariant()) // "soft-stop" 같은 대시 완화
            {
                case "start":
                // The misspelling "strat" is accepted as start.
                case "strat":
                    normalized = "START";
                    return true;

                case "stop":
                case "softstop":
                    normalized = "STOP";
                    return true;

                case "reboot":
                case "restart":
                case "softreset":
                    normalized = "REBOOT";
                    return true;

                // Both words map to TERMINATE; "drop" is accepted only by the RDS normalizer, not
                // here.
                case "delete":
                case "terminate":
                    normalized = "TERMINATE";
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Perform RDS Instance Actions.
        /// </summary>
        /// <param name="dbInstanceIdentifier"></param>
        /// <param name="action"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool TryRdsInstanceAction(string dbInstanceIdentifier, string action, ref string errorMessage)
        {
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(dbInstanceIdentifier))
            {
                errorMessage = "RDS DBInstanceIdentifier is required.";
                return false;
            }

            // Uses the RDS normalizer, where "terminate" and "drop" map to DELETE.
            if (!TryNormalizeRdsAction(action, out var normalized))
            {
                errorMessage = "Unknown RDS action: '" + action + "'. Allowed: START / STOP / REBOOT / DELETE.";
                return false;
            }

            try
            {
                using (var rds = new AmazonRDSClient(_creds, _region))
                {
                    switch (normalized)
                    {
                        case "START":
                            rds.StartDBInstanceAsync(new StartDBInstanceRequest
                            {
                                DBInstanceIdentifier = dbInstanceIdentifier
                            }).GetAwaiter().GetResult();
                            break;

                        case "STOP":
                            rds.StopDBInstanceAsync(new StopDBInstanceRequest
                            {
                                DBInstanceIdentifier = dbInstanceIdentifier
                            }).GetAwaiter().GetResult();
                            break;

                        case "REBOOT":
                            rds.RebootDBInstanceAsync(new RebootDBInstanceRequest
                            {
                                DBInstanceIdentifier = dbInstanceIdentifier
                            }).GetAwaiter().GetResult();
                            break;

                        case "DELETE":
                            // SkipFinalSnapshot is true, so no final snapshot is taken before the
                            // instance is deleted.
                            rds.DeleteDBInstanceAsync(new DeleteDBInstanceRequest
                            {
                                DBInstanceIdentifier = dbInstanceIdentifier,
                                SkipFinalSnapshot = true
                            }).GetAwaiter().GetResult();
                            break;

                        default:
                            errorMessage = "Unsupported RDS action '" + normalized + "'.";
                            return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        
        /// <summary>
        /// Perform RDS Cluster Actions.
        /// </summary>
        /// <param name="dbClusterIdentifier"></param>
        /// <param name="action"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool TryRdsClusterAction(string dbClusterIdentifier, string action, ref string errorMessage)
        {
            errorMessage = string.Empty;

            if (string.IsNullOrWhiteSpace(dbClusterIdentifier))
            {
                errorMessage = "RDS DBClusterIdentifier is required.";
                return false;
            }

            // Shares the RDS normalizer with TryRdsInstanceAction, so both accept the same words.
            if (!TryNormalizeRdsAction(action, out var normalized))
            {
                errorMessage = "Unknown RDS Cluster action: '" + action + "'. Allowed: START / STOP / REBOOT / DELETE.";
                return false;
            }

            try
            {
                using (var rds = new AmazonRDSClient(_creds, _region))
                {
                    switch (normalized)
                    {
                        case "START":
                            rds.StartDBClusterAsync(new StartDBClusterRequest
                            {
                                DBClusterIdentifier = dbClusterIdentifier
                            }).GetAwaiter().GetResult();
                            break;

                        case "STOP":
                            rds.StopDBClusterAsync(new StopDBClusterRequest
                            {
                                DBClusterIdentifier = dbClusterIdentifier
                            }).GetAwaiter().GetResult();
                            break;

                        case "REBOOT":
                            rds.RebootDBClusterAsync(new RebootDBClusterRequest
                            {
                                DBClusterIdentifier = dbClusterIdentifier
                            }).GetAwaiter().GetResult();
                            break;

                        case "DELETE":
                            // Cluster 삭제는 인스턴스 삭제보다 제약 조건이 많을 수 있습니다.
                            rds.DeleteDBClusterAsync(new DeleteDBClusterRequest
                            {
                                DBClusterIdentifier = dbClusterIdentifier,
                                SkipFinalSnapshot = true
                            }).GetAwaiter().GetResult();
                            break;

                        default:
                            errorMessage = "Unsupported RDS Cluster action '" + normalized + "'.";
                            return false;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the delete request, ends up as this message
                // and a false result.
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Normalize input action string to RDS Action string.
        ///
        /// </summary>
        /// <param name="input"></param>
        /// <param name="normalized"></param>
        /// <returns></returns>
        private static bool TryNormalizeRdsAction(string input, out string normalized)
        {
            normalized = string.Empty;
            if (string.IsNullOrWhiteSpace(input)) return false;

            // 첫 토큰만 취하고(예: "START please"), 대소문자/대시 정규화
            var s = input.Normalize(System.Text.NormalizationForm.FormKC)
                         .Trim()
                         .Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                         .FirstOrDefault();

            switch (s?.Replace("-", "").ToLowerInvariant())
            {
                case "start":
                case "strat":
                    normalized = "START";
                    return true;

                case "stop":
                case "softstop":
                    normalized = "STOP";
                    return true;

                case "reboot":
                case "restart":
                case "softreset":
                    normalized = "REBOOT";
                    return true;

                // "drop", "delete" and "terminate" all yield DELETE.
                case "drop":
                case "delete":
                case "terminate":
                    normalized = "DELETE";
                    return true;

                default:
                    return false;
            }
        }
    }
}
