/*
 * Turns a stored payload into plain bytes by reading one flag byte: bit 0 means the remaining
 * bytes are DES-encrypted, bit 1 means they are deflate-compressed. Decryption runs first, so with
 * both bits set the inflater reads decrypted bytes. With neither bit set, the bytes after the flag
 * come back unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Linq;

namespace App.CardInput
{
    class PayloadReader
    {
        internal static byte[] ReadPayload(Stream source)
        {
            byte flags = (byte)source.ReadByte();
            // The size assumes a stream that reports Length and starts at position 0, with the
            // flag byte already consumed.
            byte[] data = new byte[source.Length - 1];
            source.Read(data, 0, data.Length);
            if ((flags & 1) == 1)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                // Encrypted layout: bytes 0–7 are the IV, bytes 8–15 the key, and the ciphertext
                // starts at offset 16.
                Buffer.BlockCopy(data, 0, iv, 0, 8);
            	des.IV = iv;
                byte[] key = new byte[8];
                Buffer.BlockCopy(data, 8, key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte keyByte in key)
                {
                    if (keyByte != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }
                // An all-zero key is replaced by the executing assembly's public key token.
                if (keyIsEmpty)
                    key = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                des.Key = key;
                data = des.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16);
            }
            if ((flags & 2) > 0)
            {
            	try
            	{
                    MemoryStream compressed = new MemoryStream(data);
                    DeflateStream inflater = new DeflateStream(compressed, CompressionMode.Decompress);
                    MemoryStream output = new MemoryStream((int)compressed.Length * 2);
                    int bufferSize = 1000;
                    byte[] buffer = new byte[bufferSize];
                    int count;
                    do
                    {
                        count = inflater.Read(buffer, 0, bufferSize);
                        if (count > 0)
                            output.Write(buffer, 0, count);
                    }
                    while (count >= bufferSize);
                    data = output.ToArray();
            	}
            	catch (Exception){}
            }
            return data;
        }
    }
}
