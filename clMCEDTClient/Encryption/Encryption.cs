/*
 * Decrypts a buffer whose first cipher block holds the IV, using CBC with ISO 10126 padding, and
 * separately reads a 16-byte IV from a buffer's start.
 */
using System;
using System.Security.Cryptography;

namespace clMCEDTClient.Encryption
{
    internal class Encryption
    {
        public static byte[] ExtractIVAndDecrypt(SymmetricAlgorithm algorithm, byte[] cypherText, int offset, int count)
        {
            if (cypherText == null)
            {
                throw new Exception("Missing encrypted data");
            }

            if ((count < 0) || (count > cypherText.Length))
            {
                throw new Exception("Missing or mismatched buffer lengths.");
            }

            // With a 128-bit block, size is 16: for offset 0 and count 48, bytes 0 to 15 become
            // the IV and bytes 16 to 47 are decrypted.
            int size = algorithm.BlockSize / 8;
            byte[] initVec = new byte[size];
            Buffer.BlockCopy(cypherText, offset, initVec, 0, initVec.Length);
            // Mode and padding are set on the caller's algorithm object and stay set afterwards;
            // its Key must already be set before this call.
            algorithm.Padding = PaddingMode.ISO10126;
            algorithm.Mode = CipherMode.CBC;

            ICryptoTransform decryptor = algorithm.CreateDecryptor(algorithm.Key, initVec);
            return decryptor.TransformFinalBlock(cypherText, offset + initVec.Length, count - initVec.Length);
        }

        public static byte[] GetIV(byte[] cypher)
        {
            byte[] iv = new byte[16];
            Array.Copy(cypher, iv, 16);
            return iv;
        }
    }
}
