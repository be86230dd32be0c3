/*
 * Caches the web group list loaded by WebConfigLoader plus a dictionary of its entries keyed by
 * WebID, and refreshes both every 60 seconds from a repeating timer. ResetConfig and
 * ResetRealConfig rebuild them on demand through the loader's two load methods.
 */
using System.Collections.Generic;
using ConfigLoading;

namespace Config
{
  public class WebGroupConfig
  {
    static System.Timers.Timer timer;
    static WebGroupConfigListInfo _info;
    static WebGroupConfigInfoDic _Dic;

    static WebGroupConfig()
    {
      timer = new System.Timers.Timer(60000);

      _info = WebConfigLoader.LoadWebGroupList();


      WebGroupConfigInfoDic dic = new WebGroupConfigInfoDic();
      dic.WebGroupDic.Clear();

      // Duplicate WebIDs keep their first entry: for WebIDs 1, 2, 1 the dictionary holds keys 1
      // and 2, with 1 mapped to the first item.
      foreach (WebGroupConfigInfo info in _info.Weblist)
      {
        if (!dic.WebGroupDic.ContainsKey(info.WebID))
        {
          dic.WebGroupDic.Add(info.WebID, info);
        }
      }
      // The dictionary is filled before being assigned, so readers on other threads, including the
      // timer callback on the thread pool, see either the old or the complete new dictionary.
      _Dic = dic;


      timer.AutoReset = true;

      timer.Enabled = true;

      timer.Elapsed += delegate
      {
        ResetConfig();
      };

      timer.Start();
    }
    public static void ResetConfig()
    {
      _info = WebConfigLoader.LoadWebGroupList();
      WebGroupConfigInfoDic dic = new WebGroupConfigInfoDic();
      dic.WebGroupDic.Clear();

      foreach (WebGroupConfigInfo info in _info.Weblist)
      {
        if (!dic.WebGroupDic.ContainsKey(info.WebID))
        {
          dic.WebGroupDic.Add(info.WebID, info);
        }
      }

      _Dic = dic;
    }
    public static void ResetRealConfig()
    {
      _info = WebConfigLoader.ReloadWebGroupList();
      WebGroupConfigInfoDic dic = new WebGroupConfigInfoDic();
      dic.WebGroupDic.Clear();

      foreach (WebGroupConfigInfo info in _info.Weblist)
      {
        if (!dic.WebGroupDic.ContainsKey(info.WebID))
        {
          dic.WebGroupDic.Add(info.WebID, info);
        }
      }


      _Dic = dic;
    }
    public static WebGroupConfigListInfo GetConfig()
    {

      return _info;
    }

    public static WebGroupConfigInfoDic GetConfigDic()
    {
      return _Dic;
    }

    public static List<WebGroupConfigInfo> GetWeblist
    {
      get
      {
        return GetConfig().Weblist;
      }
    }

    public static Dictionary<int, WebGroupConfigInfo> GetWebGroupDic
    {
      get
      {
        return GetConfigDic().WebGroupDic;
      }
    }


    /// <summary>
    /// Replaces the loader's stored config and writes it to disk; _info and _Dic here stay
    /// unchanged until the next reset.
    /// </summary>
    public static bool SaveConfig(WebGroupConfigListInfo WebGroupConfigInfo)
    {
      WebConfigLoader loader = new WebConfigLoader();
      WebConfigLoader.SetConfigInfo(WebGroupConfigInfo);
      return loader.SaveConfig();
    }

  }
}
