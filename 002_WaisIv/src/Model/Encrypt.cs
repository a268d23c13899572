/*
 * Compresses a file with Deflate and encrypts it with AES-128 in CBC mode, and reverses that
 * process. The key comes from a fixed passphrase and a salt. FileEncrypt writes a 16-byte salt,
 * then a 16-byte IV, then the ciphertext, and FileDecrypt reads that same layout back to rebuild
 * the key. Both methods stream data in 4096-byte chunks.
 */
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace Wais_Iv.Model
{
    /// <summary>
    /// ファイルの暗号化を行うクラスです。
    /// </summary>
    class Encrypt
    {
        /// <summary>
        /// 暗号キーの初期値
        /// </summary>
        private static string key = "<ENCRYPTION_KEY>";

        /// <summary>
        /// SQLiteデータベースファイルを暗号化する 
        /// </summary>
        /// <param name="FilePath">SQLiteデータベースファイルのパス</param>
        /// <returns>暗号化されたファイルのパス</returns>
        public static string FileEncrypt(string FilePath)
        {
            var source = new byte[4096];

            // The extension is replaced, so C:\data\exam.sqlite3 becomes C:\data\exam.enc, and
            // FileMode.Create overwrites any existing file there.
            var destPath = Path.Combine(System.IO.Path.GetDirectoryName(FilePath),
                      Path.GetFileNameWithoutExtension(FilePath)) + ".enc";

            using (var output = new FileStream(destPath, FileMode.Create, FileAccess.Write))
            {
                using (var aes = new AesManaged())
                {
                    aes.BlockSize = 128;
                    aes.KeySize = 128;
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;

                    // This constructor creates a random 16-byte salt, so the derived key differs
                    // on every call. That is why the salt must be stored in the file for
                    // decryption.
                    var keyGenerator = new Rfc2898DeriveBytes(key, 16);

                    var dSalt = keyGenerator.Salt;
                    var dKey = keyGenerator.GetBytes(16);

                    aes.Key = dKey;
                    // A new random IV is generated for each file and stored next to the salt.
                    aes.GenerateIV();

                    var transformer = aes.CreateEncryptor(aes.Key, aes.IV);

                    // Writes flow from deflateStream into encryptor and then into output. Disposal
                    // runs from the inside out, so the compressor flushes before the encryptor
                    // writes its final padded block.
                    using (var encryptor = new CryptoStream(output, transformer, CryptoStreamMode.Write))
                    using (var deflateStream = new DeflateStream(encryptor, CompressionMode.Compress))
                    using (var input = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                    {
                        // The salt and IV go straight to output, ahead of any ciphertext, as a
                        // plain 32-byte header.
                        output.Write(dSalt, 0, 16);
                        output.Write(aes.IV, 0, 16);

                        int n;
                        while ((n = input.Read(source, 0, 4096)) > 0)
                        {
                            deflateStream.Write(source, 0, n);
                        }
                    }
                }
            }

            // The source file is left in place, and only the path of the new .enc file is
            // returned.
            return destPath;
        }

        /// <summary>
        /// 暗号化されたファイルを復号化する
        /// </summary>
        /// <param name="inputPath">暗号化されたファイルのパス</param>
        /// <param name="outputPath">出力先フォルダパス</param>
        /// <returns>復号化されたCSVファイルのパス</returns>
        public static string FileDecrypt(string inputPath, string outputPath = "")
        {
            int len;

            var buffer = new byte[4096];

            string filePath = string.Empty;

            // If outputPath is empty, the CSV is written next to the input. For example,
            // C:\d\exam.enc becomes C:\d\exam.csv, while outputPath C:\out gives C:\out\exam.csv.
            if (outputPath.Length == 0)
            {
                filePath = Path.Combine(System.IO.Path.GetDirectoryName(inputPath),
                        Path.GetFileNameWithoutExtension(inputPath)) + ".csv";
            }
            else
            {
                filePath = Path.Combine(outputPath,
                        Path.GetFileNameWithoutExtension(inputPath) + ".csv");
            }

            using (var output = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            using (var input = new FileStream(inputPath, FileMode.Open, FileAccess.Read))
            using (var aes = new AesManaged())
            {
                aes.BlockSize = 128;
                aes.KeySize = 128;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                var salt = new byte[16];
                // The header is read in the same order FileEncrypt wrote it: salt first, then IV.
                input.Read(salt, 0, 16);

                var iv = new byte[16];
                input.Read(iv, 0, 16);
                aes.IV = iv;

                // The same passphrase and the stored salt reproduce the key that was used for
                // encryption.
                var keyGenerator = new Rfc2898DeriveBytes(key, salt);
                var derivedKey = keyGenerator.GetBytes(16);
                aes.Key = derivedKey;

                var transformer = aes.CreateDecryptor(aes.Key, aes.IV);
                // The input is already positioned past the 32 header bytes, so the decryptor
                // starts at the ciphertext. Inflating then undoes the compression.
                using (var decryptor = new CryptoStream(input, transformer, CryptoStreamMode.Read))
                using (var deflateStream = new DeflateStream(decryptor, CompressionMode.Decompress))
                {
                    while ((len = deflateStream.Read(buffer, 0, 4096)) > 0)
                    {
                        output.Write(buffer, 0, len);
                    }
                }
            }

            return filePath;
        }
    }
}
