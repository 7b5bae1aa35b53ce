/*
 * Reads length-prefixed UTF-16 strings from a byte table embedded as a manifest resource. The
 * static constructor loads that table once through PayloadReader.
 */
using System.Reflection;
using System.IO;
using System.Text;
namespace App.CardInput
{
	internal class ResourceStringTable
	{
		internal static readonly byte[] encodedData;
		static ResourceStringTable()
		{
			if (ResourceStringTable.encodedData == null)
			{
				System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				// The resource name is the assembly name written twice in a row.
				System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + assembly.GetName().Name);
				ResourceStringTable.encodedData = PayloadReader.ReadPayload(stream);
			}
		}
		internal static string ReadPackedString(int offset)
		{
			int length = 0;
			// The top bits set the prefix width. A clear top bit means a 1-byte length, bits 10
			// mean 2 bytes holding 14 bits, and bits 11 mean 4 bytes holding 30 bits. For example,
			// 0x81 0x02 gives (1 << 8) | 2 = 258.
			if ((ResourceStringTable.encodedData[offset] & 128) == 0)
			{
				length = ResourceStringTable.encodedData[offset];
				offset++;
			}
			else
			{
				if ((ResourceStringTable.encodedData[offset] & 64) == 0)
				{
					length = (ResourceStringTable.encodedData[offset] & 127) << 8;
					length |= ResourceStringTable.encodedData[offset + 1];
					offset += 2;
				}
				else
				{
					length = (ResourceStringTable.encodedData[offset] & 63) << 24;
					length |= ResourceStringTable.encodedData[offset + 1] << 16;
					length |= ResourceStringTable.encodedData[offset + 2] << 8;
					length |= ResourceStringTable.encodedData[offset + 3];
					offset += 4;
				}
			}
			if (length < 1)
			{
				return string.Empty;
			}
			// The length counts bytes, not chars, so 258 bytes decode to 129 UTF-16 characters.
			// Interning lets repeated reads share one instance.
			string text = Encoding.Unicode.GetString(ResourceStringTable.encodedData, offset, length);
			return string.Intern(text);
		}
	}
}
