/*
 * Applies a bulk command to module fields. The fields are named in one delimited string, either as
 * plain ids or as keys holding an underscore. Plain ids are checked against the modules found by a
 * search and passed, joined, to one of three command helpers. Keys are honored only when all of
 * them point at one module: that module's XML field definitions are edited node by node and
 * written back. Every module touched by either path then has its stored name list cut down to the
 * names its current field list still holds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WebSite;
using System.Xml;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Linq;
using System.Runtime.CompilerServices;
using Common;
using Entity;

namespace Web.Admin
{
    public partial class Action : System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// The fieldIds string is reassigned several times as the method runs. Its value on entry
        /// is only the raw request list, and fieldId replaces it when positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void s3yPAG6ACY(int fieldId, string fieldIds, string command)
        {
            // The method does nothing at all unless this check on the value 716 passes.
            if (!Resources.AdminStrings.RLDcQe2NL2(716))
            {
                return;
            }
            // A single positive fieldId wins over the list, so the split below then sees just that
            // one id.
            if (fieldId > 0)
            {
                fieldIds = fieldId.ToString();
            }

            ArrayList fieldKeys = new ArrayList();
            ArrayList fieldIdList = new ArrayList();
            // Each part goes to at most one list. A part accepted by jGAuxCuocnP2j0YZiNw is an id,
            // and otherwise it is a key only if zOUQSBAgYGTqPVjFn0Y with '_' gives a positive
            // result. Parts that fit neither test are dropped without notice.
            string[] parts = (string[])mUuMluc4m57I9Ep6ci1(fieldIds, Resources.AdminStrings.Get(297642));
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (jGAuxCuocnP2j0YZiNw(part))
                {
                    fieldIdList.Add(part);
                }
                else if (zOUQSBAgYGTqPVjFn0Y(part, '_') > 0)
                {
                    fieldKeys.Add(part);
                }
            }

            // Nothing in this method returns after ktGF1Sl5ff, so the branches below are guarded
            // only by their own list counts.
            if (fieldIdList.Count < 1 && fieldKeys.Count < 1)
            {
                ktGF1Sl5ff(Resources.AdminStrings.Get(297648));
            }

            // The count and the search below are built from the same two values,
            // lYeBMacWFrrUxZTcNpt() and WBYvsOchNwBrSjUVWpg(). Passing moduleCount as both sizes
            // with page 1 asks for all matching modules in one page.
            object[] countQuery = new object[4];
            countQuery[0] = Resources.AdminStrings.Get(297656);
            countQuery[1] = lYeBMacWFrrUxZTcNpt();
            countQuery[2] = Resources.AdminStrings.Get(297696);
            countQuery[3] = WBYvsOchNwBrSjUVWpg();
            int moduleCount = q1ATq8uChPZfIeOtp3P(l6jWWfcz7nRTPG1sQ6y(countQuery));

            IList<Entity.ModuleInfo> modules = Data.Module.Module_Search_IList(moduleCount, moduleCount, 1, (string)l6jWWfcz7nRTPG1sQ6y(new object[] { Resources.AdminStrings.Get(297734), lYeBMacWFrrUxZTcNpt(), Resources.AdminStrings.Get(297774), WBYvsOchNwBrSjUVWpg() }), Resources.AdminStrings.Get(297812), Resources.AdminStrings.Get(297820));

            // idList first holds the ids of the modules found, and these bound the field search.
            ArrayList idList = new ArrayList();
            foreach (Entity.ModuleInfo module in modules)
            {
                idList.Add(YxQW9euB2RekTHy02Ma(module));
            }

            Dictionary<int, Entity.ModuleInfo> changedModules = new Dictionary<int, Entity.ModuleInfo>();

            if (fieldIdList.Count > 0)
            {
                // The field search is limited to fieldIdList.Count rows, and its condition
                // combines the joined module ids with the requested field ids.
                fieldIds = (string)kvD0gQTMZF4my78kp9c(mNlLW4T9t1mf7b4CsK0(fieldIdList), Resources.AdminStrings.Get(297832));
                if (idList.Count > 0)
                {
                    IList<Entity.Module_FieldInfo> fields = Data.Module_Field.Module_Field_Search_IList(fieldIdList.Count, fieldIdList.Count, 1, (string)cMrHX6TEEYIj2E5frlY(new string[] { Resources.AdminStrings.Get(297838), (string)kvD0gQTMZF4my78kp9c(mNlLW4T9t1mf7b4CsK0(idList), Resources.AdminStrings.Get(297882)), Resources.AdminStrings.Get(297888), fieldIds, Resources.AdminStrings.Get(297918) }), Resources.AdminStrings.Get(297924), Resources.AdminStrings.Get(297932));
                    // xVGJfruLiT59PlPHPb9 runs on idList before the loop refills it with the ids
                    // of the fields the search returned.
                    xVGJfruLiT59PlPHPb9(idList);

                    foreach (Entity.Module_FieldInfo field in fields)
                    {
                        idList.Add(TdCMsmudtXbv2LaIi9k(field));
                        // Several fields can share a module. Without this check, Dictionary.Add
                        // would throw on the second field of the same module.
                        if (!changedModules.ContainsKey(M1GVhAukis5Hq5EGleO(field)))
                        {
                            foreach (Entity.ModuleInfo module in modules)
                            {
                                if (YxQW9euB2RekTHy02Ma(module) == M1GVhAukis5Hq5EGleO(field))
                                {
                                    changedModules.Add(YxQW9euB2RekTHy02Ma(module), module);
                                }
                            }
                        }
                    }

                    // The command helpers receive this rebuilt string, not the ids as requested,
                    // so ids the search did not return are not passed on.
                    fieldIds = (string)kvD0gQTMZF4my78kp9c(mNlLW4T9t1mf7b4CsK0(idList), Resources.AdminStrings.Get(297944));

                    // With a null command no helper runs, but changedModules is already filled, so
                    // the clean-up loop at the end still runs for those modules.
                    if (command != null)
                    {
                        if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(297950)))
                        {
                            NJtZc2uv50BqNRTocQx(fieldIds, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                        }
                        else if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(297962)))
                        {
                            Aj34vfubUA1trhDUB0D(fieldIds, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                        }
                        else if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(297978)))
                        {
                            // Two of the four command strings lead to the same N9WioruW9upN2XJ3Ayh
                            // call. A command matching none of them does nothing here.
                            N9WioruW9upN2XJ3Ayh(fieldIds, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                        }
                        else if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(297996)))
                        {
                            N9WioruW9upN2XJ3Ayh(fieldIds, lYeBMacWFrrUxZTcNpt(), WBYvsOchNwBrSjUVWpg());
                        }
                    }
                }
            }

            if (fieldKeys.Count > 0)
            {
                int selectedModuleId = 0;
                // This loop settles on one module id for the key path. For example, keys whose
                // first parts parse to 5 and 5 select module 5. First parts 5 and 6 reset the
                // choice to 0 and stop the loop, which skips the whole key path.
                foreach (string key in fieldKeys)
                {
                    string[] keyParts = (string[])mUuMluc4m57I9Ep6ci1(key, Resources.AdminStrings.Get(298018));
                    if (selectedModuleId != Y7YRyjcyFLCIsMW3NyZ(keyParts[0]) && selectedModuleId != 0)
                    {
                        selectedModuleId = 0;
                        break;
                    }
                    // A key with one part is still compared above but never sets the choice.
                    if (keyParts.Length > 1)
                    {
                        selectedModuleId = Y7YRyjcyFLCIsMW3NyZ(keyParts[0]);
                    }
                }

                // Only a module that came back from the search at the top can be edited here,
                // since the loop walks modules.
                if (selectedModuleId != 0)
                {
                    foreach (Entity.ModuleInfo module in modules)
                    {
                        if (YxQW9euB2RekTHy02Ma(module) != selectedModuleId)
                        {
                            continue;
                        }

                        ArrayList selectedNames = new ArrayList();
                        IList<Entity.Module_FieldInfo> moduleFields = XmlModule_FieldList(module);
                        foreach (Entity.Module_FieldInfo field in moduleFields)
                        {
                            // The field with id 1000001 is never selected.
                            if (TdCMsmudtXbv2LaIi9k(field) == 1000001)
                            {
                                continue;
                            }
                            int fieldModuleId = M1GVhAukis5Hq5EGleO(field);
                            int currentFieldId = TdCMsmudtXbv2LaIi9k(field);
                            // The key is rebuilt from the field's own module id and field id, then
                            // tested against all requested keys combined into one string.
                            if (SlloJlTrECv9hngGJJq(hcHbc0cSGk10fPyb51X(fieldModuleId.ToString(), Resources.AdminStrings.Get(298024), currentFieldId.ToString()), kvD0gQTMZF4my78kp9c(mNlLW4T9t1mf7b4CsK0(fieldKeys), Resources.AdminStrings.Get(298030))))
                            {
                                selectedNames.Add(PnuPnGcXY0Hdb41pZtT(khQsuXuZlCCZiDNugF3(field)));
                            }
                        }

                        // names holds the selected field names. The XML nodes below are matched
                        // against this combined string, not against the list.
                        string names = (string)kvD0gQTMZF4my78kp9c(mNlLW4T9t1mf7b4CsK0(selectedNames), Resources.AdminStrings.Get(298036));
                        Common.XmlDocumentExtender document = new Common.XmlDocumentExtender();
                        // The module's XML is read into a fresh document, so edits go to this copy
                        // until it is written back to the module below.
                        oHRSkfuI36OguVmuvTT(document, hC3iKiuF0HcmM5ei28q(module));
                        XmlNodeList fieldNodes = (XmlNodeList)rJ3ErIu6GxGMAGeaGI4(document, Resources.AdminStrings.Get(298042));

                        foreach (XmlNode fieldNode in fieldNodes)
                        {
                            // A node is left unchanged if its value, read through
                            // wSRMO0uxmGGiu8oTi3I, fails the test against names, or if no command
                            // was given.
                            if (!SlloJlTrECv9hngGJJq(PnuPnGcXY0Hdb41pZtT(wSRMO0uxmGGiu8oTi3I(document, fieldNode, Resources.AdminStrings.Get(298068))), names))
                            {
                                continue;
                            }
                            if (command == null)
                            {
                                continue;
                            }

                            XmlNode setting;
                            XmlElement element;
                            // Each of the four commands follows one pattern: look up a child node,
                            // and if it is missing, create an element, set it and append it to the
                            // field node, else set the node that exists. A new element and an
                            // existing node are set from different string-table entries.
                            if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(298090)))
                            {
                                setting = (XmlNode)pKd8uhuieFWLPSGuxj6(fieldNode, Resources.AdminStrings.Get(298158));
                                if (setting == null)
                                {
                                    element = (XmlElement)P1YCRWufOlJuLmckOXg(document, Resources.AdminStrings.Get(298186));
                                    Atf1bfu0U1Lbqg9dbTx(element, Resources.AdminStrings.Get(298202));
                                    Pue0eQug1nkQeE7UQFt(fieldNode, element);
                                }
                                else
                                {
                                    Atf1bfu0U1Lbqg9dbTx(setting, Resources.AdminStrings.Get(298174));
                                }
                            }
                            else if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(298102)))
                            {
                                setting = (XmlNode)pKd8uhuieFWLPSGuxj6(fieldNode, Resources.AdminStrings.Get(298214));
                                if (setting == null)
                                {
                                    element = (XmlElement)P1YCRWufOlJuLmckOXg(document, Resources.AdminStrings.Get(298244));
                                    Atf1bfu0U1Lbqg9dbTx(element, Resources.AdminStrings.Get(298260));
                                    Pue0eQug1nkQeE7UQFt(fieldNode, element);
                                }
                                else
                                {
                                    Atf1bfu0U1Lbqg9dbTx(setting, Resources.AdminStrings.Get(298230));
                                }
                            }
                            else if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(298118)))
                            {
                                setting = (XmlNode)pKd8uhuieFWLPSGuxj6(fieldNode, Resources.AdminStrings.Get(298274));
                                if (setting == null)
                                {
                                    element = (XmlElement)P1YCRWufOlJuLmckOXg(document, Resources.AdminStrings.Get(298304));
                                    Atf1bfu0U1Lbqg9dbTx(element, Resources.AdminStrings.Get(298322));
                                    Pue0eQug1nkQeE7UQFt(fieldNode, element);
                                }
                                else
                                {
                                    Atf1bfu0U1Lbqg9dbTx(setting, Resources.AdminStrings.Get(298292));
                                }
                            }
                            else if (Gd2HJBcY4cPmTWAa0T0(command, Resources.AdminStrings.Get(298136)))
                            {
                                setting = (XmlNode)pKd8uhuieFWLPSGuxj6(fieldNode, Resources.AdminStrings.Get(298334));
                                if (setting == null)
                                {
                                    element = (XmlElement)P1YCRWufOlJuLmckOXg(document, Resources.AdminStrings.Get(298366));
                                    Atf1bfu0U1Lbqg9dbTx(element, Resources.AdminStrings.Get(298384));
                                    Pue0eQug1nkQeE7UQFt(fieldNode, element);
                                }
                                else
                                {
                                    Atf1bfu0U1Lbqg9dbTx(setting, Resources.AdminStrings.Get(298352));
                                }
                            }
                        }

                        // The document is written back and yGrLU4uYYeGKUfJjDop is called even when
                        // no node changed, for example when command is null.
                        JJ3A5ruT7YvDypRB8Uq(module, P2DifhuckEBt2y6L38W(document));
                        yGrLU4uYYeGKUfJjDop(module);
                        // The module is recorded only once, even when the id path above has
                        // already added it.
                        if (!changedModules.ContainsKey(YxQW9euB2RekTHy02Ma(module)))
                        {
                            changedModules.Add(YxQW9euB2RekTHy02Ma(module), module);
                        }
                    }
                }
            }

            // Each touched module is handled once, whichever path added it.
            foreach (KeyValuePair<int, Entity.ModuleInfo> pair in changedModules)
            {
                Entity.ModuleInfo module = pair.Value;
                // gWYu21uyHMiP2ALEyYi gets the module id before the field list is read from
                // WebSiteDictionary.
                gWYu21uyHMiP2ALEyYi(YxQW9euB2RekTHy02Ma(module));
                IList<Entity.Module_FieldInfo> moduleFields = WebSite.WebSiteDictionary.GetModuleFieldsList(YxQW9euB2RekTHy02Ma(module));
                Dictionary<string, string> existingNames = new Dictionary<string, string>();
                foreach (Entity.Module_FieldInfo field in moduleFields)
                {
                    // Dictionary.Add throws if two fields yield the same name, so names must be
                    // unique within a module.
                    existingNames.Add((string)PnuPnGcXY0Hdb41pZtT(khQsuXuZlCCZiDNugF3(field)), "");
                }

                // Listed names keep their stored order. For example, a stored list of a, b, c
                // where only a and c remain among the fields is saved as a, c.
                string[] listedNames = (string[])mUuMluc4m57I9Ep6ci1(jCBCYauG9wuKRipZCUl(module), Resources.AdminStrings.Get(298398));
                ArrayList keptNames = new ArrayList();
                foreach (string name in listedNames)
                {
                    if (existingNames.ContainsKey((string)PnuPnGcXY0Hdb41pZtT(name)))
                    {
                        keptNames.Add(PnuPnGcXY0Hdb41pZtT(name));
                    }
                }
                // The filtered list replaces the stored one through DTVlfou8Edkhg0byNdf, then
                // yGrLU4uYYeGKUfJjDop is called again for this module.
                DTVlfou8Edkhg0byNdf(module, kvD0gQTMZF4my78kp9c(mNlLW4T9t1mf7b4CsK0(keptNames), Resources.AdminStrings.Get(298404)));
                yGrLU4uYYeGKUfJjDop(module);
            }
        }
    }
}
