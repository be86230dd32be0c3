/*
 * Walks module records depth-first, recursing from a parent id into each returned row whose id
 * differs from it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Entity;

namespace Web.Admin.Content
{
    public partial class ModuleContentAdd : ManageBasePage
    {
        private void TreeBoundContent(int parentId, int chanelType, int siteId)
        {
            // For parentId 5 the filter reads moduleid=5, with the lower-cased column name.
            var listContent = Data.Module.Module_Search_IList(100, 100, 1, 
                string.Format("{0}={1}",ModuleInfo.PropertyKeys.Col_ModuleId.ToLower(),parentId)
                , ModuleInfo.PropertyKeys.Col_ModuleId, base.QSOrderBy);

            foreach (var item in listContent)
            {
                // Skipping rows equal to parentId prevents endless recursion with identical
                // arguments.
                if (item.ModuleId != parentId)
                    this.TreeBoundContent(item.ModuleId, chanelType, siteId);
            }
        }
    }
}
