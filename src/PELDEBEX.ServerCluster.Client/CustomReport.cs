/*
 * Holds a tabular report as column descriptions (a name and a CLR type) plus rows, each row a
 * dictionary keyed by string; both collections start empty.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Client
{
	[Serializable]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
	public class CustomReport
	{
		[Serializable]
		public class ColumnMeta
		{
			public string ColumnName { get; set; }

			public Type ColumnType { get; set; }
		}

		public IList<ColumnMeta> ColumnMetas { get; set; }

		public IList<IDictionary<string,object>> Rows { get; set; }

		public CustomReport()
		{
			ColumnMetas=new List<ColumnMeta>();
			Rows = new List<IDictionary<string,object>>();
		}
	}
}
