/*
 * Three explicitly numbered choices for how a task template's date is set.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum TaskTemplateDateType
    {
        Immediately = 0,
        DaysAfter = 1,
        SpecificDate = 2
    }
}
