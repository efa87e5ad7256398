namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The invoice previewer's HTML templates, which no file of the first commit holds, in their plainest working
    /// form: each place that the previewer fills is marked with what the previewer replaces there, the literal
    /// "$(…)" names and, where the previewer names a place through its hidden-string table, that table's stand-in
    /// name (GdhavA32Dt(n), Invoice.cs). The paid stamp is a blank placeholder image.
    /// </summary>
    public static partial class Resources
    {
        private static string Place(int index) => qdS8QKaABWWr9qFf17.GUYhe3iZ8LDmngLvQ7.GdhavA32Dt(index);

        /// <summary>The invoice page; the waybill preview (CtrlWaybillPreview), built in the same assembly, holds the name Template.</summary>
        public static string InvoiceTemplate =>
            "<html><body>" + Place(13248) + Place(13312) + Place(13808) + Place(13896) + Place(14852) + Place(14260) + Place(14454)
            + Place(14904) + Place(14956) + Place(15722) + Place(15916) + "<p>" + Place(15974) + "</p></body></html>";

        public static string TemplateLogo => "<img src=\"" + Place(13214) + "\" />";
        public static string TemplatePaidLogo => "<img src=\"" + Place(13284) + "\" />";
        public static string TemplateOneLine => "<div>$(OneLine)</div>";
        public static string TemplateOneLineWithLabel => "<div>$(OneLineWithLabel) $(OneLine)</div>";
        public static string TemplateCompanyInfo => "<h2>$(CompanyTitle)</h2>$(CompanySt1)$(CompanySt2)$(CompanyBusNo)$(CompanyTel)$(CompanyEmail)";
        public static string TemplateTitle => "<h1>" + Place(13860) + "</h1>";

        public static string TemplateInvoiceTo =>
            "<h3>" + Place(13948) + "</h3><div>" + Place(14092) + "</div><div>" + Place(14126) + "</div><div>" + Place(14162) + "</div><div>" + Place(14216) + "</div>";

        public static string TemplateShippingTo =>
            "<h3>" + Place(14306) + "</h3><div>" + Place(14092) + "</div><div>" + Place(14126) + "</div><div>" + Place(14162) + "</div><div>" + Place(14216) + "</div>";

        public static string TemplateInvoiceMeta =>
            "<table><tr><td>" + Place(14510) + "</td><td>" + Place(14702) + "</td></tr><tr><td>" + Place(14548) + "</td><td>" + Place(14740)
            + "</td></tr><tr><td>" + Place(14582) + "</td><td>" + Place(14774) + "</td></tr><tr><td>" + Place(14624) + "</td><td>" + Place(14816) + "</td></tr></table>";

        public static string TemplateProductInfo =>
            "<table><tr><th>" + Place(15192) + "</th><th>" + Place(15220) + "</th><th>" + Place(15262) + "</th><th>" + Place(15302) + "</th><th>" + Place(15328)
            + "</th></tr>" + Place(15358) + "</table>";

        public static string TemplateInvoiceProduct1 =>
            "<tr><td>" + Place(15014) + "</td><td>" + Place(15042) + "</td><td>" + Place(15084) + "</td><td>" + Place(15124) + "</td><td>" + Place(15162) + "</td></tr>";

        public static string TemplateInvoiceProduct2 => TemplateInvoiceProduct1;

        public static string TemplateProductSummary =>
            "<table><tr><td>" + Place(15552) + "</td></tr>" + Place(15572) + "<tr><td>" + Place(15598) + "</td></tr>" + Place(15626) + "<tr><td>" + Place(15642) + " " + Place(15662) + "</td></tr></table>";

        public static string TemplateComment => "<p>" + Place(15698) + "</p>";
        public static string TemplatePaymentHistory => "<table>" + Place(15874) + "</table>";

        public static string TemplateInvoicePayment =>
            "<tr><td>" + Place(15764) + "</td><td>" + Place(15782) + "</td><td>" + Place(15804) + "</td><td>" + Place(15842) + "</td></tr>";

        public static string TemplateInvoicePayment2 => TemplateInvoicePayment;

        public static System.Drawing.Bitmap Paid => new System.Drawing.Bitmap(64, 32);
    }
}
