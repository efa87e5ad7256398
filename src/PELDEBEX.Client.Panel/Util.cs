/*
 * Invoice helpers for formatting a price in a currency, converting it when a different display
 * currency is given, and fetching an exchange rate from a web service. The rate fetch returns -1
 * instead of throwing, so callers must check for it before using the rate.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;
using PELDEBEX.ServerCluster.Enum;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Module;
using Microsoft.Extensions.Logging;
using System.Reflection;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;
using Invoice = PELDEBEX.ServerCluster.Module.Invoice;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// Shape of the rate service's JSON reply; only ConversionRate is read.
	/// </summary>
	[Serializable]
	[System.Runtime.Serialization.DataContract]
	public class ExchangeRate
	{
		[System.Runtime.Serialization.DataMember]
		public double ConversionRate { get; set; }
	}

	public static class InvoiceUtil
	{
		private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		/// <summary>
		/// Formats with thousands separators and two decimals, prefixed by a currency symbol. Only
		/// a different display currency triggers conversion: a price of 10 at a rate of 1.5 prints
		/// as the display symbol followed by 15.00.
		/// </summary>
		public static string GetCurrencyString(Currency currency, decimal price, Currency displayCurrency = null, decimal exchangeRate = 0m)
		{
			if (currency == null) 
				return price.ToString("#,0.00");
			
			if (displayCurrency == null || currency == displayCurrency)
				return price.ToString(currency.Symbol + "#,0.00");

			// The rate multiplies the price, so it must be given as display units per base unit.
			price *= exchangeRate;
			return price.ToString(displayCurrency.Symbol + "#,0.00");
		}
		
		public static async Task<double> GetExchangeRateAsync(Currency baseCurrency, Currency destCurrency)
		{
			// Throws NullReferenceException if either currency is null, before any request is
			// sent.
			var code = baseCurrency.Code;
			var destCode = destCurrency.Code;

			return await GetExchangeRateAsync(code, destCode);
		}

		private static async Task<double> GetExchangeRateAsync(string baseCur, string destCur)
		{
			try
			{
				var url = $"https://pmed-load-balancer.apps.ocp.mcgill.ca/api/fx/?base={baseCur}&dest={destCur}";
				using (var httpClient = GlobalHttpClientFactory.HttpClientFactory.CreateClient())
				{
					var request = new HttpRequestMessage(HttpMethod.Get, url);
					request.Headers.Add("ApiSecret", "PELDEBEX");
					
					var response = await httpClient.SendAsync(request);
					
					// Check if the request was successful
					if (response.IsSuccessStatusCode)
					{
						// Read the response content
						var jsonResult = await response.Content.ReadAsStringAsync();

						var exchangeRate = JsonUtils.FromJson<ExchangeRate>(jsonResult);
						// A null parse result gives -1, and a non-success status falls through to
						// the same -1 at the end.
						return exchangeRate?.ConversionRate ?? -1;
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions from sending the request or parsing the reply are logged and
				// swallowed, leaving -1 as the result.
				Logger.LogError(ex, "Error getting exchange rate");
			}

			return -1;
		}
	}
}
