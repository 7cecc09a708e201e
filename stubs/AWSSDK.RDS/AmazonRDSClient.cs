// Stand-in for AWSSDK.RDS, which the package registry here does not serve: the client members
// that CloudPilotStation's AwsUtils calls and no more. It sends real RDS Query API requests
// (version 2014-10-31) over HTTP, signed with SigV4 through AWSSDK.Core, and parses the XML answer.
using Amazon.RDS.Model;
using Amazon.Runtime;
using Amazon.Runtime.Internal.Auth;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Amazon.RDS
{
    public class AmazonRDSClient : IDisposable
    {
        private const string ApiVersion = "2014-10-31";
        private const string ServiceName = "rds";

        private readonly AWSCredentials _credentials;
        private readonly RegionEndpoint _region;
        private readonly Uri _endpoint;
        private readonly HttpClient _http = new HttpClient();

        /// <summary>
        /// The endpoint is picked as the SDK picks it: AWS_ENDPOINT_URL_RDS, else AWS_ENDPOINT_URL,
        /// else the region's public RDS endpoint.
        /// </summary>
        public AmazonRDSClient(AWSCredentials credentials, RegionEndpoint region)
        {
            _credentials = credentials ?? throw new ArgumentNullException(nameof(credentials));
            _region = region ?? throw new ArgumentNullException(nameof(region));
            string url = Environment.GetEnvironmentVariable("AWS_ENDPOINT_URL_RDS")
                      ?? Environment.GetEnvironmentVariable("AWS_ENDPOINT_URL")
                      ?? $"https://{ServiceName}.{region.SystemName}.amazonaws.com";
            _endpoint = new Uri(url.TrimEnd('/') + "/");
        }

        public Task<DescribeDBInstancesResponse> DescribeDBInstancesAsync(DescribeDBInstancesRequest request, CancellationToken cancellationToken = default)
        {
            // Only these seven members are read from each DBInstance element, and only Address
            // from Endpoint; the SDK unmarshals every member, such as Port and HostedZoneId on
            // Endpoint.
            return InvokeAsync("DescribeDBInstances", cancellationToken, result => new DescribeDBInstancesResponse
            {
                DBInstances = Children(Child(result, "DBInstances"), "DBInstance").Select(e => new DBInstance
                {
                    DBInstanceIdentifier = Text(e, "DBInstanceIdentifier"),
                    DBInstanceStatus = Text(e, "DBInstanceStatus"),
                    Endpoint = Child(e, "Endpoint") is XElement endpoint ? new Endpoint { Address = Text(endpoint, "Address") } : null,
                    Engine = Text(e, "Engine"),
                    EngineVersion = Text(e, "EngineVersion"),
                    DBInstanceClass = Text(e, "DBInstanceClass"),
                    DBSubnetGroup = Child(e, "DBSubnetGroup") is XElement subnetGroup ? new DBSubnetGroup { VpcId = Text(subnetGroup, "VpcId") } : null,
                }).ToList(),
                Marker = Text(result, "Marker"),
            }, ("Marker", request.Marker), ("MaxRecords", request.MaxRecords?.ToString()));
        }

        public Task<DescribeDBClustersResponse> DescribeDBClustersAsync(DescribeDBClustersRequest request, CancellationToken cancellationToken = default)
        {
            // Only these five members of each DBCluster are read; the SDK fills the whole cluster
            // description, such as ReaderEndpoint and Port.
            return InvokeAsync("DescribeDBClusters", cancellationToken, result => new DescribeDBClustersResponse
            {
                DBClusters = Children(Child(result, "DBClusters"), "DBCluster").Select(e => new DBCluster
                {
                    DBClusterIdentifier = Text(e, "DBClusterIdentifier"),
                    Status = Text(e, "Status"),
                    Endpoint = Text(e, "Endpoint"),
                    Engine = Text(e, "Engine"),
                    EngineVersion = Text(e, "EngineVersion"),
                }).ToList(),
                Marker = Text(result, "Marker"),
            }, ("Marker", request.Marker), ("MaxRecords", request.MaxRecords?.ToString()));
        }

        /// <summary>
        /// The answer's Result element is dropped and an empty response comes back, here and in the
        /// other start, stop, reboot and delete calls; the SDK's responses carry the instance or
        /// cluster in its new state.
        /// </summary>
        public Task<StartDBInstanceResponse> StartDBInstanceAsync(StartDBInstanceRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("StartDBInstance", cancellationToken, _ => new StartDBInstanceResponse(), ("DBInstanceIdentifier", request.DBInstanceIdentifier));

        public Task<StopDBInstanceResponse> StopDBInstanceAsync(StopDBInstanceRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("StopDBInstance", cancellationToken, _ => new StopDBInstanceResponse(), ("DBInstanceIdentifier", request.DBInstanceIdentifier));

        public Task<RebootDBInstanceResponse> RebootDBInstanceAsync(RebootDBInstanceRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("RebootDBInstance", cancellationToken, _ => new RebootDBInstanceResponse(), ("DBInstanceIdentifier", request.DBInstanceIdentifier));

        public Task<DeleteDBInstanceResponse> DeleteDBInstanceAsync(DeleteDBInstanceRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("DeleteDBInstance", cancellationToken, _ => new DeleteDBInstanceResponse(),
                ("DBInstanceIdentifier", request.DBInstanceIdentifier), ("SkipFinalSnapshot", Flag(request.SkipFinalSnapshot)));

        public Task<StartDBClusterResponse> StartDBClusterAsync(StartDBClusterRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("StartDBCluster", cancellationToken, _ => new StartDBClusterResponse(), ("DBClusterIdentifier", request.DBClusterIdentifier));

        public Task<StopDBClusterResponse> StopDBClusterAsync(StopDBClusterRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("StopDBCluster", cancellationToken, _ => new StopDBClusterResponse(), ("DBClusterIdentifier", request.DBClusterIdentifier));

        public Task<RebootDBClusterResponse> RebootDBClusterAsync(RebootDBClusterRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("RebootDBCluster", cancellationToken, _ => new RebootDBClusterResponse(), ("DBClusterIdentifier", request.DBClusterIdentifier));

        public Task<DeleteDBClusterResponse> DeleteDBClusterAsync(DeleteDBClusterRequest request, CancellationToken cancellationToken = default)
            => InvokeAsync("DeleteDBCluster", cancellationToken, _ => new DeleteDBClusterResponse(),
                ("DBClusterIdentifier", request.DBClusterIdentifier), ("SkipFinalSnapshot", Flag(request.SkipFinalSnapshot)));

        /// <summary>
        /// Posts one Query API action and hands the answer's {Action}Result element to parse. A
        /// service error is thrown as AmazonServiceException with the service's message, or with
        /// the HTTP status when the body holds no AWS error.
        /// </summary>
        private async Task<T> InvokeAsync<T>(string action, CancellationToken cancellationToken, Func<XElement, T> parse, params (string Name, string Value)[] fields)
        {
            var form = new List<(string Name, string Value)> { ("Action", action), ("Version", ApiVersion) };
            form.AddRange(fields.Where(f => f.Value != null));
            string body = string.Join("&", form.Select(f => Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(f.Value)));

            using (var request = new HttpRequestMessage(HttpMethod.Post, _endpoint))
            {
                request.Content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
                Sign(request, body);

                // Only one attempt is made; the SDK client retries throttled and transient
                // failures under its retry policy before it throws.
                using (var response = await _http.SendAsync(request, cancellationToken).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    XElement root = TryParse(text);
                    if (!response.IsSuccessStatusCode)
                    {
                        XElement error = root?.Descendants().FirstOrDefault(e => e.Name.LocalName == "Error");
                        if (error == null)
                        {
                            throw new AmazonServiceException($"{action} failed with HTTP {(int)response.StatusCode} ({response.StatusCode}).",
                                ErrorType.Unknown, null, null, response.StatusCode);
                        }
                        // Errors come out as plain AmazonServiceException; the SDK throws its RDS
                        // types, such as AmazonRDSException and DBInstanceNotFoundException, so
                        // catch blocks for those types never match here.
                        throw new AmazonServiceException(Text(error, "Message"),
                            Text(error, "Type") == "Receiver" ? ErrorType.Receiver : ErrorType.Sender,
                            Text(error, "Code"), Text(root, "RequestId"), response.StatusCode);
                    }
                    if (root == null)
                    {
                        throw new AmazonServiceException($"{action} returned a body that is not XML.", ErrorType.Unknown, null, null, response.StatusCode);
                    }
                    return parse(Child(root, action + "Result") ?? root);
                }
            }
        }

        /// <summary>
        /// Adds the SigV4 headers: host and x-amz-date (and the session token) are signed, with the
        /// body's SHA-256.
        /// </summary>
        private void Sign(HttpRequestMessage request, string body)
        {
            ImmutableCredentials credentials = _credentials.GetCredentials();
            DateTime signedAt = DateTime.UtcNow;

            var headers = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["host"] = _endpoint.Authority,
                ["x-amz-date"] = signedAt.ToString("yyyyMMdd'T'HHmmss'Z'"),
            };
            if (credentials.UseToken) headers["x-amz-security-token"] = credentials.Token;

            string signedHeaders = string.Join(";", headers.Keys);
            string canonicalRequest = string.Join("\n",
                "POST",
                _endpoint.AbsolutePath,
                "",
                string.Concat(headers.Select(h => h.Key + ":" + h.Value.Trim() + "\n")),
                signedHeaders,
                Hex(AWS4Signer.ComputeHash(body)));

            AWS4SigningResult result = AWS4Signer.ComputeSignature(credentials, _region.SystemName, signedAt, ServiceName, signedHeaders, canonicalRequest);

            foreach (var header in headers.Where(h => h.Key != "host"))
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            request.Headers.TryAddWithoutValidation("Authorization", result.ForAuthorizationHeader);
        }

        private static string Hex(byte[] bytes) => string.Concat(bytes.Select(b => b.ToString("x2")));

        private static string Flag(bool? value) => value?.ToString().ToLowerInvariant();

        private static XElement TryParse(string text)
        {
            try
            {
                return XDocument.Parse(text).Root;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static XElement Child(XElement parent, string name) => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);

        private static IEnumerable<XElement> Children(XElement parent, string name) =>
            parent?.Elements().Where(e => e.Name.LocalName == name) ?? Enumerable.Empty<XElement>();

        private static string Text(XElement parent, string name) => Child(parent, name)?.Value;

        public void Dispose()
        {
            _http.Dispose();
        }
    }
}
