using PELDEBEX.ServerCluster.Object;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A static holder shared by the whole process; it only stores whatever lists are assigned and
    /// does no loading itself.
    /// </summary>
    public class ProjectGlobal
    {
        #region Implicit

        static IList<ProjectType> _projectTypes;
        /// <summary>
        /// Gets or sets the project types.
        /// </summary>
        /// <value>The project types.</value>
        public static IList<ProjectType> ProjectTypes
        {
            // The value stays null until a caller assigns a list.
            get { return _projectTypes; }
            set { _projectTypes = value; }
        }
        static IList<PELDEBEX.ServerCluster.Object.MetaType> _projectMetaTypes;
        /// <summary>
        /// Gets or sets the project meta types.
        /// </summary>
        /// <value>The project meta types.</value>
        public static IList<PELDEBEX.ServerCluster.Object.MetaType> ProjectMetaTypes
        {
            // This returns the assigned list itself, so changes made through it are seen by every
            // reader.
            get { return _projectMetaTypes; }
            set { _projectMetaTypes = value; }
        }
        #endregion
    }
}
