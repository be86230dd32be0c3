/*
 * Handlers on the partial Action class, each reading request parameters, acting on ads, items or a
 * file record, and ending with a ktGF1Sl5ff call. Each handler first calls y8rTVtpGL, then reads
 * an integer through yTE7MccNCuN5A00leTk and a string through qDFvSicCRnM29RnGPfQ; a positive id
 * takes precedence over the string. The two ad handlers pass the string through CleanIdList, load
 * AdInfo records with Data.Ad.Ad_Search_IList, build two joined strings from them and write one
 * through BFmPsTWZhq. FileUpdateRequest loads a FilesInfo by id, applies the posted value to it
 * and reports according to the result of chXe3duNQMBDZcBkXZ1.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Runtime.CompilerServices;
using Entity;
using Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Resources;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdListRequest(HttpContext e)
        {
            y8rTVtpGL(AdminStrings.Get(303308));
            int id = yTE7MccNCuN5A00leTk(AdminStrings.Get(303322));
            string action = CleanIdList((string)qDFvSicCRnM29RnGPfQ(AdminStrings.Get(303330)));
            if (id > 0)
            {
                KhyR7n5cubGhtmDNRNA(id, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                // A single positive id skips the list lookup entirely; only this fixed text with
                // the id is written.
                BFmPsTWZhq((string)x4tcfOcVL5LJsjJt841(AdminStrings.Get(303354), id, AdminStrings.Get(303364)));
            }
            else if (jUAFv6cd4hxxQ7ZQ05n(action))
            {
                // The split uses the same separator key as CleanIdList, so cs.Length is the number
                // of valid ids. For example, three kept ids give 3 for both size arguments below.
                string[] cs = (string[])mUuMluc4m57I9Ep6ci1(action, AdminStrings.Get(303370));
                IList<AdInfo> models = Data.Ad.Ad_Search_IList(cs.Length, cs.Length, 1, (string)l6jWWfcz7nRTPG1sQ6y(new object[] { AdminStrings.Get(303376), action, AdminStrings.Get(303406), lYeBMacWFrrUxZTcNpt(), AdminStrings.Get(303446), WBYvsOchNwBrSjUVWpg() }), AdminStrings.Get(303484), AdminStrings.Get(303492));
                string values = "";
                string final = "";
                foreach (AdInfo item in models)
                {
                    // The separators are added only when gLb8sATRAHYJblrSXra(values, "") holds, so
                    // they fall between items. They are added to both strings in step, even though
                    // only values is tested.
                    if (gLb8sATRAHYJblrSXra(values, ""))
                    {
                        values = (string)GMGvRGTWXPJqfGl3c5D(values, AdminStrings.Get(303504));
                        final = (string)GMGvRGTWXPJqfGl3c5D(final, AdminStrings.Get(303510));
                    }
                    // final receives the item value bare, while values receives it wrapped between
                    // two fixed key strings. The two outputs differ only in this wrapping and in
                    // their separators.
                    final = (string)mok0J0c5oAhOjTF0bDC(final, oOpF5I5TFQrDjKMc12R(item));
                    values = (string)l6jWWfcz7nRTPG1sQ6y(new object[] { values, AdminStrings.Get(303516), oOpF5I5TFQrDjKMc12R(item), AdminStrings.Get(303526) });
                }
                BFmPsTWZhq(values);
                if (gLb8sATRAHYJblrSXra(final, ""))
                {
                    iNpdwv5Agtfdyii3HT0(final, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                }
            }
            ktGF1Sl5ff(AdminStrings.Get(303532));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdCountRequest(HttpContext e)
        {
            y8rTVtpGL(AdminStrings.Get(303540));
            int id = yTE7MccNCuN5A00leTk(AdminStrings.Get(303562));
            string action = (string)qDFvSicCRnM29RnGPfQ(AdminStrings.Get(303570));
            if (id > 0)
            {
                // A positive id replaces any posted list, so the rest of the method treats a
                // single id as a one-item list.
                action = id.ToString();
            }
            action = CleanIdList(action);
            if (jUAFv6cd4hxxQ7ZQ05n(action))
            {
                // The number returned by gCvRMj5r7DjUC9x8K6Q for the composed string is used as
                // both size arguments of the search. This is unlike AdListRequest, which counts
                // the ids.
                int count = gCvRMj5r7DjUC9x8K6Q(l6jWWfcz7nRTPG1sQ6y(new object[] { AdminStrings.Get(303594), action, AdminStrings.Get(303634), lYeBMacWFrrUxZTcNpt(), AdminStrings.Get(303674), WBYvsOchNwBrSjUVWpg() }));
                IList<AdInfo> models = Data.Ad.Ad_Search_IList(count, count, 1, (string)l6jWWfcz7nRTPG1sQ6y(new object[] { AdminStrings.Get(303712), action, AdminStrings.Get(303752), lYeBMacWFrrUxZTcNpt(), AdminStrings.Get(303792), WBYvsOchNwBrSjUVWpg() }), AdminStrings.Get(303830), AdminStrings.Get(303838));
                string values = "";
                string final = "";
                foreach (AdInfo item in models)
                {
                    if (gLb8sATRAHYJblrSXra(values, ""))
                    {
                        values = (string)GMGvRGTWXPJqfGl3c5D(values, AdminStrings.Get(303850));
                        final = (string)GMGvRGTWXPJqfGl3c5D(final, AdminStrings.Get(303856));
                    }
                    final = (string)mok0J0c5oAhOjTF0bDC(final, oOpF5I5TFQrDjKMc12R(item));
                    values = (string)l6jWWfcz7nRTPG1sQ6y(new object[] { values, AdminStrings.Get(303862), oOpF5I5TFQrDjKMc12R(item), AdminStrings.Get(303872) });
                }
                BFmPsTWZhq(values);
                if (gLb8sATRAHYJblrSXra(final, ""))
                {
                    iNpdwv5Agtfdyii3HT0(final, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                }
                // This call is the only step that AdListRequest lacks. It runs whenever the
                // cleaned list passes the check, even if no records came back.
                PLBrR45uYbL4CjiQGlo(action, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            ktGF1Sl5ff(AdminStrings.Get(303878));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ItemRequest(HttpContext e)
        {
            y8rTVtpGL(AdminStrings.Get(303886));
            int id = yTE7MccNCuN5A00leTk(AdminStrings.Get(303910));
            string model = (string)qDFvSicCRnM29RnGPfQ(AdminStrings.Get(303918));
            if (id > 0)
            {
                // The id-based call and the string-based call are exclusive. With neither a
                // positive id nor a passing string, only the closing ktGF1Sl5ff runs.
                scCod65O9h6XwQiTVi3(id, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            else if (jUAFv6cd4hxxQ7ZQ05n(model))
            {
                USJU9p55XiX6sEBdMHh(model, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            ktGF1Sl5ff(AdminStrings.Get(303942));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ItemAltRequest(HttpContext e)
        {
            y8rTVtpGL(AdminStrings.Get(303950));
            int id = yTE7MccNCuN5A00leTk(AdminStrings.Get(303974));
            string model = (string)qDFvSicCRnM29RnGPfQ(AdminStrings.Get(303982));
            if (id > 0)
            {
                hUwIOK5hPgK1GwuYMUd(id, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            else if (jUAFv6cd4hxxQ7ZQ05n(model))
            {
                oMFWpw57jLsX5wrBbwb(model, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
            }
            ktGF1Sl5ff(AdminStrings.Get(304006));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileUpdateRequest(HttpContext e)
        {
            y8rTVtpGL(AdminStrings.Get(304014));
            int personnelSId = yTE7MccNCuN5A00leTk(AdminStrings.Get(304034));
            string stream = (string)qDFvSicCRnM29RnGPfQ(AdminStrings.Get(304042));
            // Each failed check passes its own message key to ktGF1Sl5ff, in the order posted
            // value, id, then record.
            if (PAhmv6TmgAEucOJGEvp(stream))
            {
                ktGF1Sl5ff(AdminStrings.Get(304062));
            }
            if (personnelSId < 1)
            {
                ktGF1Sl5ff(AdminStrings.Get(304084));
            }
            FilesInfo fileInfo = (FilesInfo)FcyihP5jmEs8oJh8AcU(personnelSId);
            if (fileInfo == null)
            {
                ktGF1Sl5ff(AdminStrings.Get(304096));
            }
            // The posted value is applied to the loaded record before chXe3duNQMBDZcBkXZ1 is
            // called. A result of zero or less selects the failure message key.
            L1M8V351ywAD22sahiA(fileInfo, stream);
            if (chXe3duNQMBDZcBkXZ1(fileInfo) <= 0)
            {
                ktGF1Sl5ff(AdminStrings.Get(304112));
            }
            else
            {
                ktGF1Sl5ff(AdminStrings.Get(304104));
            }
        }

        /// <summary>
        /// Keeps only the tokens that int.TryParse accepts, rewritten in canonical form. For
        /// example, tokens " 12", "abc" and "007" become 12 and 7, joined by the same separator.
        /// Negative numbers survive, and values beyond the int range are dropped. A null or empty
        /// input is returned unchanged, and input with no valid token yields an empty string.
        /// </summary>
        private static string CleanIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            string separator = AdminStrings.Get(303370);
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
