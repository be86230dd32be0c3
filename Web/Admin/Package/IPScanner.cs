using System;
using System.IO;
using System.Text;

namespace Web.Admin.Package
{
    /// <summary>
    /// IP 定位结果：国家（地区）与所在地
    /// </summary>
    public class IPLocation
    {
        public string Country { get; set; }
        public string Local { get; set; }
    }

    /// <summary>
    /// 纯真 IP 库（qqwry.dat）查询：文件头两个偏移为索引起止，索引每条 7 字节（起始 IP + 3 字节记录偏移）
    /// </summary>
    public class IPScanner
    {
        private readonly byte[] data;

        /// <summary>
        /// 读入 IP 库文件（文件不存在时抛出异常，由调用方处理）
        /// </summary>
        public IPScanner(string datFile)
        {
            data = File.ReadAllBytes(datFile);
        }

        /// <summary>
        /// 查询一个 IPv4 地址的国家与所在地
        /// </summary>
        public IPLocation Query(string ip)
        {
            string[] parts = ip.Split('.');
            long value = (long.Parse(parts[0]) << 24) | (long.Parse(parts[1]) << 16) | (long.Parse(parts[2]) << 8) | long.Parse(parts[3]);
            long first = UInt(0, 4), last = UInt(4, 4);
            long lo = 0, hi = (last - first) / 7;
            while (lo < hi)
            {
                long mid = (lo + hi + 1) / 2;
                if (UInt(first + mid * 7, 4) <= value) lo = mid; else hi = mid - 1;
            }
            long record = UInt(first + lo * 7 + 4, 3);
            long pos = record + 4;
            IPLocation loc = new IPLocation();
            long next;
            if (data[pos] == 1)
            {
                pos = UInt(pos + 1, 3);
            }
            if (data[pos] == 2)
            {
                loc.Country = Str(UInt(pos + 1, 3), out next);
                next = pos + 4;
            }
            else
            {
                loc.Country = Str(pos, out next);
            }
            loc.Local = (data[next] == 1 || data[next] == 2) ? Str(UInt(next + 1, 3), out next) : Str(next, out next);
            return loc;
        }

        private long UInt(long pos, int len)
        {
            long v = 0;
            for (int i = len - 1; i >= 0; i--) v = (v << 8) | data[pos + i];
            return v;
        }

        private string Str(long pos, out long end)
        {
            long start = pos;
            while (data[pos] != 0) pos++;
            end = pos + 1;
            return Encoding.GetEncoding("GB2312").GetString(data, (int)start, (int)(pos - start));
        }
    }
}
