// Stand-in for ADODB (Microsoft ActiveX Data Objects): a forward-only, read-only recordset over rows
// held in memory. Only the members that the project calls: EOF, MoveNext, Close, Fields[name].Value.
using System;
using System.Collections.Generic;

namespace ADODB
{
    /// <summary>A read-only recordset; rows are name/value maps, a missing value reads as DBNull.</summary>
    public class Recordset
    {
        private readonly IList<IDictionary<string, object>> _rows;
        private int _position;

        public Recordset(IList<IDictionary<string, object>> rows)
        {
            _rows = rows;
        }

        public bool EOF => _rows == null || _position >= _rows.Count;

        public Fields Fields => new Fields(EOF ? null : _rows[_position]);

        /// <summary>Moves to the next row; false once past the last one.</summary>
        public bool MoveNext()
        {
            if (EOF)
            {
                throw new InvalidOperationException("Either BOF or EOF is True.");
            }
            _position++;
            return !EOF;
        }

        public void Close()
        {
            _position = int.MaxValue;
        }
    }

    /// <summary>The recordset as the interop's underscore interface names it.</summary>
    public class _Recordset : Recordset
    {
        public _Recordset(IList<IDictionary<string, object>> rows) : base(rows)
        {
        }
    }

    public class Fields
    {
        private readonly IDictionary<string, object> _row;

        public Fields(IDictionary<string, object> row)
        {
            _row = row;
        }

        public Field this[string name]
        {
            get
            {
                if (_row == null)
                {
                    throw new InvalidOperationException("Either BOF or EOF is True.");
                }
                return new Field(name, _row.TryGetValue(name, out var value) && value != null ? value : DBNull.Value);
            }
        }
    }

    public class Field
    {
        public Field(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
