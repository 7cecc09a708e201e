// Stand-in for the AWSSDK.RDS model types (see AmazonRDSClient.cs): the members AwsUtils sets or reads.
using System.Collections.Generic;

namespace Amazon.RDS.Model
{
    public class DescribeDBInstancesRequest
    {
        public string Marker { get; set; }
        public int? MaxRecords { get; set; }
    }

    public class DescribeDBInstancesResponse
    {
        public List<DBInstance> DBInstances { get; set; }
        public string Marker { get; set; }
    }

    public class DBInstance
    {
        public string DBInstanceIdentifier { get; set; }
        public string DBInstanceStatus { get; set; }
        public Endpoint Endpoint { get; set; }
        public string Engine { get; set; }
        public string EngineVersion { get; set; }
        public string DBInstanceClass { get; set; }
        public DBSubnetGroup DBSubnetGroup { get; set; }
    }

    public class Endpoint
    {
        public string Address { get; set; }
    }

    public class DBSubnetGroup
    {
        public string VpcId { get; set; }
    }

    public class DescribeDBClustersRequest
    {
        public string Marker { get; set; }
        public int? MaxRecords { get; set; }
    }

    public class DescribeDBClustersResponse
    {
        public List<DBCluster> DBClusters { get; set; }
        public string Marker { get; set; }
    }

    public class DBCluster
    {
        public string DBClusterIdentifier { get; set; }
        public string Status { get; set; }
        public string Endpoint { get; set; }
        public string Engine { get; set; }
        public string EngineVersion { get; set; }
    }

    public class StartDBInstanceRequest { public string DBInstanceIdentifier { get; set; } }
    public class StopDBInstanceRequest { public string DBInstanceIdentifier { get; set; } }
    public class RebootDBInstanceRequest { public string DBInstanceIdentifier { get; set; } }

    public class DeleteDBInstanceRequest
    {
        public string DBInstanceIdentifier { get; set; }
        public bool? SkipFinalSnapshot { get; set; }
    }

    public class StartDBClusterRequest { public string DBClusterIdentifier { get; set; } }
    public class StopDBClusterRequest { public string DBClusterIdentifier { get; set; } }
    public class RebootDBClusterRequest { public string DBClusterIdentifier { get; set; } }

    public class DeleteDBClusterRequest
    {
        public string DBClusterIdentifier { get; set; }
        public bool? SkipFinalSnapshot { get; set; }
    }

    /// <summary>
    /// These types are empty here; in the SDK each derives from AmazonWebServiceResponse, giving
    /// HttpStatusCode and ResponseMetadata, and each also holds the changed DBInstance or
    /// DBCluster.
    /// </summary>
    public class StartDBInstanceResponse { }
    public class StopDBInstanceResponse { }
    public class RebootDBInstanceResponse { }
    public class DeleteDBInstanceResponse { }
    public class StartDBClusterResponse { }
    public class StopDBClusterResponse { }
    public class RebootDBClusterResponse { }
    public class DeleteDBClusterResponse { }
}
