/*
 * Computes an MD5 digest of a file's bytes and returns it as a lowercase hexadecimal string of 32
 * characters, or an empty string when the file does not exist.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace update
{
    public class Algorithm
    {
        /// <summary>
        /// MD5加密算法
        /// </summary>
        /// <param name="filename">需要加密的文件名</param>
        /// <returns>加密密文(32位)</returns>
        public static string MD5File(string filename)
        {
            // 文件不存在 -> 退出
            if (!System.IO.File.Exists(filename))
                return string.Empty;

            // 加密
            FileStream _fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            MD5 _md5 = MD5.Create();
            byte[] _hash = _md5.ComputeHash(_fs);
            _fs.Close();

            // 二进制 -> 字符串
            string _retmd5 = "";
            int _i, _j;
            foreach (byte _b in _hash)
            {
                _i = Convert.ToInt32(_b);
                _j = (_i >> 4);
                _retmd5 += Convert.ToString(_j, 16);
                // Shifting left and masking with 0xff drops the high nibble; byte 0xAB gives 10
                // then 11, appending "ab".
                _j = ((_i << 4) & 0xff) >> 4;
                _retmd5 += Convert.ToString(_j, 16);
            }
            return _retmd5;
        }
    }
}
