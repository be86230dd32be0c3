using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using Common;
using Config;
using Entity;
using Data;

namespace Web.Admin
{
    public partial class ManageBasePage : WebSite.RewritePage
    {
        //分理出页面源代码中的图片地址
        public string[] GetHtmlImageUrlList(string fileName)
        {
            ArrayList m_PicList = new ArrayList();
            foreach (string strUrl in Common.Utils.GetHtmlImageUrlList(fileName))
            {
                m_PicList.Add(strUrl);
            }
            return (string[])m_PicList.ToArray(typeof(string));
        }

        //过滤文件类型
        public bool FilterFilesExt(string ext)
        {
            string extlist = UploadConfig.GetConfig().Folder.Substring(UploadConfig.GetConfig().Folder.IndexOf("\\(files\\)\\") + 10).ToLower();
            string[] arrExt = extlist.Split(',');
            for (int i = 0; i < arrExt.Length; i++)
            {
                if (ext.ToLower() == arrExt[i].Trim())
                {
                    return true;
                }
            }
            return false;
        }

        //抓取远程文件(返回-1为上传实际大小超过限制,0为上传扩展名类型不允许,1为保存成功)
        public int RemoteFile(string remoteFileList)
        {
            int sizeError = 0; //大小超出
            foreach (string url in remoteFileList.Split('|'))
            {
                url.Trim();
                if (!IsUrl(url)) continue;

                string fileNameExt, savePath, saveName,resultPath;
                string extList = UploadConfig.GetConfig().Img_ext;   
                WebClient dlFile = new WebClient();
                int fileSize = UploadConfig.GetConfig().Img_size;

                //按日期生成目录名
                string dirPath = DateTime.Now.ToString("yyyyMMdd");
                savePath = "/(files)/" + dirPath + "/"; //保存目录
                Utils.CreateAuthStr(20);
                saveName = "autoimgdown_" + Utils.CreateAuthStr(20);
                string descFile = Utils.GetMapPath(savePath + saveName); //获取下载的目标文件
      
                WebRequest webRequest = WebRequest.Create(url);
                fileNameExt = url.Substring(url.LastIndexOf(".") + 1); //选择文件类型
                if(!FilterFilesExt(fileNameExt)) continue; //文件人拓展名不被允许

                WebResponse myResponse = webRequest.GetResponse(); //Exception，网络异常
                if (webRequest.Method.ToUpper() == "HEAD" && myResponse.ResponseUri.Scheme == "http")
                {               
                       int length = (int)myResponse.ContentLength;
                       if (length > fileSize)
                       {
                           sizeError = 1;//设置大小错误
                           continue;
                       }            
                }
                if (((HttpWebResponse)myResponse).StatusCode != HttpStatusCode.OK)
                {
                   continue;                  
                }

                if (myResponse.ContentType.ToLower().StartsWith("text/"))
                {
                    continue;
                }

                myResponse.Close();
                dlFile.DownloadFile(url, descFile + "." + fileNameExt);

                //插入文件信息

              Entity.FilesInfo info = new Entity.FilesInfo();
              info.Addtime = DateTime.Now;
              info.FileExt = fileNameExt;
              resultPath = @savePath + saveName + "." + fileNameExt; 
              info.FileName = resultPath;
              info.FilePath = resultPath;
              info.FileSize = Utils.GetFileSize(Utils.GetMapPath(resultPath));
              info.Folder_Id = 0;
              info.WebGroup_Id = 0;
              Data.Files.Files_Add(info);
             
                //修改编辑器文本框内容
              string testStr = ManageCtrl.Content;
              ManageCtrl.Content = Common.Utils.ReplaceString(testStr, url, info.FilePath,false);

              System.Web.HttpContext.Current.Response.Write(url);
            }
           return sizeError > 0 ? -1 : 1;    
        }

        //客户端点击刷新
        public void RefreshManageCtrl()
        {
            try
            {
                ManageCtrl.Dispose();//关闭部件
                CreateManageCtrl(1);//重新创建
            }
            catch (Exception exp)
            {
                Response.Write("<script language=javascript type=text/javascript> alert('"+exp.Message+"');</script>");
            }
        }
  

       
        //检测URL是否为远程文件
        public bool IsUrl(string url)
        {
           return Common.Utils.IsUrl(url);
        }

        //存储路径和文件信息键值对
        private class FilePathInfo
        {
            private Dictionary<string, int> _attName = new Dictionary<string, int>();
            private Dictionary<string, int> _attID = new Dictionary<string, int>();

            public Dictionary<string, int> attName
            {
                get
                {
                    return _attName;
                }
            }
            public Dictionary<string, int> attID
            {
                get
                {
                    return _attID;
                }
            }
        }

        //文件附件列表
        private FilePathInfo attlist = new FilePathInfo();
        //文件附件所属ID
        public Dictionary<int, string> fileStr = new Dictionary<int, string>();
        //文件附件所属Component
        public Dictionary<string, string> fileStrD = new Dictionary<string, string>();
       

        //移除字符串一段
        public string RemoveString(string strSrc, int startIndex, int endIndex)
        {
            return strSrc.Remove(startIndex, endIndex);
        }
        //解析文本
        public string DecodeContext()
        {
            
            //这里是处理不正常的部分
            string testStr = ManageCtrl.Content;
            Regex reg = new Regex("\\\"ManageCtrl/GetFileView.aspx\\?id=(?<fileid>\\w+)&lang=(?<langid>\\w+)\\\"");
            
            Match m = reg.Match(ManageCtrl.Content);
            GroupCollection gc;
            while (m.Success)
            {
                gc = m.Groups;
                if(!gc["fileid"].Success) break;
                int fileid = Convert.ToInt32(gc["fileid"].Value);
                Entity.FilesInfo info = Data.Files.Files_GetModel(fileid);
                testStr = Common.Utils.ReplaceString(testStr, gc[0].ToString(), info.FilePath, false);
                m = m.NextMatch();
            }
            ManageCtrl.Content = testStr;
            
            //这里处理正常部分
            //动态添加附件事件
            for (int icounter = 0; icounter < ManageCtrl.FileCount; icounter++)
            {
                ManageCtrl.set_OnAttachmentFile(icounter, "OnEditorFileEvent");
                
                //初始化attlist
                attlist.attName.Add(ManageCtrl.get_Attachments(icounter), 0);
                attlist.attID.Add(ManageCtrl.get_Attachments(icounter), 0);
                
                fileStrD.Add(ManageCtrl.get_Attachments(icounter),ManageCtrl.ToString());
                fileStr.Add(0, ManageCtrl.get_Attachments(icounter));//添加保存
                
              }
            return ManageCtrl.Content;
        }

        //编码加密
        public string EncodeContext()
        {
            for (int i = 0; i < fileStr.Count; i++)
            {
                for (int j = 0; j < ManageCtrl.FileCount; j++)
                {
                    if (!fileStr.ContainsValue(ManageCtrl.get_Attachments(j)) || !fileStr.ContainsKey(0))
                    {
                        FilesInfo info = new FilesInfo();
                        info.FileName = ManageCtrl.get_Attachments(j).Substring(ManageCtrl.get_Attachments(j).LastIndexOf("/") + 1);
                        info.FilePath = ManageCtrl.get_Attachments(j).Substring(ManageCtrl.get_Attachments(j).IndexOf("/")).ToLower();
                        info.FileExt = info.FilePath.Substring(info.FilePath.LastIndexOf(".") + 1).ToLower();
                        info.FileSize = Utils.GetFileSize(Utils.GetMapPath(info.FilePath));
                        info.Addtime = DateTime.Now;
                        info.Folder_Id = 0;
                        info.WebGroup_Id = 0;

                        info.ID = Data.Files.Files_Add(info);

                        //修改文本框内容
                        ManageCtrl.ReplaceElementString(ReplaceElement.RET_Href, ManageCtrl.get_Attachments(j), "\"ManageCtrl/GetFileView.aspx?id="+info.ID+"&lang=1\"");

                        //删除临时交换存储数组中对应部分
                        if (fileStr.ContainsKey(0))
                        {
                            fileStr.Remove(0);
                        }
                        fileStr.Add(info.ID, info.FilePath);//存储文件对应的相关信息
                    }
                }

            }

            return ManageCtrl.Content;
        }

      
       
        //文件事件
        public int OnEditorFileEvent(string FilePath)
        {
            //添加文件
            //检查文件是否存在
            for (int i = 0; i < ManageCtrl.FileCount; i++)
            {
                if (attlist.attName.ContainsKey(ManageCtrl.get_Attachments(i)))
                {
                    return 0;
                }
            }
            return -1;
        }


        //记录系统操作日志

        public void SysLogErr(string adminUser, string action, string message)
        {
            SysLog_Add(adminUser, action, message);
        }

        void SysLog_Add(object info1, object info2, object info3)
        {
            Thread newThread = new Thread(new ParameterizedThreadStart(SysLog_Add)); 
            newThread.Start(new object[] { info1, info2, info3 });
        }



        void SysLog_Add(object arr)
        {
            Entity.SysLogInfo logInfo = new Entity.SysLogInfo(); 
            logInfo.AdminUser = Common.CMSRequest.GetString("adminnname").Trim();
            logInfo.Action = "添加表单统计";
            logInfo.Message = ""; 
            logInfo.Addtime = DateTime.Now; ;
            logInfo.Ip = CMSRequest.GetIP();
            logInfo.WebGroup_Id = 1;
            logInfo.Language_Id = 1;
            Data.SysLog.SysLog_Add(logInfo); //存储

        }
    }
}
