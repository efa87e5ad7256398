namespace PELDEBEX.ServerCluster.Database
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// The parameters.
    /// </summary>
    public class Parameters
    {
        /// <summary>
        /// Order matters: index lookups and batching by Total both depend on the order of
        /// insertion.
        /// </summary>
        private readonly List<ParameterItem> parameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="Parameters"/> class.
        /// </summary>
        public Parameters()
        {
            this.parameters = new List<ParameterItem>();
        }

        /// <summary>
        /// Gets the total.
        /// </summary>
        public int Total => this.parameters.Count;

        /// <summary>
        /// Add the parameter
        /// </summary>
        /// <param name="paramName">
        /// The parameter name
        /// </param>
        /// <param name="paramValue">
        /// The parameter value
        /// </param>
        /// <param name="sqlDbType">
        /// The parameter sql type
        /// </param>
        public void Add(string paramName, object paramValue, SqlDbType? sqlDbType = null)
        {
            // Duplicate names are not checked; each call adds one more entry and one more counted
            // parameter.
            this.parameters.Add(new ParameterItem(paramName, paramValue, sqlDbType));
        }

        /// <summary>
        /// Clear the current buffer.
        /// </summary>
        public void Clear()
        {
            this.parameters.Clear();
        }

        /// <summary>
        /// Get the param Type in the buffer
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// Return the type
        /// </returns>
        public SqlDbType? GetParamType(int index)
        {
            // An index out of range returns null rather than throwing, the same as in the name and
            // value getters.
            if (index >= 0 && index < this.parameters.Count)
            {
                return this.parameters[index].SqlDbType;
            }

            return null;
        }

        /// <summary>
        /// Get the parameter name in case of index valid.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// Return the name.
        /// </returns>
        public string GetParamName(int index)
        {
            if (index >= 0 && index < this.parameters.Count)
            {
                return this.parameters[index].ParamName;
            }

            return null;
        }

        /// <summary>
        /// Get the parameter value in case of index valid.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// Return the value.
        /// </returns>
        public object GetParamValue(int index)
        {
            if (index >= 0 && index < this.parameters.Count)
            {
                return this.parameters[index].ParamValue;
            }

            return null;
        }

        /// <summary>
        /// Clone the parameters.
        /// </summary>
        /// <returns>
        /// Return the <see cref="Parameters"/>
        /// </returns>
        public Parameters Clone()
        {
            // Only the list is copied; items are shared, which holds because ParameterItem is
            // read-only after construction.
            Parameters result = new Parameters();
            result.parameters.AddRange(this.parameters);
            return result;
        }

        /// <summary>
        /// The object contained the parameter
        /// </summary>
        private class ParameterItem
        {
            /// <summary>
            /// The parameter sql type.
            /// </summary>
            private readonly SqlDbType? sqlDbType;

            /// <summary>
            /// The parameter name.
            /// </summary>
            private readonly string paramName;

            /// <summary>
            /// The parameter value.
            /// </summary>
            private readonly object paramValue;

            /// <summary>
            /// Initializes a new instance of the <see cref="ParameterItem"/> class.
            /// </summary>
            /// <param name="inName">
            /// The in param name.
            /// </param>
            /// <param name="inValue">
            /// The param value.
            /// </param>
            /// <param name="inputType">
            /// The <see cref="SqlDbType"/>.
            /// </param>
            public ParameterItem(string inName, object inValue, SqlDbType? inputType = null)
            {
                this.sqlDbType = inputType;
                this.paramName = inName;
                this.paramValue = inValue;
            }

            /// <summary>
            /// Gets parameter type
            /// </summary>
            public SqlDbType? SqlDbType => this.sqlDbType;

            /// <summary>
            /// Gets the parameter name
            /// </summary>
            public string ParamName => this.paramName;

            /// <summary>
            /// Gets the parameter value
            /// </summary>
            public object ParamValue => this.paramValue;
        }
    }
}
