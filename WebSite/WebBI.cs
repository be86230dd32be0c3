using System;
using System.Numerics;

namespace WebSite
{
    /// <summary>
    /// 大整数（授权码 RSA 解密用），基于 System.Numerics.BigInteger；字节为高位在前的无符号数
    /// </summary>
    public class WebBI
    {
        private readonly BigInteger value;

        private WebBI(BigInteger value)
        {
            this.value = value;
        }

        /// <summary>
        /// 由字符串按进制（2–36）构造
        /// </summary>
        public WebBI(string text, int radix)
        {
            if (radix < 2 || radix > 36)
            {
                throw new ArgumentException("radix");
            }
            string s = (text ?? "").Trim().ToUpperInvariant();
            bool negative = s.StartsWith("-");
            if (negative)
            {
                s = s.Substring(1);
            }
            BigInteger v = BigInteger.Zero;
            foreach (char c in s)
            {
                int d = c >= '0' && c <= '9' ? c - '0' : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : 99;
                if (d >= radix)
                {
                    throw new FormatException("Invalid string in constructor.");
                }
                v = v * radix + d;
            }
            value = negative ? -v : v;
        }

        /// <summary>
        /// 由高位在前的字节构造（无符号）
        /// </summary>
        public WebBI(byte[] data)
        {
            byte[] le = new byte[data.Length + 1];
            for (int i = 0; i < data.Length; i++)
            {
                le[i] = data[data.Length - 1 - i];
            }
            value = new BigInteger(le);
        }

        /// <summary>
        /// (this ^ exp) mod n
        /// </summary>
        public WebBI modPow(WebBI exp, WebBI n)
        {
            BigInteger r = BigInteger.ModPow(value, exp.value, n.value);
            return new WebBI(r.Sign < 0 ? r + n.value : r);
        }

        /// <summary>
        /// 高位在前的字节（不含前导 0；0 为一个字节 0）
        /// </summary>
        public byte[] getBytes()
        {
            byte[] le = BigInteger.Abs(value).ToByteArray();
            int n = le.Length;
            while (n > 1 && le[n - 1] == 0)
            {
                n--;
            }
            byte[] be = new byte[n];
            for (int i = 0; i < n; i++)
            {
                be[i] = le[n - 1 - i];
            }
            return be;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
