using MailBee.BounceMail;
using PELDEBEX.Utils.Mail.Interface.Message;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// Delivery status info parsed from bounce/DSN messages. Wrapper around MailBee.BounceMail.Result object,
    /// plus additional app-specific properties and methods for convenience.
    /// </summary>
    public class DeliveryStatus : IDeliveryStatus
    {
        /// <summary>
        /// May be null. Every member returns false or null in that case.
        /// </summary>
        private readonly Result bounceResult;

        public DeliveryStatus(Result result)
        {
            bounceResult = result;
        }

        public bool IsDelivered
        {
            get
            {
                // A missing or empty recipient list counts as not delivered.
                if (bounceResult?.Recipients == null || bounceResult.Recipients?.Count == 0)
                {
                    return false;
                }

                foreach (RecipientStatus recipientStatus in bounceResult.Recipients)
                {
                    // One successful recipient is enough to return true, so a message that bounced
                    // for some recipients but reached one still counts as delivered.
                    if (recipientStatus.Detailed == DetailedType.True_DeliveryOK && recipientStatus.Common == CommonType.Success)
                    {
                        // there is more than one recipient (e.g. TO, CC, BCC)
                        // if there is not an error it means it has been delivered successfully...
                        return true;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// Uses the Message-ID of the attached original message when present. Otherwise it uses the
        /// DSN original envelope ID, which is whatever the sender supplied as ENVID. Null when
        /// neither exists.
        /// </summary>
        public string OriginalMessageId
        {
            get
            {
                if (bounceResult == null)
                {
                    return null;
                }

                if (bounceResult.OriginalMessage != null)
                {
                    return bounceResult.OriginalMessage.MessageID;
                }

                return bounceResult.DsnStructure?.OriginalEnvelopeID;

            }
        }
    }
}
