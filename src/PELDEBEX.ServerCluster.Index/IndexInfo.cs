using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Index;

namespace PELDEBEX.ServerCluster.Index
{
	public class IndexInfo
	{
		#region IndexInfo 构造函数

		/// <summary>
		/// 创建一个索引信息对象
		/// </summary>
		public IndexInfo()
		{
			this.fields = new List<IndexField>();
		}

		#endregion

		#region IndexInfo 属性访问
		/// <summary>
		/// 获取索引的字段列表
		/// </summary>
		public IList<IndexField> Fields
		{
			get
			{
				return this.fields;
			}
		}

		/// <summary>
		/// The first id field wins, so any later duplicates are ignored.
		/// </summary>
		public Guid Id
		{
			get
			{
				// This is a linear scan on every read, so the cost grows with the field count.
				foreach (IndexField @field in this.Fields)
				{
					if (PELDEBEX.Utils.Common.StringUtils.EqualsInvariant(@field.IndexFieldInfo.FieldName, Search.FieldNames.IndexFields.Id))
					{
						// Unboxing throws if the value is null or not a Guid.
						return (Guid)@field.Value;
					}
				}

				// An empty list, or one without the id field, always ends here.
				throw new ApplicationException("can not get _Id field");
			}
		}
		#endregion

		#region IndexInfo 私有属性
		private readonly IList<IndexField> fields;
		#endregion
	}
}
