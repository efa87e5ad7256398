/*
 * Provides a list-row view of a document that carries only its name and size. Each setter passes
 * its backing field by ref, the new value and the property's name to the inherited SetValue.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class DocumentListView : EntityListView
    {
        private string m_name;
        [System.Runtime.Serialization.DataMember]
        public string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                // The literal matches the property name, so renaming the property means editing
                // this string too.
                this.SetValue(ref this.m_name, value, "Name");
            }
        }
        private long m_size;
        [System.Runtime.Serialization.DataMember]
        public long Size
        {
            get
            {
                return this.m_size;
            }
            set
            {
                this.SetValue(ref this.m_size, value, "Size");
            }
        }
        public DocumentListView()
        {
            // No-op.
        }
    }
}
