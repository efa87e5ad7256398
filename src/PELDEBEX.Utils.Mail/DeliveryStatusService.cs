/*
 * Gets delivery status information for a received mail message by passing it to MailBee's bounce
 * parser and wrapping any result in DeliveryStatus.
 */
using MailBee;
using MailBee.BounceMail;
using MailBee.Mime;
using PELDEBEX.Utils.Mail.Interface.Message;
using PELDEBEX.Utils.Mail.Properties;

namespace PELDEBEX.Utils.Mail
{
    /// <inheritdoc />
    public class DeliveryStatusService : IDeliveryStatusService
    {
        private readonly DeliveryStatusParser deliveryStatusParser;

        // ReSharper disable once UnusedMember.Global
        public DeliveryStatusService()
        {
            // The parser is built once per service instance from the bounce database resource and
            // reused for every message.
            deliveryStatusParser = new DeliveryStatusParser(Resources.BounceDatabase);
        }

        #region IDeliveryStatusService implementation

        /// <inheritdoc />
        public IDeliveryStatus GetDeliveryStatus(IMailMessage mailMessage)
        {
            // Only this library's MailMessage that carries a MailBee message can be parsed;
            // anything else yields null.
            if (mailMessage is not MailMessage xmlMessage || xmlMessage.MailBeeMessage == null)
            {
                return null;
            }

            var result = deliveryStatusParser.Process(xmlMessage.MailBeeMessage);
            // A null parse result is passed on as null rather than as an empty status.
            if (result == null)
            {
                return null;
            }

            return new DeliveryStatus(result);
        }
        #endregion
    }
}
