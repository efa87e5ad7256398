/*
 * Serializable holder for a single public GoogleMapURL string field.
 */
using System;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    public class MapProvider
    {
        public string GoogleMapURL;
    }
}
