/*
 * Holds how each ticket field is labelled and whether the ticket screens show it: FieldConfig
 * carries a label and a visibility flag, written as XML attributes, and TicketFieldsConfig keeps
 * one per ticket field with its default label. The ticket details tab reads these settings to
 * caption each input and to hide inputs whose flag is off.
 */
using System.Xml.Serialization;

namespace PELDEBEX.Client.Config
{
    /// <summary>A field of a record's screens as the user set it up: its label, and whether the screens show it.</summary>
    public class FieldConfig
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create an instance when it reads
        /// the settings.
        /// </summary>
        public FieldConfig() { }

        public FieldConfig(string label) { Label = label; }

        [XmlAttribute]
        public string Label { get; set; }

        /// <summary>
        /// Starts as true, so a field stays shown unless a setting turns it off.
        /// </summary>
        [XmlAttribute]
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// "Status" gives "Status:"; a null Label gives ":".
        /// </summary>
        public string GetLabelText() => Label + ":";

        public override string ToString() => Label;
    }

    public static class ConfigUtils
    {
        public static string GetLabelText(FieldConfig field) => field.GetLabelText();
    }

    /// <summary>The ticket fields' labels and visibility (TicketFieldsConfig.xml in the client's data folder).</summary>
    public class TicketFieldsConfig : ConfigFile<TicketFieldsConfig>
    {
        /// <summary>
        /// Each default label stays in place until another value is set.
        /// </summary>
        public FieldConfig TicketIdField { get; set; } = new FieldConfig("Ticket #");
        public FieldConfig StatusField { get; set; } = new FieldConfig("Status");
        public FieldConfig FirstNameField { get; set; } = new FieldConfig("First Name");
        public FieldConfig LastNameField { get; set; } = new FieldConfig("Last Name");
        public FieldConfig CompanyNameField { get; set; } = new FieldConfig("Company");
        public FieldConfig EmailAddressField { get; set; } = new FieldConfig("Email");
        public FieldConfig PhoneNumberField { get; set; } = new FieldConfig("Phone");
        public FieldConfig CategoryField { get; set; } = new FieldConfig("Category");
        public FieldConfig SubjectField { get; set; } = new FieldConfig("Subject");
        public FieldConfig AssignedToField { get; set; } = new FieldConfig("Assigned To");
        public FieldConfig LinksField { get; set; } = new FieldConfig("Links");
        public FieldConfig RepliesField { get; set; } = new FieldConfig("Replies");
        public FieldConfig MessageField { get; set; } = new FieldConfig("Message");
    }
}
