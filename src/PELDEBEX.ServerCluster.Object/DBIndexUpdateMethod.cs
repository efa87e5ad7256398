/*
 * Index update modes numbered Add = 0 through IngoreTrigger = 12; inserting a member shifts every
 * later number.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum DBIndexUpdateMethod
{
    Add,
    Delete,
    Update,
    Ready,
    Default,
    Immediate,
    Background,
    New,
    Insert,
    KeepModifiedDate,
    UpdateByCSharp,
    DeleteByCSharp,
    IngoreTrigger
}
