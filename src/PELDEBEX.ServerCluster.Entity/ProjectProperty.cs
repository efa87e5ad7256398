/*
 * Describes a project property with a name, icon index and completion value, each tagged with a
 * stored field name. The type is kept as a raw int and exposed as ProjectPropertyType.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [Item("ProjectProperty", true, new string[] { })]
    public class ProjectProperty : ObjectBase<ProjectProperty>
    {
        //this field is used to keep the original type value
        [Field("Type")]
        private int m_propertyType;

        // Plain casts both ways, so a stored int with no matching enum member still round-trips
        // unchanged.
        public ProjectPropertyType PropertyType
        {
            get { return (ProjectPropertyType)this.m_propertyType; }
            set { this.m_propertyType = (int)value; }
        }

        [Field("Name")]
        public string Name { get; set; }

        [Field("IconIndex")]
        public int IconIndex { get; set; }

        [Field("Complete")]
        public int Complete { get; set; }
    }
}
