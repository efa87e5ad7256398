/*
 * Plain contact-details holder with a notification flag, which User stores as a serialized string
 * and rebuilds on each read.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Entity
{
    public class PublicInfo
    {
        public string Name { get; set; }
        public string Position { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string PostAddress { get; set; }
        public bool Notify { get; set; }
    }
}
