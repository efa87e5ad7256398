using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Invoice options: whether an estimate is deleted once converted, the tax option, the outside payment site
    /// and which sections a printed invoice shows. New settings show every section, as WaybillSetting does.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceSetting
    {
        [DataMember]
        public bool IsDeleteAfterConvert { get; set; }

        [DataMember]
        public InvoiceTaxOption InvoiceTaxOption { get; set; }

        /// <summary>When set, invoices are made and edited on the payment site (https://{JalneLixPaySubdomain}.jalnelixpay.com).</summary>
        [DataMember]
        public bool UseJalneLixPayInvoice { get; set; }

        [DataMember]
        public string JalneLixPaySubdomain { get; set; }

        [DataMember]
        public InvoiceTemplateSetting InvoiceTemplateSetting { get; set; } = new InvoiceTemplateSetting
        {
            ShowLogo = true,
            ShowPaidLogo = true,
            ShowShippingTo = true,
            ShowComment = true,
            ShowPaymentHistory = true,
            ShowSignature = true,
            QuantityDecimalDigits = 2
        };
    }

    /// <summary>
    /// Reads an invoice or an estimate from JSON: where an InvoiceBase is asked for, its "Type" names the kind
    /// (Invoice, Estimate), which has no setter and so is otherwise lost on the way.
    /// </summary>
    public class InvoiceBaseJsonConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType) => typeof(InvoiceBase).IsAssignableFrom(objectType);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var json = JObject.Load(reader);
            var type = json.GetValue(nameof(InvoiceBase.Type), StringComparison.OrdinalIgnoreCase)?.ToObject<InvoiceType>();
            var invoiceBase = objectType != typeof(InvoiceBase) ? (InvoiceBase)Activator.CreateInstance(objectType)
                : type == InvoiceType.Invoice ? new Invoice()
                : type == InvoiceType.Estimate ? new Estimate()
                : new InvoiceBase();
            serializer.Populate(json.CreateReader(), invoiceBase);
            return invoiceBase;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) => throw new NotSupportedException();
    }
}
