/*
 * Adds MD5-based integrity checks at two levels: whole files and short strings. For files, the
 * StampFile methods read the entire file, hash it with HashBytes and append the hash as ASCII text
 * to the end. They skip the append when VerifyFile01 already finds a matching 32-byte tail, in
 * which case the file is written back unchanged. The VerifyFile methods re-hash everything before
 * the last 32 bytes and compare the result with that tail. For strings, ComputeMd5Hex builds a
 * digest string that the DigestFragment methods slice from index 8; PrependFragment puts a
 * four-character DigestFragment24 tag in front of a text, CheckPrefix validates the tag and
 * StripPrefix removes it. No state is kept: every method is static and works only on its arguments
 * and the file system.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AdSdk
{
    /// <summary>
    /// Holds only static helpers and no fields, so the public constructor produces an instance that
    /// carries nothing and all work goes through the class name.
    /// </summary>
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class IntegrityChecker
    {
        /// <summary>
        /// Returns four characters of ComputeMd5Hex(text), starting at index 8. The digest string
        /// must be at least 12 characters long or Substring throws ArgumentOutOfRangeException.
        /// Null text fails inside ComputeMd5Hex when Encoding.GetBytes is called.
        /// </summary>
        public static string DigestFragment01(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Takes the same slice (start 8, length 4) as DigestFragment01, so both return identical
        /// results for identical input.
        /// </summary>
        public static string DigestFragment02(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Appends the hash of the file's current content to its end so that the VerifyFile methods
        /// can check it later. Returns true when the writes finish and false on any exception, such
        /// as a missing file or denied access. If VerifyFile01 already accepts the file, no second
        /// hash is appended. A 100-byte file therefore grows to 100 bytes plus the hash text on the
        /// first call, and a second call rewrites the same bytes without growing it.
        /// </summary>
        public static bool StampFile01(string path)
        {
            // Hashing stays on unless VerifyFile01 proves the file already carries a matching
            // tail.
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                // VerifyFile01 opens and closes the file itself, so this check finishes before
                // this method opens its own reader. A missing, short or unstamped file simply
                // leaves hashing on, and the try below then decides the return value.
                isUseHash = false;
            }

            // Every read and write below sits in this try, so any I/O exception turns into a false
            // return instead of reaching the caller.
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                // The whole file is kept in memory so that the same bytes can be hashed and then
                // written back before the hash text.
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                // The reader is closed before a writer opens the same path, so the two streams are
                // never open on the file at the same time.
                reader.Close();

                // When true, the hash of all bytes just read becomes the new tail; when false, the
                // file is rewritten as it is.
                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    // FileMode.Open starts writing at offset 0 and does not truncate. Writing the
                    // original bytes back leaves the content unchanged and moves the position to
                    // the old end, which is where the hash text goes next.
                    writer.Write(bytes, 0, bytes.Length);
                    // The tail is whatever HashBytes returned, encoded as ASCII. VerifyFile reads
                    // exactly 32 trailing bytes, so a stamp only verifies when that text is 32
                    // characters long.
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    // Already-stamped branch: the same bytes are written over themselves and
                    // nothing is appended, so the file keeps a single hash tail.
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                // Covers failures both in opening the file and in the writes; the caller only
                // learns that stamping did not complete.
                return false;
            }
            // Reached after either branch finishes writing, whether or not a hash was appended.
            return true;
        }

        /// <summary>
        /// Produces the same string as ComputeMd5Hex: MD5 over the text's Encoding.Default bytes,
        /// with each byte formatted using LocalizedStrings.Messages.e6RMW7KN(). Encoding.Default
        /// differs between runtimes and systems, so the same text can hash differently on different
        /// machines.
        /// </summary>
        public static string DigestText01(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                // The 16 MD5 bytes are appended in order from byte 0 to byte 15, each formatted on
                // its own.
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.e6RMW7KN()));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds the tagged form that the CheckPrefix methods accept: DigestFragment24(text),
        /// which is four characters, followed by the unchanged text. For "abc" the result is seven
        /// characters, and StripPrefix turns it back into "abc".
        /// </summary>
        public static string PrependFragment02(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Works exactly like StampFile01, including the VerifyFile01 check that stops a second
        /// hash from being appended to a stamped file.
        /// </summary>
        public static bool StampFile02(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                // A matching tail switches off the append so that repeated calls do not stack
                // hashes.
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                // Closing the reader first lets the ReadWrite stream below open without the two
                // overlapping.
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    // Appending after the rewritten content is what places the hash exactly in the
                    // last bytes that VerifyFile reads.
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    // Rewrite without a tail, used for files that already verify.
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Identical to DigestText01 and ComputeMd5Hex: same encoding, same per-byte format string,
        /// same output.
        /// </summary>
        public static string DigestText02(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.e6RMW7KN()));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns true only when the file's last 32 bytes, read as ASCII, equal HashBytes of
        /// everything before them. The string comparison is ordinal, so letter case matters. Any
        /// exception returns false, including a file shorter than 32 bytes, where the negative
        /// count makes ComputeHash throw. For a 132-byte file, bytes 0 to 99 are hashed and bytes
        /// 100 to 131 form the expected text.
        /// </summary>
        public static bool VerifyFile01(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                // Keeping the content and the tail in one buffer makes the split point simply
                // Length minus 32.
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                // The 32 here must match the length of the text that the StampFile methods append;
                // changing one side alone breaks every verification.
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                // A missing, unreadable or too-short file is reported the same way as a hash
                // mismatch.
                return false;
            }
        }

        /// <summary>
        /// Same computation as ComputeMd5Hex, using the e6RMW7KN() format string for each byte.
        /// </summary>
        public static string DigestText03(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.e6RMW7KN()));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Four characters from index 8 of ComputeMd5Hex(text); the digest must be at least 12
        /// characters long.
        /// </summary>
        public static string DigestFragment03(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Removes the first four characters (the tag added by the PrependFragment methods) without
        /// checking them, so call a CheckPrefix method first when the tag must be valid. Strings
        /// shorter than four characters throw ArgumentOutOfRangeException, and a four-character
        /// string gives an empty result.
        /// </summary>
        public static string StripPrefix01(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Four-character DigestFragment24 tag followed by the text, the same as PrependFragment02.
        /// </summary>
        public static string PrependFragment01(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Same slice as DigestFragment01 (start 8, length 4).
        /// </summary>
        public static string DigestFragment04(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Same check as VerifyFile01: hash everything except the last 32 bytes and compare that
        /// hash with those bytes read as ASCII.
        /// </summary>
        public static bool VerifyFile02(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Drops four leading characters unchecked; input shorter than four characters throws.
        /// </summary>
        public static string StripPrefix02(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Same stamping as StampFile01. The pre-check calls VerifyFile01, which behaves the same
        /// as VerifyFile03.
        /// </summary>
        public static bool StampFile03(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tail check identical to VerifyFile01; any exception, including a file shorter than 32
        /// bytes, gives false.
        /// </summary>
        public static bool VerifyFile03(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Four characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment05(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Four characters from index 8 of ComputeMd5Hex(text), matching DigestFragment24 for equal
        /// input.
        /// </summary>
        public static string DigestFragment06(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Prepends DigestFragment24(text) so that CheckPrefix can later confirm the text was not
        /// altered.
        /// </summary>
        public static string PrependFragment03(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Tail check identical to VerifyFile01.
        /// </summary>
        public static bool VerifyFile04(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts a string made by a PrependFragment method: the first four characters must equal
        /// DigestFragment24 of the rest. Shorter strings return false without hashing, and null
        /// throws at the Length check. For PrependFragment01("abc"), the fragment of "abc" is
        /// recomputed and compared ordinally with the first four characters, giving true. A change
        /// to either part is caught unless the recomputed four-character fragment happens to match.
        /// </summary>
        public static bool CheckPrefix01(string value)
        {
            bool result = false;
            // A length of exactly 4 passes this test and leaves an empty remainder, whose digest
            // is still compared.
            if (value.Length >= 4)
            {
                string arg = value.Substring(4);
                // The cut at 4 must match the four-character fragment length of DigestFragment24,
                // or valid tags never match.
                if (value.Substring(0, 4) == DigestFragment24(arg))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Twenty characters from index 8, so ComputeMd5Hex must return at least 28 characters or
        /// Substring throws.
        /// </summary>
        public static string DigestFragment07(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 20);
        }

        /// <summary>
        /// Tail check identical to VerifyFile01.
        /// </summary>
        public static bool VerifyFile06(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same tag test as CheckPrefix01: strings under four characters are false, otherwise the
        /// first four are compared with DigestFragment24 of the remainder.
        /// </summary>
        public static bool CheckPrefix02(string value)
        {
            bool result = false;
            if (value.Length >= 4)
            {
                string arg = value.Substring(4);
                if (value.Substring(0, 4) == DigestFragment24(arg))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Four characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment08(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Removes the four-character tag without validating it; input shorter than four characters
        /// throws.
        /// </summary>
        public static string StripPrefix11(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Same stamping as StampFile01: append HashBytes of the whole file unless VerifyFile01
        /// already matches.
        /// </summary>
        public static bool StampFile05(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Six characters from index 8, so the digest string must be at least 14 characters long.
        /// </summary>
        public static string DigestFragment09(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 6);
        }

        /// <summary>
        /// DigestFragment24 tag plus text, readable back with CheckPrefix and StripPrefix.
        /// </summary>
        public static string PrependFragment12(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Same stamping as StampFile01; returns false on any I/O exception.
        /// </summary>
        public static bool StampFile06(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// DigestFragment24 tag followed by the text.
        /// </summary>
        public static string PrependFragment04(string text)
        {
            return DigestFragment24(text) + text;
        }

        public static string DigestFragment10(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Eight characters from index 8, so the digest string must be at least 16 characters long.
        /// </summary>
        public static string DigestFragment11(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        public static string DigestFragment12(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string DigestFragment13(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Removes four leading characters unchecked.
        /// </summary>
        public static string StripPrefix03(string value)
        {
            return value.Substring(4);
        }

        public static string DigestFragment14(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Tail check identical to VerifyFile01.
        /// </summary>
        public static bool VerifyFile07(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sixteen characters from index 8, so the digest string must be at least 24 characters
        /// long.
        /// </summary>
        public static string DigestFragment15(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 16);
        }

        public static string StripPrefix08(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment16(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        public static string PrependFragment05(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Tail check identical to VerifyFile01.
        /// </summary>
        public static bool VerifyFile08(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DigestFragment24 tag followed by the text.
        /// </summary>
        public static string PrependFragment06(string text)
        {
            return DigestFragment24(text) + text;
        }

        public static string DigestFragment18(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string DigestFragment17(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Removes four leading characters unchecked; StripPrefix05 through StripPrefix07 below
        /// behave the same way.
        /// </summary>
        public static string StripPrefix04(string value)
        {
            return value.Substring(4);
        }

        public static string StripPrefix05(string value)
        {
            return value.Substring(4);
        }

        public static string StripPrefix06(string value)
        {
            return value.Substring(4);
        }

        public static string StripPrefix07(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Same stamping as StampFile01, with the VerifyFile01 pre-check preventing a second tail.
        /// </summary>
        public static bool StampFile07(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same tag test as CheckPrefix01.
        /// </summary>
        public static bool CheckPrefix03(string value)
        {
            bool result = false;
            if (value.Length >= 4)
            {
                string arg = value.Substring(4);
                if (value.Substring(0, 4) == DigestFragment24(arg))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment19(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        public static string StripPrefix09(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Same tag test as CheckPrefix01; null input throws rather than returning false.
        /// </summary>
        public static bool CheckPrefix04(string value)
        {
            bool result = false;
            if (value.Length >= 4)
            {
                string arg = value.Substring(4);
                if (value.Substring(0, 4) == DigestFragment24(arg))
                {
                    result = true;
                }
            }
            return result;
        }

        public static string StripPrefix10(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Formats each byte with LocalizedStrings.Messages.bPTCoemU() instead of the e6RMW7KN()
        /// used by ComputeMd5Hex. Its output can therefore differ in form from ComputeMd5Hex and
        /// from the DigestFragment slices, so it should not be compared with them.
        /// </summary>
        public static string DigestText04(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                // The per-byte format string here is the only difference from DigestText01.
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.bPTCoemU()));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Two characters from index 8, so the digest string must be at least 10 characters long.
        /// </summary>
        public static string DigestFragment40(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 2);
        }

        public static string PrependFragment10(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Same computation as DigestText04, using the bPTCoemU() format string.
        /// </summary>
        public static string DigestText05(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.bPTCoemU()));
            }
            return stringBuilder.ToString();
        }

        public static string DigestFragment20(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string DigestFragment21(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment22(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        /// <summary>
        /// Tail check identical to VerifyFile01.
        /// </summary>
        public static bool VerifyFile05(string path)
        {
            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                //检查文件尾部的hash是否匹配
                string sign = HashBytes(bytes, 0, bytes.Length - 32);
                string signHex = Encoding.ASCII.GetString(bytes, bytes.Length - 32, 32);
                return sign == signHex;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same stamping as StampFile01.
        /// </summary>
        public static bool StampFile08(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static string DigestFragment23(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// The tag source for every PrependFragment and CheckPrefix method. Changing its slice
        /// (start 8, length 4) invalidates every previously tagged string, and any change in length
        /// must also be made to the four-character cut in CheckPrefix and StripPrefix.
        /// </summary>
        public static string DigestFragment24(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string DigestFragment25(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        /// <summary>
        /// Same stamping as StampFile01.
        /// </summary>
        public static bool StampFile09(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment39(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        /// <summary>
        /// DigestFragment24 tag followed by the text.
        /// </summary>
        public static string PrependFragment09(string text)
        {
            return DigestFragment24(text) + text;
        }

        public static string DigestFragment26(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string StripPrefix15(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Source string for every DigestFragment method and for the CheckPrefix tags. It hashes
        /// the text's Encoding.Default bytes with MD5, formats each byte with the string from
        /// LocalizedStrings.Messages.e6RMW7KN() and appends the pieces in order. A new MD5 instance
        /// is created on each call, so calls never share hasher state. The fragment slices assume
        /// the result is long enough for their start and length.
        /// </summary>
        public static string ComputeMd5Hex(string text)
        {
            MD5 mD = MD5.Create();
            // Encoding.Default depends on the runtime and system, so stored tags and digests may
            // not match when checked on a different machine.
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                // Every fragment's index 8 is counted in this concatenated output, so changing the
                // format changes what each fragment contains.
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.e6RMW7KN()));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same computation as ComputeMd5Hex.
        /// </summary>
        public static string DigestText06(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.e6RMW7KN()));
            }
            return stringBuilder.ToString();
        }

        public static string PrependFragment07(string text)
        {
            return DigestFragment24(text) + text;
        }

        public static string StripPrefix13(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment27(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        public static string StripPrefix12(string value)
        {
            return value.Substring(4);
        }

        /// <summary>
        /// Same stamping as StampFile01.
        /// </summary>
        public static bool StampFile10(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static string DigestFragment28(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string DigestFragment29(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment41(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        public static string DigestFragment30(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string PrependFragment11(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Same stamping as StampFile01.
        /// </summary>
        public static bool StampFile11(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same tag test as CheckPrefix01.
        /// </summary>
        public static bool CheckPrefix05(string value)
        {
            bool result = false;
            if (value.Length >= 4)
            {
                string arg = value.Substring(4);
                if (value.Substring(0, 4) == DigestFragment24(arg))
                {
                    result = true;
                }
            }
            return result;
        }

        public static string DigestFragment31(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Same stamping as StampFile01.
        /// </summary>
        public static bool StampFile12(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static string StripPrefix14(string value)
        {
            return value.Substring(4);
        }

        public static string DigestFragment32(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Instances hold no data; every other member is static.
        /// </summary>
        public IntegrityChecker()
        {
        }

        public static string DigestFragment33(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Same stamping as StampFile01.
        /// </summary>
        public static bool StampFile04(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same computation as DigestText04, with the bPTCoemU() format per byte.
        /// </summary>
        public static string DigestText07(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.bPTCoemU()));
            }
            return stringBuilder.ToString();
        }

        public static string DigestFragment34(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        /// <summary>
        /// Same computation as DigestText04.
        /// </summary>
        public static string DigestText08(string text)
        {
            MD5 mD = MD5.Create();
            byte[] array = mD.ComputeHash(Encoding.Default.GetBytes(text));
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                stringBuilder.Append(array[i].ToString(LocalizedStrings.Messages.bPTCoemU()));
            }
            return stringBuilder.ToString();
        }

        public static string DigestFragment35(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        public static string DigestFragment36(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 4);
        }

        public static string DigestFragment37(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        /// <summary>
        /// Same tag test as CheckPrefix01.
        /// </summary>
        public static bool CheckPrefix06(string value)
        {
            bool result = false;
            if (value.Length >= 4)
            {
                string arg = value.Substring(4);
                if (value.Substring(0, 4) == DigestFragment24(arg))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Hashes count bytes starting at offset with MD5 and turns the 16-byte result into text
        /// with BitConverter.ToString, which gives uppercase hex pairs separated by hyphens. It
        /// then replaces one LocalizedStrings.Messages string with another. Both the StampFile and
        /// VerifyFile methods rely on it, so the output length must equal the 32-byte tail that
        /// VerifyFile reads.
        /// </summary>
        private static string HashBytes(byte[] buffer, int offset, int count)
        {
            // A negative count (file shorter than 32 bytes in VerifyFile) makes ComputeHash throw,
            // which the callers turn into false.
            return BitConverter.ToString(new MD5CryptoServiceProvider().ComputeHash(buffer, offset, count)).Replace(LocalizedStrings.Messages.csb(), LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// Eight characters from index 8 of ComputeMd5Hex(text).
        /// </summary>
        public static string DigestFragment38(string text)
        {
            return ComputeMd5Hex(text).Substring(8, 8);
        }

        /// <summary>
        /// DigestFragment24 tag followed by the text.
        /// </summary>
        public static string PrependFragment08(string text)
        {
            return DigestFragment24(text) + text;
        }

        /// <summary>
        /// Same stamping as StampFile01: read the whole file, append HashBytes as ASCII unless
        /// VerifyFile01 already matches, and return false on any exception.
        /// </summary>
        public static bool StampFile13(string path)
        {
            bool isUseHash = true;

            //如果文件已经被验证修改
            if (VerifyFile01(path))
            {
                isUseHash = false;
            }

            try
            {
                //读取被修改文件的全部
                FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                byte[] bytes = new byte[reader.Length];
                reader.Read(bytes, 0, (int)reader.Length);
                reader.Close();

                if (isUseHash)
                {
                    //生成文件的hash
                    string hex = HashBytes(bytes, 0, bytes.Length);

                    //转换成字节码保存到文件尾部
                    byte[] hexBytes = Encoding.ASCII.GetBytes(hex);

                    //保存修改文件
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Write(hexBytes, 0, hexBytes.Length);
                    writer.Close();
                }
                else
                {
                    FileStream writer = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
