using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    // The contact, calendar and category header pairs, written after their e-mail sibling: each
    // adds no field to OutlookEntityHeaderPair, whose equality already requires the exact type.

    [DataContract]
    [Serializable]
    [Item("OutlookContactHeaderPair", false, new string[] { })]
    public class OutlookContactHeaderPair : OutlookEntityHeaderPair
    {
    }

    [DataContract]
    [Serializable]
    [Item("OutlookCalendarHeaderPair", false, new string[] { })]
    public class OutlookCalendarHeaderPair : OutlookEntityHeaderPair
    {
    }

    [DataContract]
    [Serializable]
    [Item("OutlookCategoryHeaderPair", false, new string[] { })]
    public class OutlookCategoryHeaderPair : OutlookEntityHeaderPair
    {
    }
}
