/*
 * Helpers that turn a search string into keywords and read typed values out of filter lists.
 * TryGetValue picks the first filter whose property matches, and GetValue converts that filter's
 * string value. Conversion failures are logged and yield default or null rather than propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
	public static class ObjectInterfaceUtils
	{
		private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		public static IList<string> GetKeywords(string keywords)
		{
			// Splits on spaces only and drops empty pieces, so "  a  b " gives "a" and "b". Null
			// or empty input gives an empty list, never null.
			return string.IsNullOrEmpty(keywords) ? new List<string>() : keywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim()).ToList();
		}

		public static T GetValue<T>(this IList<Filter> filters, string propertyName)
		{
			TryGetValue<T>(filters, propertyName, out var value);
			return value;
		}

		public static bool TryGetValue<T>(this IList<Filter> filters, string propertyName, out T value)
		{
			value = default(T);
			if (filters != null)
			{
				foreach (var e in filters)
				{
					// Only the first matching filter counts, and later filters for the same
					// property are ignored.
					if (e.Property.EqualsInvariant(propertyName))
					{
						value = e.GetValue<T>();
						return true;
					}
				}
			}
			return false;
		}

		public static T GetValue<T>(this Filter filter)
		{
			var value = default(T);

			try
			{
				// Value is a string, so the final cast branch runs only when T is string. A Guid
				// target is parsed directly, and any other T goes through its TypeDescriptor
				// converter, e.g. "42" becomes the int 42.
				if (string.IsNullOrWhiteSpace(filter.Value))
					value = default(T);
				else if (typeof (T) == typeof (Guid))
					value = (T)(object)new Guid(filter.Value);
				else if(typeof(T) != filter.Value.GetType())
					value = (T)TypeDescriptor.GetConverter(typeof (T)).ConvertFrom(filter.Value);
				else
					value = (T)(object)filter.Value;

			}
			catch (Exception ex)
			{
				s_logger.LogError(ex, "get filter value");
			}

			return value;
		}

		/// <summary>
		/// Unlike GetValue&lt;T&gt;, a blank value is not special-cased but handed to the
		/// converter. Any failure is logged and null is returned.
		/// </summary>
		public static object GetValue(this Filter filter, Type propertyType)
		{
			try
			{
				return TypeDescriptor.GetConverter(propertyType).ConvertFrom(filter.Value);
			}
			catch (Exception ex)
			{
				s_logger.LogError(ex, "get filter value");
			}

			return null;
		}
	}
}
