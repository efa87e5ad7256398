/*
 * Holds one contact's names, company, position, website, comment and two flags, plus arrays of
 * business cards, email addresses, phone numbers and postal addresses. The constructor and Reset
 * both leave all four arrays empty rather than null, and ToString turns the names and company into
 * a short display label.
 */
using System;
using System.Linq;
using System.Text;

namespace PELDEBEX.ServerCluster.Property {
    [Serializable]
    public class CardDetail {
        public string FirstName;
        public string LastName;
        public string MiddleName;

        public string Company;

        public string Position;
        public string Website;
        public string Comment;

        public Boolean IfSaved;

        public BusinessCardLong[] BusinessCards;

        public EmailAddress[] EmailAddress;
        public PhoneNumber[] PhoneNumbers;
        public PostAddress[] PostAddresses;
        public Boolean IfPhoto;

        /// <summary>
        /// Nulls every string, clears both flags and swaps each array for a fresh empty one, so
        /// code reading the arrays after a reset needs no null checks.
        /// </summary>
        public void Reset() {
            this.FirstName = null;
            this.LastName = null;
            this.MiddleName = null;

            this.Company = null;

            this.Position = null;
            this.Website = null;
            this.Comment = null;

            this.IfSaved = false;
            this.IfPhoto = false;
            EmailAddress = new PELDEBEX.ServerCluster.Property.EmailAddress[0];
            PhoneNumbers = new PELDEBEX.ServerCluster.Property.PhoneNumber[0];
            PostAddresses = new PELDEBEX.ServerCluster.Property.PostAddress[0];
            BusinessCards = new BusinessCardLong[0];

        }

        /// <summary>
        /// IfPhoto overrides every other field. Otherwise first and last name are joined by one
        /// space, and the company follows as "Company: X&gt;", with two spaces and "&lt;" before it
        /// only if a name came first. For example, FirstName "Ann" and Company "Acme" give "Ann
        /// &lt;Company: Acme&gt;".
        /// </summary>
        public override string ToString() {
            if (this.IfPhoto) {
                return "Business Card";
            }
            StringBuilder str = new StringBuilder();
            if (!string.IsNullOrEmpty(this.FirstName)) {
                str.Append(this.FirstName);
            }
            if (!string.IsNullOrEmpty(this.LastName)) {
                if (str.Length != 0) {
                    str.Append(' ');
                }

                str.Append(this.LastName);

            }


            if (!string.IsNullOrEmpty(this.Company)) {
                if (str.Length != 0) {
                    str.Append("  <");
                }

                str.Append("Company: ");
                str.Append(this.Company);
                str.Append(">");
            }
            // With no first name, last name or company set, the label falls back to "Image".
            if (str.Length == 0)
                str.Append("Image");

            return str.ToString();
        }

        public CardDetail() {
            BusinessCards = new BusinessCardLong[0];
            EmailAddress = new PELDEBEX.ServerCluster.Property.EmailAddress[0];
            PhoneNumbers = new PELDEBEX.ServerCluster.Property.PhoneNumber[0];
            PostAddresses = new PELDEBEX.ServerCluster.Property.PostAddress[0];
        }

    }
}
