/*
 * Plain serializable holder for one labeled email address; IsDefault is kept as text.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [System.Serializable]
    public class WordPressEmailAddress
    {
        public string Label { get; set; }
        public string Address { get; set; }
        public string IsDefault { get; set; }
    }
}
