using System;

namespace Utilities
{
	/// <summary>
	/// What the activation client sends about this copy and this computer, and what it brings
	/// back: the licence key (Manufacturer), the signed licence record (Hostname) and the
	/// server's last answer (CachedValue).
	/// </summary>
	public sealed class MachineProfile
	{
		public readonly SessionContext Session;
		public readonly string Product;
		public readonly string AppVersion;
		public readonly string ProductVersion;
		public readonly string Owner;
		public readonly long Fingerprint;
		public readonly string OsVersion;
		public readonly string Identifier;
		public string Manufacturer;
		public string Hostname;
		public string CachedValue;

		public MachineProfile(SessionContext session, string product, string appVersion, string productVersion, string licenceKey, string owner, long fingerprint, string osVersion, string signedValue, string identifier)
		{
			this.Session = session;
			this.Product = product;
			this.AppVersion = appVersion;
			this.ProductVersion = productVersion;
			this.Manufacturer = licenceKey;
			this.Owner = owner;
			this.Fingerprint = fingerprint;
			this.OsVersion = osVersion;
			this.Hostname = signedValue;
			this.Identifier = identifier;
		}

		public static long GetSystemUptime()
		{
			return HardwareFingerprint.ComputeFingerprint();
		}

		public static string GetOsVersion()
		{
			return Environment.OSVersion.VersionString;
		}

		public static string BuildIdentifier()
		{
			return Environment.MachineName;
		}
	}
}
