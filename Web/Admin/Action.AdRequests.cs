using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Runtime.CompilerServices;
using Entity;
using Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using dFltg49fFeKb9Pt6jt;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdListRequest(HttpContext e)
        {
            y8rTVtpGL(J2tVvr0EfbShGibi6A.hyocxVFp1q(303308));
            int id = yTE7MccNCuN5A00leTk(J2tVvr0EfbShGibi6A.hyocxVFp1q(303322));
            string action = CleanIdList((string)qDFvSicCRnM29RnGPfQ(J2tVvr0EfbShGibi6A.hyocxVFp1q(303330)));
            if (id > 0)
            {
                KhyR7n5cubGhtmDNRNA(id, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                BFmPsTWZhq((string)x4tcfOcVL5LJsjJt841(J2tVvr0EfbShGibi6A.hyocxVFp1q(303354), id, J2tVvr0EfbShGibi6A.hyocxVFp1q(303364)));
            }
            else if (jUAFv6cd4hxxQ7ZQ05n(action))
            {
                string[] cs = (string[])mUuMluc4m57I9Ep6ci1(action, J2tVvr0EfbShGibi6A.hyocxVFp1q(303370));
                IList<AdInfo> models = Data.Ad.Ad_Search_IList(cs.Length, cs.Length, 1, (string)l6jWWfcz7nRTPG1sQ6y(new object[] { J2tVvr0EfbShGibi6A.hyocxVFp1q(303376), action, J2tVvr0EfbShGibi6A.hyocxVFp1q(303406), lYeBMacWFrrUxZTcNpt(), J2tVvr0EfbShGibi6A.hyocxVFp1q(303446), WBYvsOchNwBrSjUVWpg() }), J2tVvr0EfbShGibi6A.hyocxVFp1q(303484), J2tVvr0EfbShGibi6A.hyocxVFp1q(303492));
                string values = "";
                string final = "";
                foreach (AdInfo item in models)
                {
                    if (gLb8sATRAHYJblrSXra(values, ""))
                    {
                        values = (string)GMGvRGTWXPJqfGl3c5D(values, J2tVvr0EfbShGibi6A.hyocxVFp1q(303504));
                        final = (string)GMGvRGTWXPJqfGl3c5D(final, J2tVvr0EfbShGibi6A.hyocxVFp1q(303510));
                    }
                    final = (string)mok0J0c5oAhOjTF0bDC(final, oOpF5I5TFQrDjKMc12R(item));
                    values = (string)l6jWWfcz7nRTPG1sQ6y(new object[] { values, J2tVvr0EfbShGibi6A.hyocxVFp1q(303516), oOpF5I5TFQrDjKMc12R(item), J2tVvr0EfbShGibi6A.hyocxVFp1q(303526) });
                }
                BFmPsTWZhq(values);
                if (gLb8sATRAHYJblrSXra(final, ""))
                {
                    iNpdwv5Agtfdyii3HT0(final, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                }
            }
            ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(303532));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdCountRequest(HttpContext e)
        {
            y8rTVtpGL(J2tVvr0EfbShGibi6A.hyocxVFp1q(303540));
            int id = yTE7MccNCuN5A00leTk(J2tVvr0EfbShGibi6A.hyocxVFp1q(303562));
            string action = (string)qDFvSicCRnM29RnGPfQ(J2tVvr0EfbShGibi6A.hyocxVFp1q(303570));
            if (id > 0)
            {
                action = id.ToString();
            }
            action = CleanIdList(action);
            if (jUAFv6cd4hxxQ7ZQ05n(action))
            {
                int count = gCvRMj5r7DjUC9x8K6Q(l6jWWfcz7nRTPG1sQ6y(new object[] { J2tVvr0EfbShGibi6A.hyocxVFp1q(303594), action, J2tVvr0EfbShGibi6A.hyocxVFp1q(303634), lYeBMacWFrrUxZTcNpt(), J2tVvr0EfbShGibi6A.hyocxVFp1q(303674), WBYvsOchNwBrSjUVWpg() }));
                IList<AdInfo> models = Data.Ad.Ad_Search_IList(count, count, 1, (string)l6jWWfcz7nRTPG1sQ6y(new object[] { J2tVvr0EfbShGibi6A.hyocxVFp1q(303712), action, J2tVvr0EfbShGibi6A.hyocxVFp1q(303752), lYeBMacWFrrUxZTcNpt(), J2tVvr0EfbShGibi6A.hyocxVFp1q(303792), WBYvsOchNwBrSjUVWpg() }), J2tVvr0EfbShGibi6A.hyocxVFp1q(303830), J2tVvr0EfbShGibi6A.hyocxVFp1q(303838));
                string values = "";
                string final = "";
                foreach (AdInfo item in models)
                {
                    if (gLb8sATRAHYJblrSXra(values, ""))
                    {
                        values = (string)GMGvRGTWXPJqfGl3c5D(values, J2tVvr0EfbShGibi6A.hyocxVFp1q(303850));
                        final = (string)GMGvRGTWXPJqfGl3c5D(final, J2tVvr0EfbShGibi6A.hyocxVFp1q(303856));
                    }
                    final = (string)mok0J0c5oAhOjTF0bDC(final, oOpF5I5TFQrDjKMc12R(item));
                    values = (string)l6jWWfcz7nRTPG1sQ6y(new object[] { values, J2tVvr0EfbShGibi6A.hyocxVFp1q(303862), oOpF5I5TFQrDjKMc12R(item), J2tVvr0EfbShGibi6A.hyocxVFp1q(303872) });
                }
                BFmPsTWZhq(values);
                if (gLb8sATRAHYJblrSXra(final, ""))
                {
                    iNpdwv5Agtfdyii3HT0(final, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                }
                PLBrR45uYbL4CjiQGlo(action, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(303878));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ItemRequest(HttpContext e)
        {
            y8rTVtpGL(J2tVvr0EfbShGibi6A.hyocxVFp1q(303886));
            int id = yTE7MccNCuN5A00leTk(J2tVvr0EfbShGibi6A.hyocxVFp1q(303910));
            string model = (string)qDFvSicCRnM29RnGPfQ(J2tVvr0EfbShGibi6A.hyocxVFp1q(303918));
            if (id > 0)
            {
                scCod65O9h6XwQiTVi3(id, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            else if (jUAFv6cd4hxxQ7ZQ05n(model))
            {
                USJU9p55XiX6sEBdMHh(model, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(303942));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ItemAltRequest(HttpContext e)
        {
            y8rTVtpGL(J2tVvr0EfbShGibi6A.hyocxVFp1q(303950));
            int id = yTE7MccNCuN5A00leTk(J2tVvr0EfbShGibi6A.hyocxVFp1q(303974));
            string model = (string)qDFvSicCRnM29RnGPfQ(J2tVvr0EfbShGibi6A.hyocxVFp1q(303982));
            if (id > 0)
            {
                hUwIOK5hPgK1GwuYMUd(id, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            else if (jUAFv6cd4hxxQ7ZQ05n(model))
            {
                oMFWpw57jLsX5wrBbwb(model, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(304006));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileUpdateRequest(HttpContext e)
        {
            y8rTVtpGL(J2tVvr0EfbShGibi6A.hyocxVFp1q(304014));
            int personnelSId = yTE7MccNCuN5A00leTk(J2tVvr0EfbShGibi6A.hyocxVFp1q(304034));
            string stream = (string)qDFvSicCRnM29RnGPfQ(J2tVvr0EfbShGibi6A.hyocxVFp1q(304042));
            if (PAhmv6TmgAEucOJGEvp(stream))
            {
                ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(304062));
            }
            if (personnelSId < 1)
            {
                ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(304084));
            }
            FilesInfo fileInfo = (FilesInfo)FcyihP5jmEs8oJh8AcU(personnelSId);
            if (fileInfo == null)
            {
                ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(304096));
            }
            L1M8V351ywAD22sahiA(fileInfo, stream);
            if (chXe3duNQMBDZcBkXZ1(fileInfo) <= 0)
            {
                ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(304112));
            }
            else
            {
                ktGF1Sl5ff(J2tVvr0EfbShGibi6A.hyocxVFp1q(304104));
            }
        }

        private static string CleanIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            string separator = J2tVvr0EfbShGibi6A.hyocxVFp1q(303370);
            List<string> parts = new List<string>();
            foreach (string part in ids.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    parts.Add(value.ToString());
                }
            }
            return string.Join(separator, parts.ToArray());
        }
    }
}
