/*
 * Pairs an index field's description with the value to index for it, and describes each field by
 * its name, index type, field type and whether its value is stored. Both classes keep their data
 * in readonly fields that only the constructors set, so neither object changes after creation.
 * Callers build an IndexFieldInfo first and then wrap it with a value in an IndexField.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Index;

namespace PELDEBEX.ServerCluster.Index
{
	/// <summary>
	/// 表示创建索引的时候使用的一个字段
	/// </summary>
	[Serializable]
	[DataContract]
	public partial class IndexField
	{
		#region IndexField 构造函数

		/// <summary>
		/// 使用指定索引字段信息和索引值创建索引字段对象
		/// </summary>
		/// <param name="indexFieldInfo">索引字段信息</param>
		/// <param name="value">索引值</param>
		public IndexField(IndexFieldInfo indexFieldInfo, object value)
		{
			// Neither argument is checked, so null is stored as given. IndexInfo.Id unboxes Value
			// with a Guid cast when the field name matches the id field name, so that field's
			// value must be a boxed Guid.
			this.indexFieldInfo = indexFieldInfo;
			this.value = value;
		}

		#endregion

		#region IndexField 属性访问

		/// <summary>
		/// 获取索引字段信息
		/// </summary>
		public IndexFieldInfo IndexFieldInfo
		{
			get
			{
				return this.indexFieldInfo;
			}
		}

		/// <summary>
		/// 获取索引字段值
		/// </summary>
		public object Value
		{
			get
			{
				return this.value;
			}
		}

		#endregion

		#region IndexField 字段
		/// <summary>
		/// The value is held as object, so value types such as Guid are boxed here and must be cast
		/// back by readers.
		/// </summary>
		private readonly IndexFieldInfo indexFieldInfo;
		private readonly object value;
		#endregion
	}

	/// <summary>
	/// 描述一个索引字段的信息
	/// </summary>
	[Serializable]
	[DataContract]
	public class IndexFieldInfo
	{
		#region IndexFieldInfo 构造函数

		/// <summary>
		/// 使用指定名字、类型和存储创建索引字段信息
		/// </summary>
		/// <param name="fieldName">字段名称</param>
		/// <param name="indexType">该索引字段的类型</param>
		/// <param name="fieldType">索引的域类型</param>
		/// <param name="store">该字段是否存贮索引值信息</param>
		public IndexFieldInfo(String fieldName, IndexType indexType, IndexFieldType fieldType, Boolean store = true)
		{
			// When the caller omits store, it defaults to true, so the field stores its value
			// unless told otherwise.
			this.fieldName = fieldName;
			this.indexType = indexType;
			this.store = store;
			this.fieldType = fieldType;
		}

		#endregion

		#region IndexFieldInfo 属性访问
		/// <summary>
		/// 获取该字段名称
		/// </summary>
		[DataMember]
		public String FieldName
		{
			get
			{
				return this.fieldName;
			}
		}

		/// <summary>
		/// 获取该索引字段类型
		/// </summary>
		[DataMember]
		public IndexType IndexType
		{
			get
			{
				return this.indexType;
			}
		}

		/// <summary>
		/// 获取该域是否存贮索引值
		/// </summary>
		[DataMember]
		public Boolean Store
		{
			get
			{
				return this.store;
			}
		}

		/// <summary>
		/// 获取该域类型
		/// </summary>
		[DataMember]
		public IndexFieldType FieldType
		{
			get
			{
				return this.fieldType;
			}
		}
		#endregion

		#region IndexFieldInfo 字段
		/// <summary>
		/// All four settings are fixed at construction, and no member changes them afterwards.
		/// </summary>
		private readonly String fieldName;
		private readonly IndexType indexType;
		private readonly Boolean store;
		private readonly IndexFieldType fieldType;
		#endregion
	}
}
