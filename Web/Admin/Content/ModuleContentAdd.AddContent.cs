/*
 * Builds the admin HTML for editing a module's content records: one form block per stored record,
 * then a blank template block for adding new ones. AddContent reads the module's field definitions
 * once and walks that same list twice. The first pass renders inputs filled from records found by
 * TemplateId. The second pass renders empty inputs whose ids carry no record id. Each field's
 * InputType code picks the control markup. JsArg and JsNumberArg turn stored text into arguments
 * for the inline keyword/URL button script, so that text cannot break out of the quoted onClick
 * attribute.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Web;

using Entity;
using WebSite;

namespace Web.Admin.Content
{
	public partial class ModuleContentAdd : ManageBasePage
	{
		/// <summary>
		/// Returns the markup as one string. The field list's order sets the order of form rows in
		/// both passes. A field's alias, tips and format are written into the markup as they are
		/// stored. If TemplateId is zero or negative, only the toolbar, an empty items container
		/// and the blank template are produced.
		/// </summary>
		private string AddContent(int ModuleId, int TemplateId)
		{
			StringBuilder buStr = new StringBuilder();
			// Becomes true when the module defines a UrlTitle field. Only then does the Title row
			// get the button that fills both Title and UrlTitle.
			bool t = false;
			// This list drives both rendering passes below, so each pass emits the same rows in
			// the same order.
			IList<Module_FieldInfo> fieldList = WebSiteDictionary.GetModuleFieldsList(ModuleId);
			foreach (Module_FieldInfo af in fieldList)
			{
				if (af.FieldName == "UrlTitle") { t = true; }
			}

			buStr.Append(@"
<div class='module-content'>");
			// Hidden inputs that post the module id and name back with the form.
			buStr.Append($@"
<input type='hidden' name='ModuleId' id='ModuleId' value='{ModuleId}' />
<input type='hidden' name='ModuleName' id='ModuleName' value='{WebSiteDictionary.GetModule(ModuleId).ModuleName}' />");
			buStr.Append($@"
<div class='content-list' id='contentlist_{ModuleId}'>");
			// The add button's data-template attribute points, by id, at the content-template
			// block emitted after the record list.
			buStr.Append($@"
	<div class='content-toolbar'>
		<button type='button' class='btn btn-primary btn-content-add' data-module='{ModuleId}' data-template='#contenttemplate_{ModuleId}'><i class='fa fa-plus'></i></button>
	</div>");
			buStr.Append($@"
	<div class='content-items' id='contentitems_{ModuleId}' data-module='{ModuleId}'>");

			if (TemplateId > 0)
			{
				// Loads the records whose ModuleId equals TemplateId, sorted by ParentId
				// ascending. Each returned record becomes one group of form rows.
				var q = Data.Module_Content.Module_Content_Search_IList(100, 100, 1, $"ModuleId={TemplateId}", "ParentId", "ASC");
				foreach (var info in q)
				{
					// Maps field name to the raw stored text for this record. HTML encoding
					// happens later, per control, so the script arguments can apply their own
					// encoding instead.
					Dictionary<string, string> ht = new Dictionary<string, string>();
					if (info != null)
					{
						ht.Add("ParentId", info.ParentId);
						ht.Add("UrlTitle", info.UrlTitle);
						ht.Add("GapYear", info.GapYear);
						ht.Add("CommonIntroduce", info.CommonIntroduce.ToString());

                        ht.Add("ImagesFile", RevertDownFiles(info.ImagesFile));
                        ht.Add("FileTitle", info.FileTitle);
                        ht.Add("CopyFrom", info.CopyFrom);
                        ht.Add("Linkurl", info.Linkurl);
						// Booleans are stored as "1"/"0", so an option list such as "1,0" can
						// match them in select, radio or checkbox fields.
						ht.Add("IsHot", info.IsHot ? "1" : "0");
						ht.Add("IsRecommend", info.IsRecommend ? "1" : "0");
						ht.Add("IsTop", info.IsTop);
						ht.Add("IsRedirect", info.IsRedirect ? "1" : "0");
						// Only the date part is kept. For example, a record created at 14:30 on
						// some day becomes "yyyy-MM-dd" for that day.
						ht.Add("CreateDateTime", info.CreateDateTime.ToString("yyyy-MM-dd"));
						ht.Add("Seotitle", info.Seotitle);
						ht.Add("Seokeywords", info.Seokeywords);
						ht.Add("Seodescription", info.Seodescription);

						// Extra per-record values are added after the built-in columns. A
						// duplicate field name is skipped, so a built-in column always wins over a
						// custom value with the same name.
						foreach (var v in info.Valuelist)
						{
							if (!ht.ContainsKey(v.Valuefield)) { ht.Add(v.Valuefield, v.Valuedescription); }
						}
					}
					else
					{
						ht.Add("CreateDateTime", DateTime.Now.ToString("yyyy-MM-dd"));
					}

					// The counter is incremented before UrlTitle is skipped. If UrlTitle is the
					// first field, no row in this record gets the "first" class.
					int fieldIndex = 0;
					foreach (Module_FieldInfo af in fieldList)
					{
						fieldIndex++;
						// UrlTitle gets no row of its own. Its value is produced through the Title
						// row's button, which targets the UrlTitle element id.
						if (af.FieldName == "UrlTitle") { continue; }

						// The key serves as both name and id, so it must be unique on the page.
						// For example, module 5, record 12, field Title gives "5_12_Title", and
						// the posted name carries both the record and the field.
						string key = $"{ModuleId}_{info.Id}_{af.FieldName}";
						buStr.Append($@"
		<div class='form-group{(fieldIndex == 1 ? " first" : "")}' data-module='{ModuleId}' data-content='{info.Id}'>");
						buStr.Append($@"
			<label class='col-sm-2 control-label'>{af.FieldvAlias}</label>");
						buStr.Append(@"
			<div class='col-sm-10 row'>");
						// Any MaxSize below 1 falls back to 1000 before the upload controls write
						// it into their maxsize attributes.
						if (af.MaxSize < 1) { af.MaxSize = 1000; }
						// The script and rule are placed inside double-quoted attributes. Their
						// double quotes become single quotes so the attribute does not end early.
						string onChange = string.IsNullOrEmpty(af.FieldScript) ? "" : " onchange=\"" + af.FieldScript.Replace("\"", "'") + "\"";
						string rule = string.IsNullOrEmpty(af.FieldRule) ? "" : " data-rule=\"" + af.FieldRule.Replace("\"", "'") + "\"";
						// Builds an inline style only when a dimension is set. For example, Width
						// 200 and Height 0 give " style='width:200px;'", and both zero give an
						// empty string.
						string size = af.Width > 0 || af.Height > 0 ? " style='" + (af.Width > 0 ? "width:" + af.Width + "px;" : "") + (af.Height > 0 ? "height:" + af.Height + "px;" : "") + "'" : "";
						string required = af.AllowNull ? "" : " required='required'";
						// Encoded once here for the plain inputs. Branches that first transform
						// the stored text encode their own result instead of using this value.
						string value = ht.ContainsKey(af.FieldName) ? HttpUtility.HtmlEncode(ht[af.FieldName]) : "";

						switch (af.InputType)
						{
							case "0": //单行输入框
								buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input name='{key}' type='text' id='{key}' value='{value}' class='form-control'{required}{onChange}{rule} />
				</div>");
								// The button reads the Title box, runs focusWords over it with
								// CommonIntroduce and GapYear, writes the result back, then fills
								// the UrlTitle box from the Title input's camel-cased pinyin.
								if (af.FieldName == "Title" && t)
								{
									// CommonIntroduce goes into a single-quoted JS string through
									// JsArg. GapYear goes through JsNumberArg, so a numeric value
									// stays a bare number and any other value becomes a quoted
									// string.
									buStr.Append($@"
				<div class='col-sm-6'>
					<button onClick=""$('#{ModuleId}_{info.Id}_Title').val(focusWords(ClearHTML($('#{ModuleId}_{info.Id}_Title').val()),'{(ht.ContainsKey("CommonIntroduce") ? JsArg(ht["CommonIntroduce"]) : "")}',{(ht.ContainsKey("GapYear") ? JsNumberArg(ht["GapYear"]) : "")}));$('#{ModuleId}_{info.Id}_UrlTitle').val(pinyin.getCamelChars($(this).closest('.form-group').find('input').val()));"" class='btn btn-primary' type='button'><i class='fa fa-cog'></i>&nbsp;智能关键字及URL获取</button>
				</div>");
								}
								break;
							// A Height above zero is used as the row count, not as a pixel height;
							// 0 or less gives 4 rows. The size style may still also set a pixel
							// height.
							case "1": //多行文本框
								buStr.Append($@"
				<div class='col-sm-12'{size}>
					<textarea name='{key}' id='{key}' rows='{(af.Height <= 0 ? "4" : af.Height.ToString())}' class='form-control'{required}{onChange}{rule}>{value}</textarea>
				</div>");
								break;
							// Rich-text editor field. The stored text passes through
							// RevertDownFiles before encoding. Width defaults to 100% and height
							// to 300px.
							case "2":
								buStr.Append($@"
				<div class='col-sm-12'>
					<textarea name='{key}' id='{key}' style='width:{(af.Width > 0 ? af.Width + "px" : "100%")};height:{(af.Height > 0 ? af.Height + "px" : "300px")};' class='form-editor'{required}{onChange}{rule}>{(ht.ContainsKey(af.FieldName) ? HttpUtility.HtmlEncode(RevertDownFiles(ht[af.FieldName])) : "")}</textarea>
				</div>");
								// The script is emitted right after the textarea, so the element
								// already exists when createEditor runs as the page is parsed.
								buStr.Append($@"
				<script type='text/javascript'>createEditor('{key}', document.getElementById('{key}'));</script>");
								break;
							// Code field: a plain textarea marked with form-code for client-side
							// handling. It has no rows default.
							case "3":
								buStr.Append($@"
				<div class='col-sm-12'{size}>
					<textarea name='{key}' id='{key}' class='form-control form-code'{required}{onChange}{rule}>{value}</textarea>
				</div>");
								break;
							// Cases 4, 5 and 15 differ only in the HTML input type (number, email,
							// tel) and in column width.
							case "4":
								buStr.Append($@"
				<div class='col-sm-4'{size}>
					<input class='form-control'{required} name='{key}' id='{key}' type='number' value='{value}'{onChange}{rule} />
				</div>");
								break;
							case "5":
								buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input class='form-control'{required} name='{key}' id='{key}' type='email' value='{value}'{onChange}{rule} />
				</div>");
								break;
							// Cases 6 to 8 share markup and differ by picker class. The field's
							// FieldFormat is passed to the client widget through data-format.
							case "6":
								buStr.Append($@"
				<div class='col-sm-4'{size}>
					<input class='form-control ui-datepicker'{required} name='{key}' id='{key}' type='text' value='{value}' data-format='{af.FieldFormat}'{onChange}{rule} />
				</div>");
								break;
							case "7":
								buStr.Append($@"
				<div class='col-sm-4'{size}>
					<input class='form-control ui-timepicker'{required} name='{key}' id='{key}' type='text' value='{value}' data-format='{af.FieldFormat}'{onChange}{rule} />
				</div>");
								break;
							case "8":
								buStr.Append($@"
				<div class='col-sm-4'{size}>
					<input class='form-control ui-datetimepicker'{required} name='{key}' id='{key}' type='text' value='{value}' data-format='{af.FieldFormat}'{onChange}{rule} />
				</div>");
								break;
							// Single-file upload. The button's upentinput names this field's text
							// box. The stored value is passed through Revert_Attachment and then
							// encoded.
							case "9":
								buStr.Append($@"
				<div class='col-sm-6 input-group'>
					<span class='input-group-btn'>
						<input type='button' class='btn btn-primary btn-file-upload' value='选择文件' upentcallback=""insert_editor_content('@HTML@')"" upentdir='{key}' upentinput='{key}' upentmaxcount=""1"" upentmaxsize='{af.MaxSize}'>
					</span>
				</div>");
								buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input name='{key}' type='text' id='{key}' value='{(ht.ContainsKey(af.FieldName) ? HttpUtility.HtmlEncode(Revert_Attachment(ht[af.FieldName])) : "")}' class='form-control'{required} maxsize='{af.MaxSize}' />
				</div>");
								break;
							// File field with a browse button (foldertype file) and a one-file
							// upload button, both keyed to this field.
							case "10":
								buStr.Append($@"
				<div class='col-sm-12 upload-box' id='{key}_box'>");
								buStr.Append($@"
					<div class='col-sm-6'{size}>
						<input name='{key}' type='text' id='{key}' value='{(ht.ContainsKey(af.FieldName) ? HttpUtility.HtmlEncode(Revert_Attachment(ht[af.FieldName])) : "")}' class='form-control'{required} maxsize='{af.MaxSize}' />
					</div>
					<div class='col-sm-6 input-group'>
						<span class='input-group-btn'>
							<input type='button' class='btn btn-primary btn-file-manages' value='浏览' foldername='{key}' foldertype='file' top='100' left='200' width='800' height='600'>
							<input type='button' class='btn btn-primary btn-file-upload' value='选择文件' upentcallback=""insert_editor_content('@HTML@')"" upentdir='{key}' upentmaxcount=""1"" upentmaxsize='{af.MaxSize}'>
						</span>
					</div>
				</div>");
								break;
							// Image field. It is the same as case 10 except for foldertype image,
							// a different popup position and an upload limit of 20 files.
							case "11":
								buStr.Append($@"
				<div class='col-sm-12 upload-box' id='{key}_box'>");
								buStr.Append($@"
					<div class='col-sm-6'{size}>
						<input name='{key}' type='text' id='{key}' value='{(ht.ContainsKey(af.FieldName) ? HttpUtility.HtmlEncode(Revert_Attachment(ht[af.FieldName])) : "")}' class='form-control'{required} maxsize='{af.MaxSize}' />
					</div>
					<div class='col-sm-6 input-group'>
						<span class='input-group-btn'>
							<input type='button' class='btn btn-primary btn-file-manages' value='浏览' foldername='{key}' foldertype='image' top='30' left='80' width='800' height='600'>
							<input type='button' class='btn btn-primary btn-file-upload' value='批量上传' upentcallback=""insert_editor_content('@HTML@')"" upentdir='{key}' upentmaxcount=""20"" upentmaxsize='{af.MaxSize}'>
						</span>
					</div>
				</div>");
								break;
							case "12":
								{
									// Select list. The leading empty option leaves nothing chosen
									// when the stored value matches no item.
									buStr.Append($@"
				<div class='col-sm-12'>
					<select name='{key}' id='{key}' class='form-control'{required}>");
									buStr.Append(@"
						<option value=''></option>");
									// Items are comma separated, stripped of CRLF and trimmed. For
									// example, "Red,\r\nBlue " gives "Red" and "Blue". The item is
									// encoded like value, so the two encoded strings compare equal
									// when the raw texts match.
									string[] arry = af.OptionList.Split(',');
									for (int i = 0; i < arry.Length; i++)
									{
										string item = HttpUtility.HtmlEncode(arry[i].Replace("\r\n", "").Trim());
										buStr.Append($"<option value='{item}' {(value == item ? "selected" : "")} >{item}</option>");
									}
									buStr.Append(@"
					</select>
				</div>");
								}
								break;
							// Radio buttons. The required attribute on each radio in the group
							// makes choosing one of them mandatory.
							case "13":
								{
									string[] arry = af.OptionList.Split(',');
									for (int i = 0; i < arry.Length; i++)
									{
										string item = HttpUtility.HtmlEncode(arry[i].Replace("\r\n", "").Trim());
										buStr.Append($@"
				<span class='radio-inline'><input type='radio' value='{item}' id='{key}_{i}' name='{key}'{(value == item ? " checked" : "")}{required} /><label for='{key}_{i}'>{item}</label></span>");
									}
								}
								break;
							case "14":
								{
									string[] arry = af.OptionList.Split(',');
									for (int i = 0; i < arry.Length; i++)
									{
										string item = HttpUtility.HtmlEncode(arry[i].Replace("\r\n", "").Trim());
										// Wrapping both sides in commas matches whole items only.
										// For example, value "a,bc" becomes ",a,bc,", which
										// contains ",bc," but not ",b,".
										bool isChecked = ("," + value + ",").IndexOf("," + item + ",") > -1;
										buStr.Append($@"
				<span class='checkbox-inline'><input type='checkbox' value='{item}' id='{key}_{i}' name='{key}'{(isChecked ? " checked" : "")} /><label for='{key}_{i}'>{item}</label></span>");
									}
								}
								break;
							case "15":
								buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input class='form-control'{required} name='{key}' id='{key}' type='tel' value='{value}'{onChange}{rule} />
				</div>");
								break;
							// Free-text box plus a helper select. The select has no name
							// attribute, so it is not posted, and its onchange only copies the
							// chosen option into the text box.
							case "16":
								{
									buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input name='{key}' type='text' id='{key}' value='{value}' class='form-control'{required}{onChange}{rule} />
				</div>");
									buStr.Append($@"
				<div class='col-sm-6'>
					<select id='{key}_select' class='form-control' data-for='{key}' onchange=""$('#{key}').val(this.value);"">");
									string[] arry = af.OptionList.Split(',');
									buStr.Append(@"
						<option value=''></option>");
									for (int i = 0; i < arry.Length; i++)
									{
										string item = HttpUtility.HtmlEncode(arry[i].Replace("\r\n", "").Trim());
										buStr.Append($"<option value='{item}' {(value == item ? "selected" : "")} >{item}</option>");
									}
									buStr.Append(@"
					</select>
				</div>");
								}
								break;
							// Cases 17 and 18 keep the value in a hidden input posted under the
							// key. The visible span receives the same value through data-color or
							// data-point for the client picker.
							case "17":
								buStr.Append($@"
				<div class='col-sm-6'>
					<input type='hidden' name='{key}' id='{key}' value='{value}' />
					<span class='color-picker' data-color='{value}' title='{af.FieldvAlias}'></span>
				</div>");
								break;
							case "18":
								buStr.Append($@"
				<div class='col-sm-6'>
					<input type='hidden' name='{key}' id='{key}' value='{value}' />
					<span class='map-picker' data-point='{value}' title='{af.FieldvAlias}'></span>
				</div>");
								break;
						}

						// Tips are written after the control, inside the same column block.
						if (!string.IsNullOrEmpty(af.VFieldsTips))
						{
							buStr.Append($@"
				<div class='col-sm-12 tips'>{af.VFieldsTips}</div>");
						}
						buStr.Append(@"
			</div>");
						buStr.Append(@"
		</div>
");
					}
				}
			}

			// Closes the items container and the content list, then opens the template block that
			// the add button's data-template selector points at.
			buStr.Append($@"
	</div>
</div>
<div class='content-template' id='contenttemplate_{ModuleId}'>");
			// Starts empty and nothing adds to it, so every template control below renders without
			// a prefilled value.
			Dictionary<string, string> blank = new Dictionary<string, string>();
			int blankIndex = 0;
			foreach (Module_FieldInfo af in fieldList)
			{
				blankIndex++;
				if (af.FieldName == "UrlTitle") { continue; }

				// Template keys have no record id. For example, module 5 and field Title give
				// "5_Title", unlike the "5_12_Title" form used for stored records.
				string key = $"{ModuleId}_{af.FieldName}";
				buStr.Append($@"
	<div class='form-group{(blankIndex == 1 ? " first" : "")}'>");
				buStr.Append($@"
		<label class='col-sm-2 control-label'>{af.FieldvAlias}</label>");
				buStr.Append(@"
		<div class='col-sm-10 row'>");
				// Same MaxSize fallback and attribute building as in the record pass, repeated
				// because the template is rendered from the same field list.
				if (af.MaxSize < 1) { af.MaxSize = 1000; }
				string onChange = string.IsNullOrEmpty(af.FieldScript) ? "" : " onchange=\"" + af.FieldScript.Replace("\"", "'") + "\"";
				string rule = string.IsNullOrEmpty(af.FieldRule) ? "" : " data-rule=\"" + af.FieldRule.Replace("\"", "'") + "\"";
				string size = af.Width > 0 || af.Height > 0 ? " style='" + (af.Width > 0 ? "width:" + af.Width + "px;" : "") + (af.Height > 0 ? "height:" + af.Height + "px;" : "") + "'" : "";
				string required = af.AllowNull ? "" : " required='required'";
				string value = blank.ContainsKey(af.FieldName) ? blank[af.FieldName] : "";

				switch (af.InputType)
				{
					case "0": //单行输入框
						buStr.Append($@"
			<div class='col-sm-6'{size}>
				<input name='{key}' type='text' id='{key}' value='{value}' class='form-control'{required}{onChange}{rule} />
			</div>");
						// Same keyword/URL button as in the record pass, but it targets the
						// template ids "{ModuleId}_Title" and "{ModuleId}_UrlTitle".
						if (af.FieldName == "Title" && t)
						{
							buStr.Append($@"
			<div class='col-sm-6'>
				<button onClick=""$('#{ModuleId}_Title').val(focusWords(ClearHTML($('#{ModuleId}_Title').val()),'{(blank.ContainsKey("CommonIntroduce") ? blank["CommonIntroduce"] : "")}',{(blank.ContainsKey("GapYear") ? blank["GapYear"] : "")}));$('#{ModuleId}_UrlTitle').val(pinyin.getCamelChars($(this).closest('.form-group').find('input').val()));"" class='btn btn-primary' type='button'><i class='fa fa-cog'></i>&nbsp;智能关键字及URL获取</button>
			</div>");
						}
						break;
					case "1": //多行文本框
						buStr.Append($@"
			<div class='col-sm-12'{size}>
				<textarea name='{key}' id='{key}' rows='{(af.Height <= 0 ? "4" : af.Height.ToString())}' class='form-control'{required}{onChange}{rule}>{value}</textarea>
			</div>");
						break;
					// Rich-text editor in the template. The createEditor call is again emitted
					// right after its textarea.
					case "2":
						buStr.Append($@"
			<div class='col-sm-12'>
				<textarea name='{key}' id='{key}' style='width:{(af.Width > 0 ? af.Width + "px" : "100%")};height:{(af.Height > 0 ? af.Height + "px" : "300px")};' class='form-editor'{required}{onChange}{rule}>{(blank.ContainsKey(af.FieldName) ? RevertDownFiles(blank[af.FieldName]) : "")}</textarea>
			</div>");
						buStr.Append($@"
			<script type='text/javascript'>createEditor('{key}', document.getElementById('{key}'));</script>");
						break;
					case "3":
						buStr.Append($@"
			<div class='col-sm-12'{size}>
				<textarea name='{key}' id='{key}' class='form-control form-code'{required}{onChange}{rule}>{value}</textarea>
			</div>");
						break;
					case "4":
						buStr.Append($@"
			<div class='col-sm-4'{size}>
				<input class='form-control'{required} name='{key}' id='{key}' type='number' value='{value}'{onChange}{rule} />
			</div>");
						break;
					case "5":
						buStr.Append($@"
			<div class='col-sm-6'{size}>
				<input class='form-control'{required} name='{key}' id='{key}' type='email' value='{value}'{onChange}{rule} />
			</div>");
						break;
					case "6":
						buStr.Append($@"
			<div class='col-sm-4'{size}>
				<input class='form-control ui-datepicker'{required} name='{key}' id='{key}' type='text' value='{value}' data-format='{af.FieldFormat}'{onChange}{rule} />
			</div>");
						break;
					case "7":
						buStr.Append($@"
			<div class='col-sm-4'{size}>
				<input class='form-control ui-timepicker'{required} name='{key}' id='{key}' type='text' value='{value}' data-format='{af.FieldFormat}'{onChange}{rule} />
			</div>");
						break;
					case "8":
						buStr.Append($@"
			<div class='col-sm-4'{size}>
				<input class='form-control ui-datetimepicker'{required} name='{key}' id='{key}' type='text' value='{value}' data-format='{af.FieldFormat}'{onChange}{rule} />
			</div>");
						break;
					// Upload, file and image cases mirror the record pass, with keys that carry no
					// record id.
					case "9":
						buStr.Append($@"
			<div class='col-sm-6 input-group'>
				<span class='input-group-btn'>
					<input type='button' class='btn btn-primary btn-file-upload' value='选择文件' upentcallback=""insert_editor_content('@HTML@')"" upentdir='{key}' upentinput='{key}' upentmaxcount=""1"" upentmaxsize='{af.MaxSize}'>
				</span>
			</div>");
						buStr.Append($@"
			<div class='col-sm-6'{size}>
				<input name='{key}' type='text' id='{key}' value='{(blank.ContainsKey(af.FieldName) ? Revert_Attachment(blank[af.FieldName]) : "")}' class='form-control'{required} maxsize='{af.MaxSize}' />
			</div>");
						break;
					case "10":
						buStr.Append($@"
			<div class='col-sm-12 upload-box' id='{key}_box'>");
						buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input name='{key}' type='text' id='{key}' value='{(blank.ContainsKey(af.FieldName) ? Revert_Attachment(blank[af.FieldName]) : "")}' class='form-control'{required} maxsize='{af.MaxSize}' />
				</div>
				<div class='col-sm-6 input-group'>
					<span class='input-group-btn'>
						<input type='button' class='btn btn-primary btn-file-manages' value='浏览' foldername='{key}' foldertype='file' top='100' left='200' width='800' height='600'>
						<input type='button' class='btn btn-primary btn-file-upload' value='选择文件' upentcallback=""insert_editor_content('@HTML@')"" upentdir='{key}' upentmaxcount=""1"" upentmaxsize='{af.MaxSize}'>
					</span>
				</div>
			</div>");
						break;
					case "11":
						buStr.Append($@"
			<div class='col-sm-12 upload-box' id='{key}_box'>");
						buStr.Append($@"
				<div class='col-sm-6'{size}>
					<input name='{key}' type='text' id='{key}' value='{(blank.ContainsKey(af.FieldName) ? Revert_Attachment(blank[af.FieldName]) : "")}' class='form-control'{required} maxsize='{af.MaxSize}' />
				</div>
				<div class='col-sm-6 input-group'>
					<span class='input-group-btn'>
						<input type='button' class='btn btn-primary btn-file-manages' value='浏览' foldername='{key}' foldertype='image' top='30' left='80' width='800' height='600'>
						<input type='button' class='btn btn-primary btn-file-upload' value='批量上传' upentcallback=""insert_editor_content('@HTML@')"" upentdir='{key}' upentmaxcount=""20"" upentmaxsize='{af.MaxSize}'>
					</span>
				</div>
			</div>");
						break;
					// Choice fields split OptionList the same way as in the record pass. Because
					// value is empty here, only an item that is itself empty would be marked
					// selected or checked.
					case "12":
						{
							buStr.Append($@"
			<div class='col-sm-12'>
				<select name='{key}' id='{key}' class='form-control'{required}>");
							buStr.Append(@"
					<option value=''></option>");
							string[] arry = af.OptionList.Split(',');
							for (int i = 0; i < arry.Length; i++)
							{
								string item = arry[i].Replace("\r\n", "").Trim();
								buStr.Append($"<option value='{item}' {(value == item ? "selected" : "")} >{item}</option>");
							}
							buStr.Append(@"
				</select>
			</div>");
						}
						break;
					case "13":
						{
							string[] arry = af.OptionList.Split(',');
							for (int i = 0; i < arry.Length; i++)
							{
								string item = arry[i].Replace("\r\n", "").Trim();
								buStr.Append($@"
			<span class='radio-inline'><input type='radio' value='{item}' id='{key}_{i}' name='{key}'{(value == item ? " checked" : "")}{required} /><label for='{key}_{i}'>{item}</label></span>");
							}
						}
						break;
					case "14":
						{
							string[] arry = af.OptionList.Split(',');
							for (int i = 0; i < arry.Length; i++)
							{
								string item = arry[i].Replace("\r\n", "").Trim();
								bool isChecked = ("," + value + ",").IndexOf("," + item + ",") > -1;
								buStr.Append($@"
			<span class='checkbox-inline'><input type='checkbox' value='{item}' id='{key}_{i}' name='{key}'{(isChecked ? " checked" : "")} /><label for='{key}_{i}'>{item}</label></span>");
							}
						}
						break;
					case "15":
						buStr.Append($@"
			<div class='col-sm-6'{size}>
				<input class='form-control'{required} name='{key}' id='{key}' type='tel' value='{value}'{onChange}{rule} />
			</div>");
						break;
					case "16":
						{
							buStr.Append($@"
			<div class='col-sm-6'{size}>
				<input name='{key}' type='text' id='{key}' value='{value}' class='form-control'{required}{onChange}{rule} />
			</div>");
							buStr.Append($@"
			<div class='col-sm-6'>
				<select id='{key}_select' class='form-control' data-for='{key}' onchange=""$('#{key}').val(this.value);"">");
							string[] arry = af.OptionList.Split(',');
							buStr.Append(@"
					<option value=''></option>");
							for (int i = 0; i < arry.Length; i++)
							{
								string item = arry[i].Replace("\r\n", "").Trim();
								buStr.Append($"<option value='{item}' {(value == item ? "selected" : "")} >{item}</option>");
							}
							buStr.Append(@"
				</select>
			</div>");
						}
						break;
					case "17":
						buStr.Append($@"
			<div class='col-sm-6'>
				<input type='hidden' name='{key}' id='{key}' value='{value}' />
				<span class='color-picker' data-color='{value}' title='{af.FieldvAlias}'></span>
			</div>");
						break;
					case "18":
						buStr.Append($@"
			<div class='col-sm-6'>
				<input type='hidden' name='{key}' id='{key}' value='{value}' />
				<span class='map-picker' data-point='{value}' title='{af.FieldvAlias}'></span>
			</div>");
						break;
				}

				if (!string.IsNullOrEmpty(af.VFieldsTips))
				{
					buStr.Append($@"
			<div class='col-sm-12 tips'>{af.VFieldsTips}</div>");
				}
				buStr.Append(@"
		</div>");
				buStr.Append(@"
	</div>
");
			}
			// Closes the template block and the outer module-content wrapper opened at the start.
			buStr.Append(@"
</div>
</div>
");

			return buStr.ToString();
		}

		/// <summary>
		/// Makes text usable inside a single-quoted JS string that sits in an HTML attribute.
		/// JavaScriptStringEncode escapes quotes and control characters for JS, then
		/// HtmlAttributeEncode escapes the result for the attribute.
		/// </summary>
		private static string JsArg(string s)
		{
			return HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(s));
		}

		/// <summary>
		/// Returns s unchanged when it is null, empty or parses as an invariant-culture number. For
		/// example, "3" and "1.5e2" stay bare. Any other text, such as "abc", comes back as the
		/// quoted literal 'abc' with JsArg encoding.
		/// </summary>
		private static string JsNumberArg(string s)
		{
			double d;
			if (string.IsNullOrEmpty(s) || double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) { return s; }
			return "'" + JsArg(s) + "'";
		}
	}
}
