/*
 * Keeps the single invoice company record as XML in the server setting stored under the key
 * Invoice. Get reads and deserializes it, falling back to a blank company when deserialization
 * yields null. SaveOrUpdate serializes the given company and writes it back under the same key, so
 * both methods must agree on that key.
 */
using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceCompanyService : IInvoiceCompanyService
    {
        private readonly IServerSettingDao m_serverSettingDao;

        public InvoiceCompanyService(IServerSettingDao serverSettingDao)
        {
            m_serverSettingDao = serverSettingDao;
        }

        /// <summary>获取发票公司信息</summary>
        /// <returns>InvoiceCompany 对象</returns>
        public InvoiceCompany Get()
        {
            var serverSetting = m_serverSettingDao.Get("Invoice");
            // The null-conditional keeps a missing setting from throwing here; xml is then null.
            var xml = serverSetting?.Value;
            var invoiceCompany = XmlDataClass.FromXml<InvoiceCompany>(xml);
            if (invoiceCompany != null)
            {
                return invoiceCompany;
            }

            // Fallback with every field filled, including a fresh address, so callers get no null
            // members.
            return new InvoiceCompany
            {
                Name = "",
                BusinessNumber = "",
                EmailAddress = "",
                TelNumber = "",
                Website = "",
                LogoId = Guid.Empty,
                Address = new PostAddress()
            };
        }

        /// <summary>保存或更新发票公司信息</summary>
        /// <param name="invoiceCompany">InvoiceCompany 发票公司</param>
        public void SaveOrUpdate(InvoiceCompany invoiceCompany)
        {
            m_serverSettingDao.SaveOrUpdate(new Server.ServerSetting
            {
                Key = "Invoice",
                Value = XmlDataClass.ToXml(invoiceCompany)
            });
        }
    }
}
