/*
 * Handles two admin requests that each read a number and a code list from the query string, pass
 * them to UpdateFields with fixed action and type values, and then write a message. UpdateFields
 * sorts the codes into numeric field codes and underscore-joined node indexes. It resolves the
 * numeric codes against the current site and language's forms and hands the field ids to one of
 * two actions. The node indexes are used to edit child elements in a stored XML configuration,
 * which is then saved. For one action value, the collected titles are also removed from each
 * affected form's field list.
 */
namespace Web.Admin
{
	using Config;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using System.Web.SessionState;
	using Data;
	using Entity;
	using Common;
	using System.Xml;
	using Strings = Resources.AdminStrings;

	public partial class Action : IHttpHandler, IRequiresSessionState
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpdateFields(int number, string codes, string action, string type)
		{
			// A positive number replaces the whole code list, so a single id takes precedence over
			// codes.
			if (number > 0)
			{
				codes = number.ToString();
			}
			ArrayList nodeIndexArr = new ArrayList();
			ArrayList formCodeArr = new ArrayList();
			string[] fieldsArr = SplitString(codes, Strings.Get(306170));
			foreach (string fieldName in fieldsArr)
			{
				if (IsNumber(fieldName))
				{
					formCodeArr.Add(fieldName);
				}
				else if (fieldName.IndexOf('_') > 0)
				{
					// Only entries with an underscore after the first character count here, and
					// only the second segment of the split is kept, as a string.
					nodeIndexArr.Add(SplitString(fieldName, Strings.Get(306176))[1]);
				}
			}
			if (formCodeArr.Count < 1 && nodeIndexArr.Count < 1)
			{
				WriteMessage(Strings.Get(306182));
			}

			ArrayList idArr = new ArrayList();
			// For this type, -1 is seeded into the id list ahead of the site's form ids, so the
			// field search also covers that id.
			if (type == Strings.Get(306190))
			{
				CheckPermission(Strings.Get(306202));
				idArr.Add(-1);
			}
			else
			{
				CheckPermission(Strings.Get(306258));
			}

			object[] countParts = new object[4];
			countParts[0] = Strings.Get(306294);
			countParts[1] = CurrentSite();
			countParts[2] = Strings.Get(306334);
			countParts[3] = CurrentLanguage();
			// The form count is passed as the page size, so the search returns every matching form
			// on page 1.
			int formCount = CountForms(string.Concat(countParts));
			IList<FormInfo> formInfoDiyList = Data.FormDiy.Form_Search_IList(formCount, formCount, 1, string.Concat(new object[] { Strings.Get(306372), CurrentSite(), Strings.Get(306412), CurrentLanguage() }), Strings.Get(306450), Strings.Get(306458));
			foreach (FormInfo formInfoDiy in formInfoDiyList)
			{
				idArr.Add(GetFormId(formInfoDiy));
			}

			Dictionary<int, FormInfo> formInfoDic = new Dictionary<int, FormInfo>();
			ArrayList titleArr = new ArrayList();
			if (formCodeArr.Count > 0)
			{
				codes = JoinValues(formCodeArr.ToArray(), Strings.Get(306470));
				if (idArr.Count > 0)
				{
					// The search is capped at one result per requested code. idArr is then reused:
					// it is cleared and refilled with the matched field ids.
					IList<Form_FieldInfo> titleFlist = Data.Form_Field.Form_Field_Search_IList(formCodeArr.Count, formCodeArr.Count, 1, string.Concat(new string[] { Strings.Get(306476), JoinValues(idArr.ToArray(), Strings.Get(306516)), Strings.Get(306522), codes, Strings.Get(306552) }), Strings.Get(306558), Strings.Get(306566));
					idArr.Clear();
					foreach (Form_FieldInfo fieldInfo in titleFlist)
					{
						idArr.Add(GetFieldId(fieldInfo));
						titleArr.Add(NormalizeName(GetFieldName(fieldInfo)));
						// formInfoDic keeps one entry per form that owns a matched field. It looks
						// that form up in the list fetched above.
						if (!formInfoDic.ContainsKey(GetFieldFormId(fieldInfo)))
						{
							foreach (FormInfo formInfoItem in formInfoDiyList)
							{
								if (GetFormId(formInfoItem) == GetFieldFormId(fieldInfo))
								{
									formInfoDic.Add(GetFormId(formInfoItem), formInfoItem);
								}
							}
						}
					}
					if (idArr.Count > 0)
					{
						codes = JoinValues(idArr.ToArray(), Strings.Get(306578));
						if (action == Strings.Get(306584))
						{
							RunPrimaryAction(codes, CurrentSite(), CurrentLanguage());
						}
						else if (action == Strings.Get(306596))
						{
							RunSecondaryAction(codes, CurrentSite(), CurrentLanguage());
						}
					}
				}
			}

			if (nodeIndexArr.Count > 0)
			{
				WebConfigInfo impExpInfo = GetConfig(Strings.Get(306612), CurrentSite(), CurrentLanguage());
				if (impExpInfo != null)
				{
					XmlDocumentExtender xmlDoc = new XmlDocumentExtender();
					// With no resolver, loading does not fetch external entities or DTDs.
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(GetConfigXml(impExpInfo));
					XmlNodeList xmlNodeList = xmlDoc.SelectNodes(Strings.Get(306634));
					// Node indexes count XML nodes from 1000001 in document order. The first node
					// is never edited, so a code ending in 1000002 targets the second node.
					int nodeIndex = 1000001;
					foreach (XmlNode node in xmlNodeList)
					{
						if (nodeIndexArr.Contains(nodeIndex.ToString()) && nodeIndex > 1000001)
						{
							titleArr.Add(NormalizeName(GetNodeValue(xmlDoc, node, Strings.Get(306660))));
							XmlNode firstChild = null;
							if (action == Strings.Get(306682))
							{
								firstChild = node.SelectSingleNode(Strings.Get(306710));
								// If the child element is missing it is created and appended;
								// otherwise only its text is overwritten.
								if (firstChild == null)
								{
									XmlElement nameNode = xmlDoc.CreateElement(Strings.Get(306738));
									nameNode.InnerText = Strings.Get(306754);
									node.AppendChild(nameNode);
								}
								else
								{
									firstChild.InnerText = Strings.Get(306726);
								}
							}
							else if (action == Strings.Get(306694))
							{
								firstChild = node.SelectSingleNode(Strings.Get(306766));
								if (firstChild == null)
								{
									XmlElement node2 = xmlDoc.CreateElement(Strings.Get(306796));
									node2.InnerText = Strings.Get(306812);
									node.AppendChild(node2);
								}
								else
								{
									firstChild.InnerText = Strings.Get(306782);
								}
							}
						}
						// The counter advances for every node, matched or not, so it stays aligned
						// with node position.
						nodeIndex++;
					}
					// The whole document is written back and saved even when no node matched.
					SetConfigXml(impExpInfo, xmlDoc.OuterXml);
					SaveConfig(impExpInfo);
				}
			}

			// Only this action value goes on to strip fields from forms; any other action ends
			// here.
			if (action != Strings.Get(306826))
			{
				return;
			}
			foreach (KeyValuePair<int, FormInfo> item in formInfoDic)
			{
				FormInfo diyInfo = item.Value;
				// Each form's stored field list is normalized and split, and names equal to a
				// collected title are dropped before the form is saved.
				string[] valueArr = SplitString(NormalizeName(GetFormFields(diyInfo)), Strings.Get(306842));
				ArrayList fieldIdArr = new ArrayList();
				foreach (string field in valueArr)
				{
					if (!titleArr.Contains(field))
					{
						fieldIdArr.Add(NormalizeName(field));
					}
				}
				SetFormFields(diyInfo, JoinValues(fieldIdArr.ToArray(), Strings.Get(306848)));
				UpdateForm(diyInfo);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Output(HttpContext context)
		{
			// Output and Import differ only in the resource keys they read and pass on.
			int number = QueryInt(Strings.Get(306854));
			string codes = QueryString(Strings.Get(306862));
			UpdateFields(number, codes, Strings.Get(306886), Strings.Get(306898));
			WriteMessage(Strings.Get(306910));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Import(HttpContext context)
		{
			int number = QueryInt(Strings.Get(306918));
			string codes = QueryString(Strings.Get(306926));
			UpdateFields(number, codes, Strings.Get(306950), Strings.Get(306966));
			WriteMessage(Strings.Get(306978));
		}
	}
}
