namespace PELDEBEX.Client.Panel.Properties
{
    // The waybill preview's HTML templates (Properties/Resources.resx beside this file).
    internal partial class Resources
    {
        internal static string Template => ResourceManager.GetString(nameof(Template), Culture);
        internal static string TemplatePickupAt => ResourceManager.GetString(nameof(TemplatePickupAt), Culture);
        internal static string TemplateDeliverTo => ResourceManager.GetString(nameof(TemplateDeliverTo), Culture);
        internal static string TemplateThirdParty => ResourceManager.GetString(nameof(TemplateThirdParty), Culture);
        internal static string TemplateParcelDetails => ResourceManager.GetString(nameof(TemplateParcelDetails), Culture);
        internal static string TemplateSpecialInstructions => ResourceManager.GetString(nameof(TemplateSpecialInstructions), Culture);
        internal static string TemplateWaybillNumber => ResourceManager.GetString(nameof(TemplateWaybillNumber), Culture);
        internal static string TemplateWaybillSummary => ResourceManager.GetString(nameof(TemplateWaybillSummary), Culture);
        internal static string TemplateTracking => ResourceManager.GetString(nameof(TemplateTracking), Culture);
        internal static string TemplateTracking2 => ResourceManager.GetString(nameof(TemplateTracking2), Culture);
        internal static string TemplateTrackingHistory => ResourceManager.GetString(nameof(TemplateTrackingHistory), Culture);
    }
}
