using System.Security.Cryptography;
using System.Text;

namespace Common.Helper
{
	public static class Md5Helper
	{

		public static string CreateMD5(string input)
		{
			// Use input string to calculate MD5 hash
			using (MD5 md5 = MD5.Create())
			{
				// ASCII encoding maps non-ASCII characters to '?', so different inputs can give
				// the same hash.
				byte[] inputBytes = Encoding.ASCII.GetBytes(input);
				byte[] hashBytes = md5.ComputeHash(inputBytes);

				// Convert the byte array to hexadecimal string
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < hashBytes.Length; i++)
				{
					// "X2" gives two uppercase hex digits per byte, 32 characters in total.
					sb.Append(hashBytes[i].ToString("X2"));
				}
				return sb.ToString();
			}
		}
	}
}
