/*
 * Exposes the waybill preview's HTML templates as internal string properties, each looked up
 * afresh on every read. Every getter passes its own property name, through nameof, as the resource
 * key, and uses Properties.Resources.Culture, which when null means the current UI culture.
 * Renaming a property therefore changes the key it asks for; a key with no matching resource makes
 * GetString return null.
 */
namespace PELDEBEX.Client.Panel
{
    // The waybill preview's HTML templates: Properties/Resources.resx beside this file, read through the generated
    // PELDEBEX.Client.Panel.Properties.Resources (Resources.Designer.cs); the preview reads them as Resources.Template…, which in its
    // namespace is this class.
    public static partial class Resources
    {
        internal static string Template => Properties.Resources.ResourceManager.GetString(nameof(Template), Properties.Resources.Culture);
        internal static string TemplatePickupAt => Properties.Resources.ResourceManager.GetString(nameof(TemplatePickupAt), Properties.Resources.Culture);
        internal static string TemplateDeliverTo => Properties.Resources.ResourceManager.GetString(nameof(TemplateDeliverTo), Properties.Resources.Culture);
        internal static string TemplateThirdParty => Properties.Resources.ResourceManager.GetString(nameof(TemplateThirdParty), Properties.Resources.Culture);
        internal static string TemplateParcelDetails => Properties.Resources.ResourceManager.GetString(nameof(TemplateParcelDetails), Properties.Resources.Culture);
        internal static string TemplateSpecialInstructions => Properties.Resources.ResourceManager.GetString(nameof(TemplateSpecialInstructions), Properties.Resources.Culture);
        internal static string TemplateWaybillNumber => Properties.Resources.ResourceManager.GetString(nameof(TemplateWaybillNumber), Properties.Resources.Culture);
        internal static string TemplateWaybillSummary => Properties.Resources.ResourceManager.GetString(nameof(TemplateWaybillSummary), Properties.Resources.Culture);
        internal static string TemplateTracking => Properties.Resources.ResourceManager.GetString(nameof(TemplateTracking), Properties.Resources.Culture);
        /// <summary>
        /// TemplateTracking2 is its own resource key, looked up separately and not built from
        /// TemplateTracking.
        /// </summary>
        internal static string TemplateTracking2 => Properties.Resources.ResourceManager.GetString(nameof(TemplateTracking2), Properties.Resources.Culture);
        internal static string TemplateTrackingHistory => Properties.Resources.ResourceManager.GetString(nameof(TemplateTrackingHistory), Properties.Resources.Culture);
    }
}
