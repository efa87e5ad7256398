/*
 * Bit flags for the rights an operation may require; the Flags attribute lets several rights
 * combine into one value.
 */
using System;

namespace PELDEBEX.ServerCluster.Permission
{
    [Flags]
    public enum AccessRight
    {
        None = 0,
        Create = 1,
        List = 2,
        Read = 4,
        Edit = 8,
        Delete = 16,
        Share = 32,
        Append = 64,
        AppendTo = 128,
        Assign = 256,
        Execute = 512,
        Write = Edit,
        Update = Edit,
        Writable = Edit,
        ReadWrite = Read | Edit,
        CanDelete = Delete,
        /// <summary>
        /// RWXD unites Read, Edit, Create and Delete, so its value is 4 + 8 + 1 + 16 = 29.
        /// </summary>
        RWXD = Read | Edit | Create | Delete,
    }
}
