/*
 * Rewrites each row's address into a single combined string. Run executes a query, copies every
 * row's id and six nullable address columns into AddressData objects, and closes the reader before
 * any writes begin. It then issues one command per buffered row, passing the joined text from
 * AddressData.ToString and the row's id. Because the whole result set is held in memory first, no
 * command runs while the reader is still open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData72 : IUpdateData
    {
        /// <summary>
        /// Holds one row's address parts; its getters are private, so ToString is the only code
        /// that reads them back.
        /// </summary>
        private class AddressData
        {
            private int _id;
            private string _zip;
            private string _state;
            private string _city;
            private string _address3;
            private string _address2;
            private string _address1;
            /// <summary>
            /// Id has a public getter because Run needs it as a command parameter, unlike the
            /// address parts.
            /// </summary>
            public int Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public string Zip
            {
                private get
                {
                    return _zip;
                }
                set
                {
                    _zip = value;
                }
            }

            public string State
            {
                private get
                {
                    return _state;
                }
                set
                {
                    _state = value;
                }
            }

            public string City
            {
                private get
                {
                    return _city;
                }
                set
                {
                    _city = value;
                }
            }

            public string Address3
            {
                private get
                {
                    return _address3;
                }
                set
                {
                    _address3 = value;
                }
            }

            public string Address2
            {
                private get
                {
                    return _address2;
                }
                set
                {
                    _address2 = value;
                }
            }

            public string Address1
            {
                private get
                {
                    return _address1;
                }
                set
                {
                    _address1 = value;
                }
            }

            /// <summary>
            /// Joins the non-empty parts in the fixed order Address1, Address2, Address3, City,
            /// State, Zip. Null and empty parts are skipped entirely. For example, Address1 "1
            /// Main", Address2 null, City "Town" and the rest empty give "1 Main", the separator,
            /// then "Town".
            /// </summary>
            public override string ToString()
            {
                StringBuilder builder = new StringBuilder();
                if (!(string.IsNullOrEmpty(Address1)))
                {
                    builder.Append(Address1);
                }

                if (!(string.IsNullOrEmpty(Address2)))
                {
                    // The separator is added only when something is already in the builder, so it
                    // never leads the result and never doubles around a skipped part.
                    if ((builder.Length > 0))
                    {
                        builder.Append(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(46798));
                    }

                    builder.Append(Address2);
                }

                if (!(string.IsNullOrEmpty(Address3)))
                {
                    if ((builder.Length > 0))
                    {
                        builder.Append(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(46798));
                    }

                    builder.Append(Address3);
                }

                if (!(string.IsNullOrEmpty(City)))
                {
                    if ((builder.Length > 0))
                    {
                        builder.Append(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(46798));
                    }

                    builder.Append(City);
                }

                if (!(string.IsNullOrEmpty(State)))
                {
                    if ((builder.Length > 0))
                    {
                        builder.Append(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(46798));
                    }

                    builder.Append(State);
                }

                if (!(string.IsNullOrEmpty(Zip)))
                {
                    if ((builder.Length > 0))
                    {
                        builder.Append(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(46798));
                    }

                    builder.Append(Zip);
                }

                // Trim removes only leading and trailing whitespace, and whitespace inside parts
                // stays. When every part is null or empty, the result is an empty string, not
                // null.
                return builder.ToString().Trim();
            }
        }

        public void Run(Database.Access access)
        {
            // The result rows are read through access.Connection.ADOReader below, so that reader
            // must be consumed after this call.
            access.Query(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(130946), default(Parameters), 30);

            // The rows are buffered here so that reading finishes before any command is executed.
            IList<AddressData> lstData = new List<AddressData>();

            using (IDataReader config = access.Connection.ADOReader)
            {
                while (config.Read())
                {
                    // Each address column becomes null when it holds DBNull. Id is cast straight
                    // to int with no such check, so that column must hold a non-null integer.
                    lstData.Add(new UpdateData72.AddressData
                    {
                        Id = (int)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131160)],
                        Address1 = config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131194)] == DBNull.Value ? null : (string)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131194)],
                        Address2 = config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131222)] == DBNull.Value ? null : (string)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131222)],
                        Address3 = config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131242)] == DBNull.Value ? null : (string)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131242)],
                        City = config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131258)] == DBNull.Value ? null : (string)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131258)],
                        State = config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131282)] == DBNull.Value ? null : (string)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131282)],
                        Zip = config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131310)] == DBNull.Value ? null : (string)config[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131310)]
                    });
                }

            }

            // The commands run one at a time, one per buffered row, in read order, with a fresh
            // Parameters set each time.
            foreach (AddressData data in lstData)
            {
                Parameters param = new Parameters();
                // The combined address goes in first and the id second, matching the two
                // parameters the command expects.
                param.Add(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131332), data.ToString());
                param.Add(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13044), data.Id);
                access.ExecuteCommand(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(131360), param, 30);
            }
        }
    }
}
