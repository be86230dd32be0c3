/*
 * Carries out admin archive actions: extracting a site zip into a new folder, deleting a file
 * under /Config/WebSite, and an online upgrade. The upgrade downloads a version package, stores
 * the posted form fields and unpacks the package into a staging folder. CopyFolder then lays that
 * tree over the site root. The three request actions start with CheckLogin and report their
 * outcome, success included, through ShowError.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using ICSharpCode.SharpZipLib.Zip;
using Common;
using Config;

namespace Web.Admin
{
    public partial class Action : IHttpHandler, IRequiresSessionState
    {
        #region 解压文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnZip(HttpContext e)
        {
            CheckLogin();
            string file = e.Request["file"];
            string folder = e.Request["path"];

            if (string.IsNullOrEmpty(file))
            {
                ShowError("请选择要解压的文件");
            }
            if (string.IsNullOrEmpty(folder))
            {
                ShowError("请输入解压的目录");
            }

            // Slashes are trimmed and "/" is prefixed before MapPath so the value resolves from
            // the site root; "/upload/a.zip/" becomes "/upload/a.zip".
            folder = folder.Trim('/');
            if (folder.IndexOf("..") > -1)
            {
                ShowError("错误的路径格式");
            }

            file = file.Trim('/');
            if (file.IndexOf("..") > -1)
            {
                ShowError("错误的路径格式");
            }

            file = HostingEnvironment.MapPath("/" + file);
            if (!File.Exists(file))
            {
                ShowError("文件不存在");
            }

            folder = HostingEnvironment.MapPath("/" + folder);
            // The target must not exist yet, so the folder created below is new to this call and
            // is what DelChannelFolder receives if extraction throws.
            if (Directory.Exists(folder))
            {
                ShowError("目录已存在");
            }
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folder = folder + Path.DirectorySeparatorChar;
            }
            Directory.CreateDirectory(folder);

            try
            {
                FastZip fz = new FastZip();
                fz.ExtractZip(file, folder, "");
            }
            catch (Exception ex)
            {
                DelChannelFolder(folder);
                ShowError("解压失败：" + ex.ToString());
            }
            // Success is reported through ShowError as well.
            ShowError("解压完成");
        }
        #endregion

        #region 删除备份文件
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteFile(HttpContext e)
        {
            CheckLogin();
            string path = e.Request["file"];

            if (string.IsNullOrEmpty(path))
            {
                ShowError("请选择要删除的文件");
            }

            path = path.Trim('/');
            if (path.IndexOf("..") > -1)
            {
                ShowError("错误的路径格式");
            }

            // Names resolve only under /Config/WebSite/, so "a.bak" maps to /Config/WebSite/a.bak.
            path = HostingEnvironment.MapPath("/Config/WebSite/" + path);
            if (!File.Exists(path))
            {
                ShowError("文件不存在");
            }

            File.Delete(path);
            ShowError("删除完成");
        }
        #endregion

        #region 在线升级
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Update(HttpContext e)
        {
            CheckLogin();
            // The version arrives as space-separated numbers: "2 1 5" gives 2.1.5 with revision 0,
            // and "2 1 5 3" gives revision 3.
            string n = e.Request["file"] ?? "";
            string[] ns = n.Split(' ');
            int keepVersion = Tools.ToInt(e.Request["type"]);

            if (ns.Length < 3)
            {
                ShowError("错误的版本号");
            }

            WebSite.WebSiteDictionary.VersionInfo current = new WebSite.WebSiteDictionary.VersionInfo();
            int major = Tools.ToInt(ns[0]);
            int minor = Tools.ToInt(ns[1]);
            int build = Tools.ToInt(ns[2]);
            int revision = ns.Length > 3 ? Tools.ToInt(ns[3]) : 0;

            if (current.Major > major)
            {
                ShowError("当前版本已高于该版本");
            }
            if (current.Major == major)
            {
                if (current.Minor > minor)
                {
                    ShowError("当前版本已高于该版本");
                }
                if (current.Minor == minor)
                {
                    if (current.Build > build)
                    {
                        ShowError("当前版本已高于该版本");
                    }
                    if (current.Build == build)
                    {
                        if (current.Revision > revision)
                        {
                            ShowError("当前版本已高于该版本");
                        }
                        if (current.Revision == revision)
                        {
                            ShowError("当前已是该版本");
                        }
                    }
                }
            }

            string version = major + "." + minor + "." + build + (revision > 0 ? "." + revision : "");

            // The package is staged in a folder named by Tools.GetRandom(5) under /Config/WebSite,
            // which is removed again on download or extraction failure.
            string folder = "/Config/WebSite/" + Tools.GetRandom(5) + "/";
            Directory.CreateDirectory(HostingEnvironment.MapPath(folder));
            string zipPath = HostingEnvironment.MapPath(folder + version + ".zip");

            try
            {
                string url = UpdateUrl + "?host=" + HttpUtility.UrlEncode(e.Request.Url.Host)
                    + "&version=" + HttpUtility.UrlEncode(version);
                if (!Tools.Download(url, zipPath))
                {
                    Tools.DelFile(HostingEnvironment.MapPath(folder));
                    ShowError("下载升级包失败");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Rethrown before the general catch so an aborted thread is not treated as a
                // download failure and reported with ex.ToString().
                throw;
            }
            catch (Exception ex)
            {
                Tools.DelFile(HostingEnvironment.MapPath(folder));
                ShowError(ex.ToString());
            }

            string name = Tools.GetRandom(5);
            Directory.CreateDirectory(HostingEnvironment.MapPath("/Config/UpLog/"));

            // Every posted form field is serialized with BinaryFormatter to
            // /Config/UpLog/<name>.txt. The final message reports that name.
            Hashtable hash = new Hashtable();
            foreach (string key in e.Request.Form)
            {
                hash.Add(key, e.Request.Form[key]);
            }

            FileStream fs = new FileStream(HostingEnvironment.MapPath("/Config/UpLog/" + name + ".txt"), FileMode.Create);
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, hash);
                fs.Close();
            }
            finally
            {
                if (fs != null)
                {
                    fs.Dispose();
                }
            }

            try
            {
                FastZip fz = new FastZip();
                // The zip is deleted after extraction and before copying, so only its contents
                // reach the site. The empty target makes CopyFolder map the staging tree onto the
                // site root.
                fz.ExtractZip(zipPath, HostingEnvironment.MapPath(folder), "");
                File.Delete(zipPath);
                CopyFolder(HostingEnvironment.MapPath(folder), "");
                Tools.DelFile(HostingEnvironment.MapPath(folder));
            }
            catch (Exception ex)
            {
                Tools.DelFile(HostingEnvironment.MapPath(folder));
                ShowError(ex.ToString());
            }

            // Only type 0 records the new version in the site configuration; any other value keeps
            // the stored version string.
            if (keepVersion == 0)
            {
                WebSiteConfigInfo config = WebSite.WebSiteDictionary.ReadData();
                config.Version = version;
                WebSite.WebSiteDictionary.WriteData(config);
            }

            ShowError("网站备份完成" + name);
        }
        #endregion

        /// <summary>
        /// Recursively copies a physical folder onto a site-relative virtual path, overwriting
        /// existing files. For example, staging\bin\x.dll with target "" maps "/bin/" to
        /// MapPath("/bin/x.dll"). A target directory is created only when a level contains files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyFolder(string source, string target)
        {
            // Each recursion level adds one "/": "" becomes "/", and a subfolder call with "/bin"
            // becomes "/bin/".
            target = target + "/";

            foreach (string dir in Directory.GetDirectories(source))
            {
                string name = new DirectoryInfo(dir).Name;
                CopyFolder(Path.Combine(source, name), target + name);
            }

            foreach (string file in Directory.GetFiles(source))
            {
                string name = new FileInfo(file).Name;
                Directory.CreateDirectory(HostingEnvironment.MapPath(target));
                File.Copy(file, HostingEnvironment.MapPath(target + name), true);
            }
        }
    }
}
