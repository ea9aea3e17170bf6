using System.Runtime.Serialization;

namespace SYMELOR.Desktop.RESTServicesJSONParser
{
    // 経路探索REST応答（JSON）のうち BasicRouteNavigator が読む部分：resourceSets[].resources[] の経路の座標列

    [DataContract]
    public class Response
    {
        [DataMember(Name = "resourceSets")]
        public ResourceSet[] ResourceSets { get; set; }
    }

    [DataContract]
    public class ResourceSet
    {
        [DataMember(Name = "resources")]
        public Resource[] Resources { get; set; }
    }

    // 応答の "__type":"Route:http://schemas.microsoft.com/search/local/ws/rest/v1" で Route として読まれる
    [DataContract(Namespace = "http://schemas.microsoft.com/search/local/ws/rest/v1")]
    [KnownType(typeof(Route))]
    public class Resource
    {
    }

    [DataContract(Namespace = "http://schemas.microsoft.com/search/local/ws/rest/v1")]
    public class Route : Resource
    {
        [DataMember(Name = "routePath")]
        public RoutePath RoutePath { get; set; }
    }

    [DataContract]
    public class RoutePath
    {
        [DataMember(Name = "line")]
        public Line Line { get; set; }
    }

    [DataContract]
    public class Line
    {
        [DataMember(Name = "coordinates")]
        public double[][] Coordinates { get; set; }
    }
}
