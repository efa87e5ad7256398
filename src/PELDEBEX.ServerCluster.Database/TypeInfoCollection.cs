/*
 * Loads every assembly in a directory that matches the file masks and registers each type carrying
 * ItemAttribute under its simple type name. GetInfo then looks types up by that name under a
 * reader lock. Each TypeInfo maps member names to their FieldAttribute and records the primary
 * column. Init must run before GetInfo, because it creates both the dictionary and the lock.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace PELDEBEX.ServerCluster.Database
{
	public class TypeInfoCollection
	{
		private static readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

		/// <summary>
		/// Several masks are separated by '|', and each one is passed to Directory.GetFiles on its
		/// own; for example, "*.dll|*.exe" scans two patterns.
		/// </summary>
		public static string ItemDllFileMasks = "*.dll";

		/// <summary>
		/// Keyed by simple type name, so two types with the same name cannot both be added; the
		/// second Add throws, and the catch below logs it.
		/// </summary>
		private static IDictionary<string, TypeInfo> TypeNameInfo;

		private static ReaderWriterLock _rwLock;

		public static void Init(string dllPath)
		{
			TypeNameInfo = new Dictionary<string, TypeInfo>();

			_rwLock = new ReaderWriterLock();

			var masks = ItemDllFileMasks.Split('|');

			foreach (var mask in masks)
			{
				var files = Directory.GetFiles(dllPath, mask);
				foreach (var file in files)
				{
					try
					{
						// Any failure here, including a duplicate name, is logged and skips the
						// rest of that file's types; loading then continues with the next file.
						var assembly = Assembly.LoadFrom(file);
						var types = assembly.GetTypes();
						foreach (var type in types)
						{
							TypeInfo info = new TypeInfo(type);
							if (info.ItemAttribute != null)
							{
								if (!string.IsNullOrEmpty(type.Name))
									TypeNameInfo.Add(type.Name, info);
							}
						}
					}
					catch (Exception ex)
					{
						_logger.LogError(ex, "TypeInfoCollection.Init> Loading item from dll '{File}'", file);
					}
				}
			}
		}

		public static TypeInfo GetInfo(string typeName)
		{
			try
			{
				// Waits up to 60000 ms for the reader lock; a timeout throws, which is logged and
				// rethrown.
				_rwLock.AcquireReaderLock(60000);

				if (string.IsNullOrEmpty(typeName))
					return null;

				TypeInfo item;
				TypeNameInfo.TryGetValue(typeName, out item);

				return item;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "TypeInfoCollection.GetInfo");
				throw;
			}
			finally
			{
				// ensure we release the lock
				if (_rwLock.IsReaderLockHeld)
				{
					// Released only if held, since a failed acquire leaves nothing to release.
					_rwLock.ReleaseReaderLock();
				}
			}
		}
	}

	public class TypeInfo
	{
		private readonly IDictionary<string, FieldAttribute> _fieldInfo;

		private readonly Type _type;
		private readonly ItemAttribute _itemAttribute;
		private readonly FieldAttribute _primaryAttribute;

		public TypeInfo() { }

		/// <summary>
		/// Fields are scanned before properties, and the first attribute recorded for a member name
		/// wins. If several members are marked primary, the last one found is kept.
		/// </summary>
		public TypeInfo(Type type)
		{
			_type = type;

			var attrs = type.GetCustomAttributes(typeof(ItemAttribute), true);
			if (attrs.Length == 0)
				return;

			_itemAttribute = (ItemAttribute)attrs[0];
			_fieldInfo = new Dictionary<string, FieldAttribute>();

			var fields = Helper.GetFields(type);
			foreach (var member in fields)
			{
				var mAttrs = (FieldAttribute[])member.GetCustomAttributes(typeof(FieldAttribute), true);
				if (mAttrs.Length > 0)
				{
					if (!_fieldInfo.ContainsKey(member.Name))
					{
						_fieldInfo.Add(member.Name, mAttrs[0]);
						if (mAttrs[0].IsPrimary)
							_primaryAttribute = mAttrs[0];
					}
				}
			}

			var properties = Helper.GetProperties(type);
			foreach (var member in properties)
			{
				var mAttrs = (FieldAttribute[])member.GetCustomAttributes(typeof(FieldAttribute), true);
				if (mAttrs.Length > 0)
				{
					if (!_fieldInfo.ContainsKey(member.Name))
					{
						_fieldInfo.Add(member.Name, mAttrs[0]);
						if (mAttrs[0].IsPrimary)
							_primaryAttribute = mAttrs[0];
					}
				}
			}
		}

		public Type Type => _type;

		public ItemAttribute ItemAttribute => _itemAttribute;

		public ICollection<string> FieldNames => _fieldInfo.Keys;

		/// <summary>
		/// Returns null for an unknown field name.
		/// </summary>
		public FieldAttribute this[string fieldName]
		{
			get
			{
				FieldAttribute item;
				_fieldInfo.TryGetValue(fieldName, out item);
				return item;
			}
		}

		public FieldAttribute PrimaryAttribute => _primaryAttribute;
	}
}
