/*
 * Applies one data upgrade in three stages that share the same Access: email account folder text
 * is rewritten, telephone numbers are split into area code and number, then two old output
 * directories are cleared. Each Get method reads its whole result set into a list and disposes the
 * reader before returning, so the per-row updates start only after the reader is released.
 * Telephone rows whose number fails ParsePhoneNumber are left untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData91 : IUpdateData
    {
        public void Run(Access access)
        {
            foreach (var obj in GetEmailAccounts(access))
            {
                UpdateEmailAccount(access, obj);
            }

            foreach (var obj in GetTelephones(access))
            {
                string areaCode;
                string number;
                // Example: "+44-1234" strips to "441234", fails the ten-digit test, matches the
                // plus-dash pattern and yields number "44-1234" with a null area.
                var valid = ParsePhoneNumber(obj.Number, out areaCode, out number);
                if (valid)
                {
                    // A non-blank stored area code wins over the parsed one; a plain ten-digit
                    // number parses with a null area, so if the stored area is also blank, null is
                    // written.
                    if (!string.IsNullOrWhiteSpace(obj.Area))
                    {
                        areaCode = obj.Area;
                    }
                    UpdateTelephone(access, obj.Id, areaCode, number);
                }
            }

            //Old folders
            if (Directory.Exists(@"\Extranet.TIS\Pipelines\OutboundData\Employees"))
            {
                // The leading backslash roots the path at the current drive, so the directory
                // checked depends on the process's working drive.
                Disk.DeleteAllFiles(@"\Extranet.TIS\Pipelines\OutboundData\Employees", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\Pipelines\OutboundData\Distributors"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\Pipelines\OutboundData\Distributors", true);
            }
        }

        private void UpdateTelephone(Access access, Guid id, string areaCode, string number)
        {
            var parameters = new Parameters();
            parameters.Add("@AreaCode", areaCode);
            parameters.Add("@Number", number);
            parameters.Add("@Id", id);
            access.Update("UpdateAreaCodeAndNumber91", parameters);
        }

        private void UpdateEmailAccount(Access access, EmailAccountRow obj)
        {
            if (obj.EmailSyncFolders != null)
            {
                // The replace is case-sensitive and matches only the exact text "<folder>"; the
                // row is written back whenever the column is non-null, even if nothing matched.
                obj.EmailSyncFolders = obj.EmailSyncFolders.Replace("<folder>", "<Folder>");
                var parameters = new Parameters();
                parameters.Add("@EmailSyncFolders", obj.EmailSyncFolders);
                parameters.Add("@Id", obj.Id);
                access.Update("UpdateEmailAccountFolders91", parameters);
            }
        }

        private IEnumerable<EmailAccountRow> GetEmailAccounts(Access access)
        {
            IList<EmailAccountRow> rows = new List<EmailAccountRow>();
            access.Query("SelectEmailAccounts91", null, 30);
            using (var data = access.Connection.ADOReader)
            {
                while (data.Read())
                {
                    // Going through ToString accepts a GUID or a text column; a DBNull ID becomes
                    // an empty string, which makes the Guid constructor throw.
                    var id = new Guid(data["ID"].ToString());
                    string folders = data["EmailSyncFolders"] is DBNull ? null : (string)data["EmailSyncFolders"];
                    var row = new EmailAccountRow
                    {
                        Id = id,
                        EmailSyncFolders = folders
                    };
                    rows.Add(row);
                }
            }
            return rows;
        }

        private class EmailAccountRow
        {
            public Guid Id { get; set; }
            public string EmailSyncFolders { get; set; }
        }


        private IEnumerable<TelephoneRow> GetTelephones(Access access)
        {
            IList<TelephoneRow> rows = new List<TelephoneRow>();
            access.Query("SelectTelephones91", null, 30);
            using (var data = access.Connection.ADOReader)
            {
                while (data.Read())
                {
                    var id = new Guid(data["ID"].ToString());
                    // A DBNull Number becomes null, which ParsePhoneNumber rejects, so that row is
                    // skipped in Run.
                    string number = data["Number"] is DBNull ? null : (string)data["Number"];
                    string area = data["AreaCode"] is DBNull ? null : (string)data["AreaCode"];
                    var row = new TelephoneRow()
                    {
                        Id = id,
                        Area = area,
                        Number = number
                    };
                    rows.Add(row);
                }
            }
            return rows;
        }

        private class TelephoneRow
        {
            public Guid Id { get; set; }
            public string Number { get; set; }
            public string Area { get; set; }
        }

        /// <summary>
        /// Returns true only when a number was produced; the area is filled only by the library
        /// fallback and stays null in both regex cases.
        /// </summary>
        internal bool ParsePhoneNumber(string fullNumber, out string area, out string number)
        {
            area = null;
            number = null;

            if (string.IsNullOrWhiteSpace(fullNumber))
            {
                return false;
            }

            var digits = fullNumber.Replace("-", "").Replace("(", "").Replace(")", "").Replace("+", "");
            // Only dashes, parentheses and plus signs are stripped, so spaces still count: "416
            // 555 1234" is 12 characters and is rejected before any pattern is tried.
            if (digits.Length > 10)
            {
                return false;
            }

            string pattern = @"^\d{10}$";

            // The pattern is tested against the original text, not the stripped digits, so
            // "(416)555-1234" misses here and falls through to the library parse.
            if (Regex.Match(fullNumber, pattern).Success)
            {
                number = fullNumber.Replace(")", "");
                return true;
            }

            pattern = @"^\+\d+\-\d+$";
            if (Regex.Match(fullNumber, pattern).Success)
            {
                number = fullNumber.Replace("+", "");
                return true;
            }

            // Fallback for any other input: the second and third items of the parse result become
            // the area and the number.
            var parsed = PhoneNumberUtil.Parse(fullNumber, "CA");
            var ok = parsed.Item2;
            var ng = parsed.Item3;
            area = ok;
            number = ng;
            return !string.IsNullOrWhiteSpace(ok) && !string.IsNullOrWhiteSpace(ng);
        }
    }
}
