using System;
using System.Security.Cryptography;
using System.Text;

namespace Lanrabex.Licensing
{
	/// <summary>
	/// Makes the product serial a customer quotes when asking for a licence: 20 upper-case hex digits
	/// of a SHA-256 hash of the device id, in groups of five when addDashes is set.
	/// </summary>
	class ProductSerialGenerator
	{
		public string GenerateSerial(string deviceId, bool addDashes)
		{
			byte[] hash;
			using (var sha = SHA256.Create())
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(deviceId ?? string.Empty));
			string digits = BitConverter.ToString(hash, 0, 10).Replace("-", string.Empty);
			if (!addDashes)
				return digits;
			var serial = new StringBuilder();
			for (int i = 0; i < digits.Length; i += 5)
				serial.Append(i == 0 ? string.Empty : "-").Append(digits, i, 5);
			return serial.ToString();
		}
	}
}
