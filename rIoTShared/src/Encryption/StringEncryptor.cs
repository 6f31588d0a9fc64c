/*
 * Encrypts strings with AES in CBC mode with PKCS7 padding, hiding a fresh random 16-byte IV
 * inside the Base64 output. Encrypt turns the UTF-8 bytes into ciphertext through
 * EncryptFromBuffer and Transform. It then splices the IV in at a small random offset, which it
 * records in a 2-byte prefix. Decrypt reads that prefix, pulls the IV back out, rejoins the
 * ciphertext and runs DecryptFromBuffer. All fields are static and set by the private constructor
 * reached through Instance, so every caller shares the key and one AES object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace rIoTShared.Encryption
{
    public class StringEncryptor
    {
        private static StringEncryptor myInstance;
        private static Random myRandomGenerator;
        private static byte[]myKeyArray;
        private static UTF8Encoding myEncoder;
        private static AesCryptoServiceProvider myCryptoAlgorithm;
        public static StringEncryptor Instance
        {
            get
            {
                // The instance is created on first access, and that is also when the constructor
                // fills the static fields the other methods use.
                if (myInstance == null)
                    myInstance = new StringEncryptor();
                return myInstance; 
            }
        }

        private StringEncryptor()
        {
            myRandomGenerator = new Random();
            myEncoder = new UTF8Encoding();
            myKeyArray = Convert.FromBase64String("PlaceholderKeyBase64Value0000000");
            myCryptoAlgorithm = new AesCryptoServiceProvider();
            myCryptoAlgorithm.Mode = CipherMode.CBC;
            myCryptoAlgorithm.Padding = PaddingMode.PKCS7;
            // The 128-bit block size matches the 16-byte IVs that Encrypt generates and Decrypt
            // extracts.
            myCryptoAlgorithm.KeySize = 256;
            myCryptoAlgorithm.BlockSize = 128;
        }

        public string Encrypt(string anUnencryptedString)
        {
            ushort ThePositionA;
            // A new IV on each call makes equal plaintexts encrypt to different outputs.
            byte[] TheVectorArray = new byte[16];
            using (RandomNumberGenerator TheSecureGenerator = RandomNumberGenerator.Create())
                TheSecureGenerator.GetBytes(TheVectorArray);
            byte[] TheEncryptedArray = EncryptFromBuffer(myEncoder.GetBytes(anUnencryptedString), TheVectorArray);
            int TheEncryptedLength = TheEncryptedArray.GetLength(0);
            // This is the offset where the IV is inserted. It ranges from 0 to (length - 1) % 7,
            // rounded to the nearest integer by Convert.ToUInt16. For example, 32 ciphertext bytes
            // give 31 % 7 = 3, so the IV lands after 0 to 3 ciphertext bytes.
            ThePositionA = Convert.ToUInt16(myRandomGenerator.NextDouble() * ((TheEncryptedLength - 1) % 7));
            byte[] ThePositionBytes = BitConverter.GetBytes(ThePositionA);
            IEnumerable<byte> TheFirstHalf = TheEncryptedArray.Take(ThePositionA);
            IEnumerable<byte> TheSecondHalf = TheEncryptedArray.Skip(ThePositionA);
            // The layout is the 2-byte offset, then the first offset bytes of ciphertext, then the
            // 16 IV bytes, then the rest of the ciphertext.
            return(Convert.ToBase64String(ThePositionBytes.Concat(TheFirstHalf).Concat(TheVectorArray).Concat(TheSecondHalf).ToArray()));
        }

        public string Decrypt(string anEncryptedString)
        {
            byte[] TheTargetByteArray = Convert.FromBase64String(anEncryptedString);
            // 19 bytes is the 2-byte offset plus the 16-byte IV plus at least one ciphertext byte.
            if (TheTargetByteArray.Length < 19)
                throw new ArgumentException("Invalid encrypted string, Too Short", "anEncryptedString");
            // The offset is read in the same platform byte order that Encrypt used to write it.
            // The steps below undo Encrypt's layout, skipping the 2-byte prefix and the 16 IV
            // bytes.
            ushort ThePositionA = BitConverter.ToUInt16(TheTargetByteArray.Take(2).ToArray(), 0);
            IEnumerable<byte> TheFirstHalf = TheTargetByteArray.Skip(2).Take(ThePositionA);
            byte[] TheVectorArray = TheTargetByteArray.Skip(ThePositionA + 2).Take(16).ToArray();
            IEnumerable<byte> TheSecondHalf = TheTargetByteArray.Skip(ThePositionA + 18);
            byte[] TheTransformArray = TheFirstHalf.Concat(TheSecondHalf).ToArray();
            return (myEncoder.GetString(DecryptFromBuffer(TheTransformArray, TheVectorArray)));
        }

        private byte[] EncryptFromBuffer(byte[] aBufferArray, byte[] aVectorArray)
        {
            ICryptoTransform crypto = myCryptoAlgorithm.CreateEncryptor(myKeyArray, aVectorArray);
            return (Transform(aBufferArray, crypto));
        }

        private byte[] DecryptFromBuffer(byte[] aBufferArray, byte[] aVectorArray)
        {
            ICryptoTransform crypto = myCryptoAlgorithm.CreateDecryptor(myKeyArray, aVectorArray);
            return (Transform(aBufferArray, crypto));
        }

        /// <summary>
        /// Writes the whole buffer through a CryptoStream into memory. Disposing the CryptoStream
        /// before calling ToArray flushes the final block, which adds PKCS7 padding when encrypting
        /// or removes it when decrypting.
        /// </summary>
        private byte[] Transform(byte[] aBufferArray, ICryptoTransform aTransform)
        {
            MemoryStream TheTransformStream = new MemoryStream();
            using (CryptoStream TheCryptoStream = new CryptoStream(TheTransformStream, aTransform, CryptoStreamMode.Write))
            {
                TheCryptoStream.Write(aBufferArray, 0, aBufferArray.Length);
            }
            return (TheTransformStream.ToArray());
        }


    }

}
