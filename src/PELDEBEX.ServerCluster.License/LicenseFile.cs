/*
 * Loads the license XML from a directory and checks its signature against the embedded public key.
 * It then deserializes the file and checks the product name and this machine's activation code,
 * throwing LicenseException at the first failed check. The one-argument overload uses the
 * application base directory, and on any exception it logs and calls
 * ThreadProcess.StopApplication. The item is stored before the product and activation checks, so
 * after a failed check LicenseFileItem still holds the rejected file's data. An expiry date in the
 * past is only logged, not rejected.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.License
{
	public class LicenseFile : ILicenseFile
	{
		private static readonly ILogger Logger;

		private readonly object _syncRoot = new object();

		static LicenseFile()
		{
			Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		}

		public void LoadLicense(string productName)
		{
			try
			{
				string licenseDir = AppDomain.CurrentDomain.BaseDirectory;

				LoadLicense(licenseDir, productName);
			}
			catch (Exception e)
			{
				Logger.LogError(e, PELDEBEXLicenseMessage.UNABLE_LOAD_LICENSE_FILE);

				ThreadProcess.StopApplication();
			}
		}

		public string LicenseFilename => PELDEBEXLicenseMessage.LICENSE_FILE_NAME;

        private LicenseFileItem _licenseFileItem;

		public LicenseFileItem LicenseFileItem
		{
			get { return _licenseFileItem; }
			private set { _licenseFileItem = value; }
		}

		public void LoadLicense(string licenseFileDir, string productName)
		{
			string licenseFile = Path.Combine(licenseFileDir, PELDEBEXLicenseMessage.LICENSE_FILE_NAME);

			var doc = new XmlDocument();
			doc.Load(licenseFile);
			Logger.LogInformation(PELDEBEXLicenseMessage.LOADED_LICENSE_FILE);
				
			// The signature covers the raw InnerXml and is checked before any field is read, so an
			// altered file is never deserialized.
			if(!Verify.VerifySignature(doc.InnerXml, PublicKey.KEY)) 
			{
				throw new LicenseException(PELDEBEXLicenseMessage.SIGNATURE_INVALID);
			}
			
			Logger.LogInformation(PELDEBEXLicenseMessage.VALID_SIGNATURE);

			lock (_syncRoot)
			{
				LicenseFileItem = XmlDataClass.FromXml<LicenseFileItem>(doc.InnerXml);
			}

			if (string.Compare(LicenseFileItem.Product.Name, productName, StringComparison.OrdinalIgnoreCase) != 0)
			{
				throw new LicenseException(PELDEBEXLicenseMessage.INVALID_PRODUCT);
			}

			Logger.LogInformation(PELDEBEXLicenseMessage.VALID_PRODUCT);

			//Validate activation code
			var machineInfo = new MachineInfo();
			var activationCodeCurrent = machineInfo.GetActivationCode();

			// Three codes are tried in turn: current, older, then MAC-address based. Matching any
			// one is enough, and each later code is computed only if the earlier one missed.
			if (LicenseFileItem.ActivationCode != activationCodeCurrent)
			{
				var activationCodeObsoleted = machineInfo.GetActivationCodeOld();

				if (LicenseFileItem.ActivationCode != activationCodeObsoleted)
				{
					var activationCodeMACAddress = machineInfo.GetActivationCodeByMacAddress();

					if (LicenseFileItem.ActivationCode != activationCodeMACAddress)
					{
						Logger.LogDebug("activationCode_CURRENT: {activationCodeCurrent}", activationCodeCurrent);
						Logger.LogDebug("activationCode_OBSOLETED: {activationCodeCurrent}", activationCodeObsoleted);
						Logger.LogDebug("activationCode_MAC_ADDRESS: {activationCode_MACAddress}", activationCodeMACAddress);
						
						throw new LicenseException(PELDEBEXLicenseMessage.ACTIVATED_FOR_OTHER_MACHINE);
					}
				}
			}

			// Compared with today's UTC date, so a license whose expiry date is today is not yet
			// reported as expired.
			if (LicenseFileItem.ExpiryDate < DateTime.UtcNow.Date)
			{
				Logger.LogInformation(PELDEBEXLicenseMessage.EXPIRATED);
			}
		}
	}
}
