/*
 * Requests a driving route between two points from the Bing Maps REST routes service and turns the
 * returned path into a GMap.NET route. GetRoute builds the query URL, deserializes the JSON
 * response with the RESTServicesJSONParser types, and copies each coordinate pair into a point
 * list, returning null when any step fails.
 */
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;

namespace SYMELOR.Desktop
{
    public class BasicRouteNavigator
    {
        public static MapRoute GetRoute(PointLatLng startPt, PointLatLng endPt)
        {
            // The query asks for JSON output, a distance-optimized route and the route path
            // points, with the key taken from AccessController.BingMapKey.
            string uri = string.Format("https://dev.virtualearth.net/REST/V1/Routes/Driving?o=json&wp.0={0},{1}&wp.1={2},{3}&optmz=distance&rpo=Points " +
                                "&key=" + AccessController.BingMapKey, startPt.Lat, startPt.Lng, endPt.Lat, endPt.Lng);
            try
            {
                var r = WebRequest.Create(uri) as HttpWebRequest;
                {
                    using (var response = r.GetResponse() as HttpWebResponse)
                    {
                        // A non-OK status is thrown so that the catch below turns it into a null
                        // result.
                        if (response.StatusCode != HttpStatusCode.OK)
                            throw new Exception(String.Format(
                            "Server error (HTTP {0}: {1}).",
                            response.StatusCode,
                            response.StatusDescription));
                        var sr = response.GetResponseStream();
                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RESTServicesJSONParser.Response));

                        // Get JSON response
                        RESTServicesJSONParser.Response jsonObject =
                        serializer.ReadObject(sr) as RESTServicesJSONParser.Response;

                        // Only the first resource of the first resource set is used, and the cast
                        // assumes it is a route.
                        RESTServicesJSONParser.Route route = (RESTServicesJSONParser.Route)jsonObject.ResourceSets[0].Resources[0];
                        RESTServicesJSONParser.RoutePath routePath = route.RoutePath;
                        int pointsLength = routePath.Line.Coordinates.Count();      //This fetched the total number of set of latitude and longitude between the start and end coordinates
                        List<PointLatLng> points = new List<PointLatLng>();
                        for (int i = 0; i < pointsLength; i++)
                        {

                            PointLatLng pLatLng = new PointLatLng();
                            // Each coordinate entry holds latitude at index 0 and longitude at
                            // index 1, so [47.6, -122.3] becomes Lat 47.6, Lng -122.3.
                            pLatLng.Lat = routePath.Line.Coordinates[i][0];
                            pLatLng.Lng = routePath.Line.Coordinates[i][1];
                            points.Add(pLatLng);
                        }
                        return new MapRoute(points, "route");
                    }

                }
            }
            catch
            {
                // Any exception, such as a network error, a parse failure or empty result arrays,
                // yields null, so callers must check for null.
                return null;
            }

        }
    }
}
