/*
 * Carries the settings used to describe an issued token: issuer, subject, audience and a lifetime
 * that defaults to 60 minutes. The time values are not stored but read from the clock on every
 * access, so two reads can give different results.
 */
using System;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi
{
    public class IssuerOptions
    {
        private string issuer;

        public string Issuer
        {
            get
            {
                return issuer;
            }
            set
            {
                issuer = value;
            }
        }

        private string subject;

        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
            }
        }

        private string audience;

        public string Audience
        {
            get
            {
                return audience;
            }
            set
            {
                audience = value;
            }
        }

        /// <summary>
        /// NotBefore reads UTC time, while IssueAt reads local time.
        /// </summary>
        public DateTime NotBefore => DateTime.UtcNow;

        public DateTime IssueAt => DateTime.Now;

        private TimeSpan validFor;

        public TimeSpan ValidFor
        {
            get
            {
                return validFor;
            }
            set
            {
                validFor = value;
            }
        }

        /// <summary>
        /// Computed from a fresh IssueAt on every read: with the default lifetime, a read at 10:00
        /// local time gives 11:00 local time.
        /// </summary>
        public DateTime Expiration => IssueAt.Add(ValidFor);

        /// <summary>
        /// Each call of the returned delegate yields a new GUID string wrapped in an already
        /// completed task.
        /// </summary>
        public Func<Task<string>> JtiGenerator => () => Task.FromResult(Guid.NewGuid().ToString());

        public IssuerOptions()
        {
            ValidFor = TimeSpan.FromMinutes(60);
        }
    }
}
