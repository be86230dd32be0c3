/*
 * Handles the browser's return from the payment provider. It copies the query string into a
 * key-sorted dictionary, then loads the order named in the request and that order's payment type.
 * It checks that the type matches one expected value and reads the key, partner and seller email
 * from the type's XML settings into a Config. It then passes the dictionary and two more request
 * values to Notify.Verify. A failed check writes a resource message and stops, and the final
 * message depends only on what Verify returns.
 */
#pragma warning disable 1591
#pragma warning disable 8321, 8321
#nullable disable warnings

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using Common;
using Entity;

namespace Plugin.Orders.Alipay
{
	public class Return_Url : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			var sortedDictionary = GetRequestGet();
			// An empty query string leaves nothing to verify, so the page returns before any
			// database lookup.
			if (sortedDictionary.Count <= 0)
			{
				Response.Write(ResourceStrings.ResourceTable.Get(16138));
				return;
			}

			string orderNo = CMSRequest.GetString(ResourceStrings.ResourceTable.Get(15648));
			OrderInfo orderInfo = Data.Order.Order_GetModel_No(orderNo);
			if (orderInfo == null)
			{
				Response.Write(ResourceStrings.ResourceTable.Get(15676));
				// Response.End aborts the request here, so a null orderInfo is never dereferenced
				// below.
				Response.End();
			}

			Order_PayTypeInfo payTypeInfo = Data.Order_PayType.Order_PayType_GetModel(orderInfo.PayTypeID);
			if (payTypeInfo == null)
			{
				Response.Write(ResourceStrings.ResourceTable.Get(15692));
				Response.End();
			}

			if (payTypeInfo.PayType != ResourceStrings.ResourceTable.Get(15712))
			{
				Response.Write(ResourceStrings.ResourceTable.Get(15728));
				Response.End();
			}

			var config = new Config();
			try
			{
				var xmlDocument = new XmlDocumentExtender();
				// With a null resolver, LoadXml does not fetch external resources that the stored
				// PayCode XML refers to.
				xmlDocument.XmlResolver = null;
				xmlDocument.LoadXml(payTypeInfo.PayCode);
				XmlNode node = xmlDocument.SelectSingleNode(ResourceStrings.ResourceTable.Get(15746));
				config.Key = xmlDocument.GetSingleNodeValue(node, ResourceStrings.ResourceTable.Get(15760));
				config.Partner = xmlDocument.GetSingleNodeValue(node, ResourceStrings.ResourceTable.Get(15770));
				config.Seller_email = xmlDocument.GetSingleNodeValue(node, ResourceStrings.ResourceTable.Get(15788));
				config.Web_url = "";
			}
			catch
			{
				Response.Write(ResourceStrings.ResourceTable.Get(15814));
				Response.End();
			}

			var notify = new Notify(config);
			bool verified = notify.Verify(sortedDictionary, CMSRequest.GetString(ResourceStrings.ResourceTable.Get(15826)), CMSRequest.GetString(ResourceStrings.ResourceTable.Get(15848)));
			if (!verified)
			{
				Response.Write(ResourceStrings.ResourceTable.Get(16126));
				return;
			}

			Response.Write(ResourceStrings.ResourceTable.Get(16102));
		}

		public SortedDictionary<string, string> GetRequestGet()
		{
			var num = 0;
			var sortedDictionary = new SortedDictionary<string, string>();
			var queryString = Request.QueryString;
			string[] allKeys = queryString.AllKeys;
			// AllKeys lists each name once, and the indexer joins repeated values with commas, so
			// Add never sees a duplicate name.
			for (num = 0; num < allKeys.Length; num++)
			{
				sortedDictionary.Add(allKeys[num], Request.QueryString[allKeys[num]]);
			}
			return sortedDictionary;
		}
	}
}
