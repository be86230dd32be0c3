/*
 * Renders an HTML fragment of form controls for a label, prefilled from settings stored as XML in
 * the label. GetContentInputHtml first reads one XML node's attributes into local numbers and
 * strings, with fixed defaults when there is no label or no such node. It then walks a fixed key
 * list and emits one block per key: a shared opening, a title, a control, a tip and a shared
 * closing. The control is picked by the key's position in a second list, and each control shows
 * the one parsed value tied to that position. Every fixed piece of markup and every name comes
 * from StringTable by numeric id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Entity;
using System.Xml;
using System.Web.Caching;
using System.Text;

namespace Web.Admin.Content
{
    public partial class LabelDiyAdd : ManageBasePage
    {
        /// <summary>
        /// Returns markup only and changes no page state, so it can be called for a new label (null
        /// model) or an existing one. The result depends only on the model's XML, the fixed tables
        /// and whatever BindListChannel returns.
        /// </summary>
        protected string GetContentInputHtml(LabelInfo model)
        {
            // A null model skips all parsing, so every control is built from the defaults below.
            bool hasModel = model != null;
            // -1 is the "nothing loaded" channel value. It is passed on as the string "-1" to
            // BindListChannel when no model or node supplies a channel.
            int channelId = -1;
            // Both start at -1, which lies outside the 0..20 range the two number lists emit. So
            // with no saved value, neither list marks an option. For example, selectedNumber stays
            // -1 and none of options 0 through 20 gets the extra fragment.
            int selectedNumber = -1, showNumber = -1;
            // Ten integer settings, each written straight into one control's markup. With no
            // model, each control shows 0.
            int value1 = 0, value2 = 0, value3 = 0, value4 = 0, value5 = 0,
                value6 = 0, value7 = 0, value8 = 0, value9 = 0, value10 = 0;
            // Sixteen string settings. Some are written into text controls through HtmlEncode;
            // others are only compared with fixed option values to decide which choice is marked.
            string text1 = "", text2 = "", text3 = "", text4 = "", text5 = "", text6 = "",
                text7 = "", text8 = "", text9 = "", text10 = "", text11 = "", text12 = "",
                text13 = "", text14 = "", text15 = "", text16 = "";
            // Parsing happens only for an existing label. Its result is kept in the locals above,
            // which the rendering loop reads later.
            if (hasModel)
            {
                // The empty catch makes any parse failure silent. Attributes assigned before the
                // failing one keep their parsed values, and every later one keeps its default.
                // Because the channel is read first, a channel attribute that Convert.ToInt32
                // cannot convert (for example a non-numeric string, which raises FormatException)
                // leaves all other settings at their defaults.
                try
                {
                    XmlDocumentExtender doc = new XmlDocumentExtender();
                    doc.LoadXml(model.LblXml);
                    // All settings are read from attributes of this single node. The node path is
                    // a fixed table entry.
                    XmlNode node = (XmlNode)doc.SelectSingleNode(StringTable.Get(349502));
                    // Without the node, nothing is read and the defaults from the declarations
                    // stay in force.
                    if (node != null)
                    {
                        // Convert.ToInt32 is used here with no fallback, unlike the two number
                        // settings below it. So a failure at this step falls into the catch before
                        // anything else is read.
                        channelId = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349528)));
                        // These two go through BLL.Util.GetIntParam with -1 passed as the fallback
                        // argument, matching their declared defaults. The attribute name used for
                        // showNumber is the same table entry as inputKeys[3], the key of the row
                        // that renders the showNumber list.
                        selectedNumber = BLL.Util.GetIntParam(doc.GetAttrValue(node, StringTable.Get(349550)), -1);
                        showNumber = BLL.Util.GetIntParam(doc.GetAttrValue(node, StringTable.Get(352528)), -1);
                        // value1 through value10 are read in order with plain Convert.ToInt32, so
                        // the first one that fails to convert stops everything after it, including
                        // all sixteen strings.
                        value1 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349568)));
                        value2 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349588)));
                        value3 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349608)));
                        value4 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349632)));
                        value5 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349650)));
                        value6 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349666)));
                        value7 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349680)));
                        value8 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349706)));
                        value9 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349732)));
                        value10 = Convert.ToInt32(doc.GetAttrValue(node, StringTable.Get(349756)));
                        // The strings are read by casting the attribute value to string. Their
                        // attribute ids do not run in the same order as the controls that use
                        // them; for example text10 feeds case 4 and text1 feeds case 10.
                        text1 = (string)doc.GetAttrValue(node, StringTable.Get(349778));
                        text2 = (string)doc.GetAttrValue(node, StringTable.Get(349796));
                        text3 = (string)doc.GetAttrValue(node, StringTable.Get(349812));
                        text4 = (string)doc.GetAttrValue(node, StringTable.Get(349834));
                        text5 = (string)doc.GetAttrValue(node, StringTable.Get(349848));
                        text6 = (string)doc.GetAttrValue(node, StringTable.Get(349864));
                        text7 = (string)doc.GetAttrValue(node, StringTable.Get(349878));
                        text8 = (string)doc.GetAttrValue(node, StringTable.Get(349900));
                        text9 = (string)doc.GetAttrValue(node, StringTable.Get(349924));
                        text10 = (string)doc.GetAttrValue(node, StringTable.Get(349946));
                        text11 = (string)doc.GetAttrValue(node, StringTable.Get(349960));
                        text12 = (string)doc.GetAttrValue(node, StringTable.Get(349974));
                        text13 = (string)doc.GetAttrValue(node, StringTable.Get(349998));
                        text14 = (string)doc.GetAttrValue(node, StringTable.Get(350012));
                        text15 = (string)doc.GetAttrValue(node, StringTable.Get(350030));
                        text16 = (string)doc.GetAttrValue(node, StringTable.Get(350068));
                    }
                }
                catch
                {
                }
            }
            // One builder collects every row. The method returns its contents unchanged at the
            // end.
            StringBuilder sbHtml = new StringBuilder();
            // The rows to render, in display order. There are 29 entries, and titles and tips are
            // read at the same index, so all three arrays must keep the same length and order.
            string[] keys = new string[] {
                StringTable.Get(350086), StringTable.Get(350108), StringTable.Get(350116), StringTable.Get(350126),
                StringTable.Get(350140), StringTable.Get(350154), StringTable.Get(350178), StringTable.Get(350192),
                StringTable.Get(350210), StringTable.Get(350248), StringTable.Get(350266), StringTable.Get(350286),
                StringTable.Get(350306), StringTable.Get(350330), StringTable.Get(350346), StringTable.Get(350364),
                StringTable.Get(350386), StringTable.Get(350400), StringTable.Get(350416), StringTable.Get(350432),
                StringTable.Get(350446), StringTable.Get(350460), StringTable.Get(350486), StringTable.Get(350512),
                StringTable.Get(350536), StringTable.Get(350558), StringTable.Get(350580), StringTable.Get(350604),
                StringTable.Get(350626) };
            // Row titles, parallel to keys. titles[i] labels the row for keys[i].
            string[] titles = new string[] {
                StringTable.Get(350644), StringTable.Get(350656), StringTable.Get(350670), StringTable.Get(350684),
                StringTable.Get(350696), StringTable.Get(350704), StringTable.Get(350712), StringTable.Get(350720),
                StringTable.Get(350728), StringTable.Get(350740), StringTable.Get(350748), StringTable.Get(350760),
                StringTable.Get(350772), StringTable.Get(350784), StringTable.Get(350796), StringTable.Get(350804),
                StringTable.Get(350812), StringTable.Get(350828), StringTable.Get(350844), StringTable.Get(350856),
                StringTable.Get(350868), StringTable.Get(350884), StringTable.Get(350898), StringTable.Get(350912),
                StringTable.Get(350926), StringTable.Get(350940), StringTable.Get(350970), StringTable.Get(351000),
                StringTable.Get(351030) };
            // Row tips, parallel to keys. tips[i] is appended after the control of row i.
            string[] tips = new string[] {
                StringTable.Get(351042), StringTable.Get(351100), StringTable.Get(351218), StringTable.Get(351306),
                StringTable.Get(351328), StringTable.Get(351358), StringTable.Get(351388), StringTable.Get(351418),
                StringTable.Get(351452), StringTable.Get(351478), StringTable.Get(351496), StringTable.Get(351546),
                StringTable.Get(351596), StringTable.Get(351658), StringTable.Get(351706), StringTable.Get(351768),
                StringTable.Get(351790), StringTable.Get(351820), StringTable.Get(351856), StringTable.Get(351882),
                StringTable.Get(351908), StringTable.Get(351938), StringTable.Get(352022), StringTable.Get(352106),
                StringTable.Get(352134), StringTable.Get(352162), StringTable.Get(352198), StringTable.Get(352234),
                StringTable.Get(352266) };
            // Maps a key to the switch case below through its index: inputKeys[n] selects case n.
            // It has 30 entries, one more than keys, and a key's position here does not need to
            // match its position in keys.
            string[] inputKeys = new string[] {
                StringTable.Get(352470), StringTable.Get(352492), StringTable.Get(352520), StringTable.Get(352528),
                StringTable.Get(352538), StringTable.Get(352552), StringTable.Get(352566), StringTable.Get(352590),
                StringTable.Get(352604), StringTable.Get(352622), StringTable.Get(352660), StringTable.Get(352678),
                StringTable.Get(352698), StringTable.Get(352718), StringTable.Get(352742), StringTable.Get(352758),
                StringTable.Get(352776), StringTable.Get(352798), StringTable.Get(352812), StringTable.Get(352828),
                StringTable.Get(352844), StringTable.Get(352858), StringTable.Get(352872), StringTable.Get(352898),
                StringTable.Get(352924), StringTable.Get(352948), StringTable.Get(352970), StringTable.Get(352992),
                StringTable.Get(353016), StringTable.Get(353038) };
            // Each pass emits one complete row: the opening fragments, the title, the control
            // chosen by the switch, the tip and the closing fragments.
            for (int count = 0; count < keys.Length; count++)
            {
                // These three opening fragments are the same for every row. Only the title between
                // them varies, and it is appended as is, without encoding.
                sbHtml.Append(StringTable.Get(352288));
                sbHtml.Append(StringTable.Get(352336) + titles[count] + StringTable.Get(352396));
                sbHtml.Append(StringTable.Get(352416));
                // Array.IndexOf returns -1 for a key not found in inputKeys. No case handles -1,
                // so such a row gets its title and tip but no control. It also returns the first
                // match, so a key present twice in inputKeys always maps to the lower index.
                switch (Array.IndexOf(inputKeys, keys[count]))
                {
                    // Channel row: the markup produced by BindListChannel for the loaded channelId
                    // is wrapped between two fixed opening fragments and one closing fragment.
                    case 0:
                        sbHtml.Append(StringTable.Get(353056));
                        sbHtml.Append(StringTable.Get(353140));
                        sbHtml.Append(BindListChannel(channelId.ToString()));
                        sbHtml.Append(StringTable.Get(353204));
                        break;
                    // This key deliberately emits no control, leaving the row with only its title
                    // and tip.
                    case 1:
                        break;
                    // A list of numbers 0 through 20. The option equal to selectedNumber gets the
                    // extra marking fragment.
                    case 2:
                        sbHtml.Append(StringTable.Get(353226));
                        sbHtml.Append(StringTable.Get(353282));
                        // Inclusive bound: 21 options, from 0 to 20. A saved value above 20 or
                        // below 0 leaves every option unmarked.
                        for (int number = 0; number <= 20; number++)
                        {
                            // Each option writes the number twice, as the value and as the visible
                            // text. The marking fragment goes between them only on a match. For
                            // example, a selectedNumber of 5 marks the sixth option.
                            sbHtml.Append(StringTable.Get(353346) + number + StringTable.Get(353380)
                                + (number == selectedNumber ? StringTable.Get(353386) : "")
                                + StringTable.Get(353408) + number + StringTable.Get(353414));
                        }
                        sbHtml.Append(StringTable.Get(353436));
                        break;
                    // Same 0..20 list built with its own fragments, marked from showNumber instead
                    // of selectedNumber.
                    case 3:
                        sbHtml.Append(StringTable.Get(353460));
                        sbHtml.Append(StringTable.Get(353520));
                        for (int number = 0; number <= 20; number++)
                        {
                            sbHtml.Append(StringTable.Get(353584) + number + StringTable.Get(353618)
                                + (number == showNumber ? StringTable.Get(353624) : "")
                                + StringTable.Get(353646) + number + StringTable.Get(353652));
                        }
                        sbHtml.Append(StringTable.Get(353674));
                        break;
                    // A fixed four-choice list. The choice whose value equals text10 exactly (an
                    // ordinal string comparison) is marked.
                    case 4:
                        {
                            sbHtml.Append(StringTable.Get(353698));
                            // optionValues and optionTexts are parallel. Index i pairs a submitted
                            // value with its visible label, so adding a choice means adding to
                            // both arrays.
                            string[] optionValues = new string[] { StringTable.Get(353766), StringTable.Get(353778), StringTable.Get(353798), StringTable.Get(353832) };
                            string[] optionTexts = new string[] { StringTable.Get(353842), StringTable.Get(353858), StringTable.Get(353880), StringTable.Get(353912) };
                            // When text10 matches none of the four values, no choice is marked.
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(353928) + optionValues[option] + StringTable.Get(353962)
                                    + (text10 == optionValues[option] ? StringTable.Get(353970) : "")
                                    + StringTable.Get(353992) + optionTexts[option] + StringTable.Get(353998));
                            }
                            sbHtml.Append(StringTable.Get(354020));
                        }
                        break;
                    // Cases 5 through 9 each emit a single control. The middle fragment is
                    // inserted only when the matching string (text11 through text15) equals one
                    // fixed table value.
                    case 5:
                        sbHtml.Append(StringTable.Get(354042) + (text11 == StringTable.Get(354140) ? StringTable.Get(354152) : "") + StringTable.Get(354172));
                        break;
                    case 6:
                        sbHtml.Append(StringTable.Get(354274) + (text12 == StringTable.Get(354382) ? StringTable.Get(354394) : "") + StringTable.Get(354414));
                        break;
                    case 7:
                        sbHtml.Append(StringTable.Get(354536) + (text13 == StringTable.Get(354634) ? StringTable.Get(354646) : "") + StringTable.Get(354666));
                        break;
                    case 8:
                        sbHtml.Append(StringTable.Get(354768) + (text14 == StringTable.Get(354870) ? StringTable.Get(354882) : "") + StringTable.Get(354902));
                        break;
                    case 9:
                        sbHtml.Append(StringTable.Get(355012) + (text15 == StringTable.Get(355134) ? StringTable.Get(355146) : "") + StringTable.Get(355166));
                        break;
                    // Five-choice list, marked by comparing text1 with each value.
                    case 10:
                        {
                            sbHtml.Append(StringTable.Get(355320));
                            string[] optionValues = new string[] { StringTable.Get(355396), StringTable.Get(355414), StringTable.Get(355440), StringTable.Get(355458), StringTable.Get(355484) };
                            string[] optionTexts = new string[] { StringTable.Get(355500), StringTable.Get(355512), StringTable.Get(355528), StringTable.Get(355544), StringTable.Get(355560) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(355568) + optionValues[option] + StringTable.Get(355602)
                                    + (text1 == optionValues[option] ? StringTable.Get(355610) : "")
                                    + StringTable.Get(355632) + optionTexts[option] + StringTable.Get(355638));
                            }
                            sbHtml.Append(StringTable.Get(355660));
                        }
                        break;
                    // Cases 11 to 13 write value1 to value3 into their controls as decimal
                    // integers. Integers need no encoding, unlike the free-text cases.
                    case 11:
                        sbHtml.Append(StringTable.Get(355682) + value1 + StringTable.Get(355834));
                        break;
                    case 12:
                        sbHtml.Append(StringTable.Get(355924) + value2 + StringTable.Get(356076));
                        break;
                    case 13:
                        sbHtml.Append(StringTable.Get(356164) + value3 + StringTable.Get(356324));
                        break;
                    // Four-choice list, marked from text2.
                    case 14:
                        {
                            sbHtml.Append(StringTable.Get(356414));
                            string[] optionValues = new string[] { StringTable.Get(356486), StringTable.Get(356500), StringTable.Get(356512), StringTable.Get(356520) };
                            string[] optionTexts = new string[] { StringTable.Get(356532), StringTable.Get(356550), StringTable.Get(356566), StringTable.Get(356578) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(356592) + optionValues[option] + StringTable.Get(356626)
                                    + (text2 == optionValues[option] ? StringTable.Get(356632) : "")
                                    + StringTable.Get(356654) + optionTexts[option] + StringTable.Get(356660));
                            }
                            sbHtml.Append(StringTable.Get(356682));
                        }
                        break;
                    // Numeric control showing value4.
                    case 15:
                        sbHtml.Append(StringTable.Get(356704) + value4 + StringTable.Get(356852));
                        break;
                    // Two-choice list behind two opening fragments, marked from text3.
                    case 16:
                        {
                            sbHtml.Append(StringTable.Get(356942));
                            sbHtml.Append(StringTable.Get(357026));
                            string[] optionValues = new string[] { StringTable.Get(357086), StringTable.Get(357106) };
                            string[] optionTexts = new string[] { StringTable.Get(357130), StringTable.Get(357138) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(357146) + optionValues[option] + StringTable.Get(357180)
                                    + (text3 == optionValues[option] ? StringTable.Get(357186) : "")
                                    + StringTable.Get(357208) + optionTexts[option] + StringTable.Get(357214));
                            }
                            sbHtml.Append(StringTable.Get(357236));
                        }
                        break;
                    // Free text from the XML goes through HtmlEncode before being placed in the
                    // markup, so quotes and angle brackets in the saved value cannot end the
                    // surrounding fragment early.
                    case 17:
                        sbHtml.Append(StringTable.Get(357258) + HttpUtility.HtmlEncode(text4) + StringTable.Get(357398));
                        break;
                    // text5 is used twice in this row: HtmlEncoded as the content of a text
                    // control, and compared as is with four fixed values to mark one choice in the
                    // list that follows.
                    case 18:
                        {
                            // The encoded copy is only for display. The comparison below uses the
                            // raw text5, so a value containing characters that HtmlEncode changes
                            // still matches on its unencoded form.
                            sbHtml.Append(StringTable.Get(357432) + HttpUtility.HtmlEncode(text5) + StringTable.Get(357576));
                            sbHtml.Append(StringTable.Get(357610));
                            sbHtml.Append(StringTable.Get(357796));
                            string[] optionValues = new string[] { StringTable.Get(357856), StringTable.Get(357870), StringTable.Get(357886), StringTable.Get(357904) };
                            string[] optionTexts = new string[] { StringTable.Get(357916), StringTable.Get(357930), StringTable.Get(357946), StringTable.Get(357964) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                // A choice is marked only when text5 equals its value exactly. A
                                // typed text that equals none of them leaves the list unmarked.
                                sbHtml.Append(StringTable.Get(357976) + optionValues[option] + StringTable.Get(358010)
                                    + (text5 == optionValues[option] ? StringTable.Get(358016) : "")
                                    + StringTable.Get(358038) + optionTexts[option] + StringTable.Get(358044));
                            }
                            sbHtml.Append(StringTable.Get(358066));
                            sbHtml.Append(StringTable.Get(358126));
                        }
                        break;
                    // Cases 19 and 20 show value5 and value6, built the same way as the other
                    // integer controls.
                    case 19:
                        sbHtml.Append(StringTable.Get(358148) + value5 + StringTable.Get(358292));
                        break;
                    case 20:
                        sbHtml.Append(StringTable.Get(358384) + value6 + StringTable.Get(358524));
                        break;
                    // Three-choice list marked from text6.
                    case 21:
                        {
                            sbHtml.Append(StringTable.Get(358616));
                            sbHtml.Append(StringTable.Get(358684));
                            string[] optionValues = new string[] { StringTable.Get(358744), StringTable.Get(358760), StringTable.Get(358772) };
                            string[] optionTexts = new string[] { StringTable.Get(358786), StringTable.Get(358794), StringTable.Get(358802) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(358810) + optionValues[option] + StringTable.Get(358844)
                                    + (text6 == optionValues[option] ? StringTable.Get(358850) : "")
                                    + StringTable.Get(358872) + optionTexts[option] + StringTable.Get(358878));
                            }
                            sbHtml.Append(StringTable.Get(358900));
                        }
                        break;
                    // Cases 22 to 25 show value7 to value10, one integer control each.
                    case 22:
                        sbHtml.Append(StringTable.Get(358922) + value7 + StringTable.Get(359086));
                        break;
                    case 23:
                        sbHtml.Append(StringTable.Get(359178) + value8 + StringTable.Get(359342));
                        break;
                    case 24:
                        sbHtml.Append(StringTable.Get(359434) + value9 + StringTable.Get(359594));
                        break;
                    case 25:
                        sbHtml.Append(StringTable.Get(359686) + value10 + StringTable.Get(359842));
                        break;
                    // Three-choice list marked from text7.
                    case 26:
                        {
                            sbHtml.Append(StringTable.Get(359934));
                            sbHtml.Append(StringTable.Get(360018));
                            string[] optionValues = new string[] { StringTable.Get(360078), StringTable.Get(360094), StringTable.Get(360106) };
                            string[] optionTexts = new string[] { StringTable.Get(360120), StringTable.Get(360128), StringTable.Get(360136) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(360144) + optionValues[option] + StringTable.Get(360178)
                                    + (text7 == optionValues[option] ? StringTable.Get(360184) : "")
                                    + StringTable.Get(360206) + optionTexts[option] + StringTable.Get(360212));
                            }
                            sbHtml.Append(StringTable.Get(360234));
                        }
                        break;
                    // Four-choice list marked from text8.
                    case 27:
                        {
                            sbHtml.Append(StringTable.Get(360256));
                            sbHtml.Append(StringTable.Get(360344));
                            string[] optionValues = new string[] { StringTable.Get(360404), StringTable.Get(360424), StringTable.Get(360434), StringTable.Get(360450) };
                            string[] optionTexts = new string[] { StringTable.Get(360466), StringTable.Get(360474), StringTable.Get(360482), StringTable.Get(360490) };
                            for (int option = 0; option < optionValues.Length; option++)
                            {
                                sbHtml.Append(StringTable.Get(360498) + optionValues[option] + StringTable.Get(360532)
                                    + (text8 == optionValues[option] ? StringTable.Get(360538) : "")
                                    + StringTable.Get(360560) + optionTexts[option] + StringTable.Get(360566));
                            }
                            sbHtml.Append(StringTable.Get(360588));
                        }
                        break;
                    // Free text text9, HtmlEncoded like the other text controls.
                    case 28:
                        sbHtml.Append(StringTable.Get(360610) + HttpUtility.HtmlEncode(text9) + StringTable.Get(360766));
                        break;
                    // Index 29 exists only in inputKeys, so this case runs only if some entry of
                    // keys equals inputKeys[29]. It shows the HtmlEncoded text16.
                    case 29:
                        sbHtml.Append(StringTable.Get(360800) + HttpUtility.HtmlEncode(text16) + StringTable.Get(361066));
                        break;
                }
                // The tip is appended as is between fixed fragments, and it closes every row,
                // including rows with no control.
                sbHtml.Append(StringTable.Get(361092) + tips[count] + StringTable.Get(361184));
                sbHtml.Append(StringTable.Get(361196));
                sbHtml.Append(StringTable.Get(361216));
            }
            // Returns the rows joined in key order. The caller receives one string of markup and
            // nothing else is changed.
            return sbHtml.ToString();
        }
    }
}
