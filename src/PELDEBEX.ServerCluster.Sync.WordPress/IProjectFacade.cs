namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;

    /// <summary>
    ///     Represents a project facade.
    /// </summary>
    public interface IProjectFacade
    {
        /// <summary>
        ///     Gets the project identifier by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The <see cref="Guid"/>.</returns>
        Guid GetProjectIdByName(string name);
    }
}
