/*
 * Runs installation environment checks and database setup for a web page. SystemValid builds one
 * text report by appending pool strings and the results of the bin-file, config-directory, folder,
 * temp-file and site-config probes, and it raises its ref error flag whenever one of them fails.
 * Each probe catches its own exceptions and turns them into false or an error text, so a failed
 * probe does not stop the report. CheckDBConnection and CheckDBSourceExist open a connection or
 * run a script and return either a success string or the server message. SaveCMSConfig writes the
 * chosen settings to the base config and pushes the connection string into DbHelper. Most calls go
 * through small internal static forwarders that cast object arguments to their real types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Collections;
using System.Data.SqlClient;
using System.Web.UI;
using Config;
using WebSite;
using Entity;
using Data;
using Common;
using System.Data;
using System.Runtime.CompilerServices;

namespace Install
{
	public partial class InstallPage : Page
	{
		/// <summary>
		/// Set once in the static constructor from the assembly product name.
		/// </summary>
		public static string ProductName;

		/// <summary>
		/// Set in the static constructor from a pool string, the current year and another pool
		/// string, so the year is fixed when the type first loads.
		/// </summary>
		public static string FootLink;

		/// <summary>
		/// Assigned a new SqlConnection in the static constructor. CheckDBConnection and ExcuteSQL
		/// declare locals of the same name, so they do not touch this field.
		/// </summary>
		public static SqlConnection connection;

		/// <summary>
		/// Builds the report in a fixed order: a header, the bin files, the config-directory probe,
		/// each listed folder, then the temp and site-config checks, then a closing string. error
		/// starts false and is only ever set to true, so one failed step marks the whole check as
		/// failed while the remaining steps still run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string SystemValid(ref bool error)
		{
			error = false;
			StringBuilder stringBuilder = new StringBuilder();
			AppendText(stringBuilder, Resources.StringPool.Get(258));
			// The returned context is discarded here.
			GetHttpContext();
			AppendText(stringBuilder, IISSystemBINCheck(ref error));
			if (HasRootDntconfig())
			{
				AppendText(stringBuilder, Resources.StringPool.Get(430));
			}
			else
			{
				AppendText(stringBuilder, Resources.StringPool.Get(302));
				error = true;
			}
			string text = Resources.StringPool.Get(496);
			// The folder list is one comma-separated pool string. Entries are not trimmed, so
			// spaces around commas stay part of the folder name.
			string[] array = (string[])SplitString(text, new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				string text2 = array[i];
				if (CheckSystemFolder(text2))
				{
					AppendText(stringBuilder, ConcatThree(Resources.StringPool.Get(688), text2, Resources.StringPool.Get(704)));
				}
				else
				{
					AppendText(stringBuilder, ConcatThree(Resources.StringPool.Get(602), text2, Resources.StringPool.Get(646)));
					error = true;
				}
			}
			// The site-config check runs only after the temp-file check passes. Because that check
			// rewrites keys in the site config, a temp-directory failure leaves that file
			// untouched.
			if (!RunTempFileCheck())
			{
				AppendText(stringBuilder, ConcatThree(Resources.StringPool.Get(740), GetTempPath(), Resources.StringPool.Get(790)));
				error = true;
			}
			else if (RunWebSiteConfigCheck())
			{
				AppendText(stringBuilder, Resources.StringPool.Get(944));
			}
			else
			{
				AppendText(stringBuilder, Resources.StringPool.Get(842));
				error = true;
			}
			AppendText(stringBuilder, Resources.StringPool.Get(986));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Checks that each of the twelve named files exists in the bin directory and returns one
		/// message per missing file, or an empty string when all are present. Any exception yields
		/// a single message naming the bin directory instead. In both failure cases error becomes
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string IISSystemBINCheck(ref bool error)
		{
			string text;
			try
			{
				string text2 = (string)GetBinDirectory();
				string text3 = "";
				string[] array = new string[]
				{
					Resources.StringPool.Get(1000),
					Resources.StringPool.Get(1022),
					Resources.StringPool.Get(1046),
					Resources.StringPool.Get(1070),
					Resources.StringPool.Get(1104),
					Resources.StringPool.Get(1124),
					Resources.StringPool.Get(1148),
					Resources.StringPool.Get(1172),
					Resources.StringPool.Get(1198),
					Resources.StringPool.Get(1216),
					Resources.StringPool.Get(1242),
					Resources.StringPool.Get(1276)
				};
				bool flag = false;
				System.Collections.ArrayList arraylist = new System.Collections.ArrayList();
				string[] array2 = array;
				for (int i = 0; i < array2.Length; i++)
				{
					string text4 = array2[i];
					// The file name is appended to the bin path with no separator added.
					if (!FileExists(ConcatStrings(text2, text4)))
					{
						flag = true;
						error = true;
						AddToList(arraylist, text4);
					}
				}
				if (flag)
				{
					IEnumerator enumerator = (IEnumerator)GetListEnumerator(arraylist);
					try
					{
						while (MoveNextItem(enumerator))
						{
							string text5 = (string)GetEnumeratorCurrent(enumerator);
							// Each missing file adds six parts: the text so far, a pool string,
							// the file name, a pool string, the bin path and a closing pool
							// string. With two missing files, the result holds two such blocks in
							// list order.
							string[] array3 = new string[6];
							array3[0] = text3;
							array3[1] = Resources.StringPool.Get(1298);
							array3[2] = text5;
							array3[3] = Resources.StringPool.Get(1338);
							array3[4] = text2;
							array3[5] = Resources.StringPool.Get(1402);
							text3 = (string)ConcatArray(array3);
						}
					}
					finally
					{
						// The enumerator is disposed only when it implements IDisposable, which
						// matches what a foreach loop would do.
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							DisposeObject(disposable);
						}
					}
				}
				text = text3;
			}
			catch
			{
				string text6 = (string)GetBinDirectory();
				string text7 = "";
				text7 = (string)ConcatFour(text7, Resources.StringPool.Get(1422), text6, Resources.StringPool.Get(1494));
				error = true;
				text = text7;
			}
			return text;
		}

		/// <summary>
		/// Returns a bool, not a path. The result is true when a probe file can be created and
		/// deleted beside the config file it locates, and false on any exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetRootDntconfigPath()
		{
			bool result;
			try
			{
				// If there is no current HttpContext and the first candidate is missing,
				// GetRequest throws and the method returns false.
				HttpContext current = (HttpContext)GetHttpContext();
				// Candidates are tried in order: the app-domain base directory, the physical
				// application path, then three MapPath forms. Each later candidate is used only if
				// the previous file does not exist, and if none exists the last candidate is
				// probed anyway.
				string text = (string)CombinePath(GetBaseDirectory(GetCurrentDomain()), Resources.StringPool.Get(1516));
				if (!CommonFileExists(text))
				{
					text = (string)CombinePath(GetPhysicalAppPath(GetRequest(current)), Resources.StringPool.Get(1546));
				}
				if (!CommonFileExists(text))
				{
					text = (string)GetMapPath(Resources.StringPool.Get(1576));
				}
				if (!CommonFileExists(text))
				{
					text = (string)GetMapPath(Resources.StringPool.Get(1612));
				}
				if (!CommonFileExists(text))
				{
					text = (string)GetMapPath(Resources.StringPool.Get(1654));
				}
				// 在配置文件旁写一个临时文件再删除，以检测目录可写（不改动配置文件本身）
				text = (string)ConcatStrings(text, NewGuid().ToString());
				// The GUID is appended to the full config path with no separator, so the probe's
				// name starts with the config file's name. Passing false creates the file or
				// overwrites an existing one.
				StreamWriter streamWriter = new StreamWriter(text, false);
				WriteText(streamWriter, Resources.StringPool.Get(1702));
				CloseWriter(streamWriter);
				// If the delete throws, the catch reports false even though the write itself
				// worked.
				DeleteFile(text);
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Maps the folder path, creates the folder through Utils.CreateFolder, then creates a file
		/// in it and closes it. It returns true only after the existence check finds a file and
		/// that file is deleted. A missing file gives false, and any exception is caught as false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SystemFolderCheck(string foldername)
		{
			bool result;
			try
			{
				string text = (string)GetMapPath(ConcatStrings(Resources.StringPool.Get(1708), foldername));
				CreateFolder(ConcatStrings(Resources.StringPool.Get(1718), foldername));
				// FileMode.Create truncates an existing file of that name instead of failing.
				FileStream fileStream = new FileStream((string)ConcatStrings(text, Resources.StringPool.Get(1724)), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
				try
				{
					CloseStream(fileStream);
				}
				finally
				{
					if (fileStream != null)
					{
						DisposeObject(fileStream);
					}
				}
				if (FileExists(ConcatStrings(text, Resources.StringPool.Get(1740))))
				{
					DeleteFile(ConcatStrings(text, Resources.StringPool.Get(1756)));
					result = true;
				}
				else
				{
					result = false;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Maps filename under a pool prefix and picks one of three outcomes by searching it for
		/// two pool substrings. If the first substring is absent and the file does not exist, it
		/// returns false. If the second substring is present, the file is deleted and true is
		/// returned. Otherwise the file is read, a pool string is appended, and the whole text is
		/// written back, so each call grows the file. If the file is missing on this last path,
		/// StreamReader throws and the result is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SystemFileCheck(string filename)
		{
			bool result;
			try
			{
				filename = (string)GetMapPath(ConcatStrings(Resources.StringPool.Get(1772), filename));
				if (IndexOfText(filename, Resources.StringPool.Get(1782)) == -1 && !FileExists(filename))
				{
					result = false;
				}
				else if (IndexOfText(filename, Resources.StringPool.Get(1816)) != -1)
				{
					DeleteFile(filename);
					result = true;
				}
				else
				{
					StreamReader streamReader = new StreamReader(filename);
					string text = (string)ReadToEnd2(streamReader);
					CloseReader(streamReader);
					text = (string)ConcatStrings(text, Resources.StringPool.Get(1850));
					StreamWriter streamWriter = new StreamWriter(filename, false);
					WriteText(streamWriter, text);
					CloseWriter(streamWriter);
					result = true;
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Loads the site config, sets Passwordkey from CreateAuthStr(60) and AdminCookieKey from
		/// CreateAuthStr(10) plus a pool suffix, and saves it to the same path. Every successful
		/// run therefore issues new keys. The bool from SaveSerialized is ignored, so only an
		/// exception, including a failed load, makes this return false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WebSiteConfigCheck()
		{
			bool result;
			try
			{
				string filePath = (string)MapPath2(GetServer(GetHttpContext()), Resources.StringPool.Get(1856));
				WebSiteConfigInfo config = (WebSiteConfigInfo)DeserializeConfig(filePath);
				SetPasswordKey(config, CreateAuthString(60));
				SetAdminCookieKey(config, ConcatStrings(CreateAuthString(10), Resources.StringPool.Get(1908)));
				SaveSerialized(config, filePath);
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Writes the current time to a GUID-named file in the system temp directory, reads one
		/// line back and deletes the file. The delete sits in the read's finally block, so it runs
		/// even if reading fails. If the delete throws, the catch turns an otherwise good result
		/// into false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool TempFileCheck()
		{
			bool result;
			try
			{
				string file = NewGuid().ToString();
				string text = (string)GetTempPath();
				string path = (string)ConcatStrings(text, file);
				StreamWriter streamWriter = new StreamWriter(path);
				try
				{
					WriteLine2(streamWriter, (object)GetNow());
				}
				finally
				{
					if (streamWriter != null)
					{
						DisposeObject(streamWriter);
					}
				}
				StreamReader streamReader = new StreamReader(path);
				try
				{
					ReadLine2(streamReader);
					result = true;
				}
				finally
				{
					if (streamReader != null)
					{
						DisposeObject(streamReader);
					}
					DeleteFile(path);
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Formats a connection string from the four values and opens it once to test them. A null
		/// or empty dbName falls back to a pool default. Only SqlException is caught; its message
		/// is returned with one pool substring replaced by another, while a clean open returns a
		/// pool success string. Other exceptions, such as a FormatException from the template,
		/// propagate after the finally block closes the connection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CheckDBConnection(string sqlserver, string sqlUsername, string sqlPassword, string dbName)
		{
			string errMsg = "";
			SqlConnection connection = new SqlConnection();
			if (IsNullOrEmpty(dbName))
			{
				dbName = Resources.StringPool.Get(1914);
			}
			try
			{
				try
				{
					SetConnectionString(connection, FormatString(Resources.StringPool.Get(1930), new object[]
					{
						sqlserver,
						sqlUsername,
						sqlPassword,
						dbName
					}));
					OpenConnection(connection);
				}
				catch (SqlException ex)
				{
					errMsg = (string)GetExceptionMessage(ex);
				}
			}
			finally
			{
				// Close runs whether or not Open succeeded. Closing a SqlConnection that never
				// opened does nothing.
				CloseConnection(connection);
			}
			if (IsNullOrEmpty(errMsg))
			{
				return Resources.StringPool.Get(2094);
			}
			return (string)ReplaceText(errMsg, Resources.StringPool.Get(2082), Resources.StringPool.Get(2088));
		}

		/// <summary>
		/// Runs a script built around the table prefix against the given server and database. A
		/// clean run returns a pool success string, and a SqlException returns its message with one
		/// substring replaced. Other exception types are not caught here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string CheckDBSourceExist(string sqlIp, string sqlUsername, string sqlPassword, string dbName, string tablePrefix)
		{
			string errMsg = "";
			try
			{
				// Only ASCII letters, digits and underscore survive, and null becomes empty. For
				// example, "dnt_" stays "dnt_", while "a-b; x" becomes "abx".
				string safePrefix = Regex.Replace(tablePrefix ?? "", "[^A-Za-z0-9_]", "");
				object commandText = ConcatThree(Resources.StringPool.Get(2102), safePrefix, Resources.StringPool.Get(2150));
				ExecuteSqlScript(commandText, FormatString(Resources.StringPool.Get(2168), new object[]
				{
					sqlIp,
					sqlUsername,
					sqlPassword,
					dbName
				}));
			}
			catch (SqlException ex)
			{
				errMsg = (string)GetExceptionMessage(ex);
			}
			if (IsNullOrEmpty(errMsg))
			{
				return Resources.StringPool.Get(2332);
			}
			return (string)ReplaceText(errMsg, Resources.StringPool.Get(2320), Resources.StringPool.Get(2326));
		}

		/// <summary>
		/// Opens a new connection with the given string, runs commandText as one non-query command
		/// and closes the connection in the finally block. A SqlException is rethrown with a bare
		/// throw, which keeps its stack trace, so CheckDBSourceExist sees the original error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ExcuteSQL(string commandText, string connectionString)
		{
			SqlCommand sqlCommand = new SqlCommand();
			SqlConnection connection = new SqlConnection();
			try
			{
				try
				{
					if (GetConnectionState(connection) == ConnectionState.Open)
					{
						CloseConnection(connection);
					}
					SetConnectionString(connection, connectionString);
					OpenConnection(connection);
					sqlCommand = new SqlCommand(commandText, connection);
					ExecuteNonQuery2(sqlCommand);
				}
				catch (SqlException)
				{
					throw;
				}
			}
			finally
			{
				CloseConnection(connection);
			}
		}

		/// <summary>
		/// Fills a fresh BaseConfigInfo with the connection string built from the four values, the
		/// table prefix as passed and three fixed pool values, then saves it. Only after saving
		/// does it reset BaseConfig, give DbHelper the same connection string and reset the
		/// provider, in that order. The bool returned by SaveBaseConfig is not checked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SaveCMSConfig(string server, string userID, string password, string databaseName, string tablePrefix)
		{
			BaseConfigInfo baseConfigInfo = new BaseConfigInfo();
			string value = (string)FormatString(Resources.StringPool.Get(2340), new object[]
			{
				server,
				userID,
				password,
				databaseName
			});
			SetDbConnectString(baseConfigInfo, value);
			SetTablePrefix(baseConfigInfo, tablePrefix);
			SetDbType(baseConfigInfo, Resources.StringPool.Get(2490));
			SetDbName(baseConfigInfo, Resources.StringPool.Get(2512));
			SetWebPath(baseConfigInfo, Resources.StringPool.Get(2536));
			SaveBaseConfig(baseConfigInfo);
			ResetBaseConfig();
			SetDbHelperConnectionString(GetDbConnectString(baseConfigInfo));
			ResetDbProvider();
		}

		/// <summary>
		/// Each page instance calls Bootstrap.Start again before InitializeInstance, in addition to
		/// the call made in the static constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstallPage()
		{
			InitializeWebSite();
			InitializeInstance(this);
		}

		/// <summary>
		/// Runs once before the type is first used. Bootstrap.Start runs first, so the product-name
		/// lookup and the other static fields are set after it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static InstallPage()
		{
			InitializeWebSite();
			InstallPage.ProductName = (string)GetProductName();
			InstallPage.FootLink = (string)ConcatWithYear(Resources.StringPool.Get(2542), (object)GetNow().Year, Resources.StringPool.Get(2896));
			InstallPage.connection = new SqlConnection();
		}

		/// <summary>
		/// Returns the same StringBuilder. Appending null adds nothing, so an empty probe result
		/// leaves the report unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AppendText(object A_0, object A_1)
		{
			return ((StringBuilder)A_0).Append((string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpContext()
		{
			return HttpContext.Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetMapPath(object A_0)
		{
			return Utils.GetMapPath((string)A_0);
		}

		/// <summary>
		/// Forwards to GetRootDntconfigPath, so SystemValid's config step reports whether the probe
		/// file could be written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasRootDntconfig()
		{
			return InstallPage.GetRootDntconfigPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object A_0, object A_1)
		{
			return ((string)A_0).Split((char[])A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckSystemFolder(object A_0)
		{
			return InstallPage.SystemFolderCheck((string)A_0);
		}

		/// <summary>
		/// string.Concat treats null parts as empty, so a null pool string or name does not throw
		/// here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object A_0, object A_1, object A_2)
		{
			return string.Concat((string)A_0, (string)A_1, (string)A_2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool RunTempFileCheck()
		{
			return InstallPage.TempFileCheck();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTempPath()
		{
			return Path.GetTempPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool RunWebSiteConfigCheck()
		{
			return InstallPage.WebSiteConfigCheck();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBinDirectory()
		{
			return HttpRuntime.BinDirectory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object A_0, object A_1)
		{
			return string.Concat((string)A_0, (string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object A_0)
		{
			return File.Exists((string)A_0);
		}

		/// <summary>
		/// Returns the index at which the item was added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToList(object A_0, object A_1)
		{
			return ((ArrayList)A_0).Add(A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListEnumerator(object A_0)
		{
			return ((ArrayList)A_0).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object A_0)
		{
			return ((IEnumerator)A_0).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatArray(object A_0)
		{
			return string.Concat((string[])A_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNextItem(object A_0)
		{
			return ((IEnumerator)A_0).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object A_0)
		{
			((IDisposable)A_0).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object A_0, object A_1, object A_2, object A_3)
		{
			return string.Concat((string)A_0, (string)A_1, (string)A_2, (string)A_3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentDomain()
		{
			return AppDomain.CurrentDomain;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBaseDirectory(object A_0)
		{
			return ((AppDomain)A_0).BaseDirectory;
		}

		/// <summary>
		/// Path.Combine returns the second path alone when that path is rooted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object A_0, object A_1)
		{
			return Path.Combine((string)A_0, (string)A_1);
		}

		/// <summary>
		/// Uses Utils.FileExists, while the other existence checks go through File.Exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CommonFileExists(object A_0)
		{
			return Utils.FileExists((string)A_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRequest(object A_0)
		{
			return ((HttpContext)A_0).Request;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPhysicalAppPath(object A_0)
		{
			return ((HttpRequest)A_0).PhysicalApplicationPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadToEnd2(object A_0)
		{
			return ((TextReader)A_0).ReadToEnd();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object A_0)
		{
			((TextReader)A_0).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteText(object A_0, object A_1)
		{
			((TextWriter)A_0).Write((string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object A_0)
		{
			((TextWriter)A_0).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CreateFolder(object A_0)
		{
			Utils.CreateFolder((string)A_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object A_0)
		{
			((Stream)A_0).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object A_0)
		{
			File.Delete((string)A_0);
		}

		/// <summary>
		/// IndexOf(string) compares using the current culture, and -1 means not found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object A_0, object A_1)
		{
			return ((string)A_0).IndexOf((string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServer(object A_0)
		{
			return ((HttpContext)A_0).Server;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MapPath2(object A_0, object A_1)
		{
			return ((HttpServerUtility)A_0).MapPath((string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DeserializeConfig(object A_0)
		{
			return WebSiteConfig.Deserialize((string)A_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateAuthString(int A_0)
		{
			return Utils.CreateAuthStr(A_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPasswordKey(object A_0, object A_1)
		{
			((WebSiteConfigInfo)A_0).Passwordkey = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAdminCookieKey(object A_0, object A_1)
		{
			((WebSiteConfigInfo)A_0).AdminCookieKey = (string)A_1;
		}

		/// <summary>
		/// Returns the save result, which WebSiteConfigCheck discards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SaveSerialized(object A_0, object A_1)
		{
			return SerializationHelper.Save(A_0, (string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteLine2(object A_0, object A_1)
		{
			((TextWriter)A_0).WriteLine(A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadLine2(object A_0)
		{
			return ((TextReader)A_0).ReadLine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object A_0)
		{
			return string.IsNullOrEmpty((string)A_0);
		}

		/// <summary>
		/// string.Format throws FormatException when the template refers to more arguments than are
		/// supplied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatString(object A_0, object A_1)
		{
			return string.Format((string)A_0, (object[])A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetConnectionString(object A_0, object A_1)
		{
			((System.Data.Common.DbConnection)A_0).ConnectionString = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object A_0)
		{
			((System.Data.Common.DbConnection)A_0).Open();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object A_0)
		{
			return ((Exception)A_0).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseConnection(object A_0)
		{
			((System.Data.Common.DbConnection)A_0).Close();
		}

		/// <summary>
		/// String.Replace replaces every occurrence, not just the first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object A_0, object A_1, object A_2)
		{
			return ((string)A_0).Replace((string)A_1, (string)A_2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExecuteSqlScript(object A_0, object A_1)
		{
			InstallPage.ExcuteSQL((string)A_0, (string)A_1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ConnectionState GetConnectionState(object A_0)
		{
			return ((System.Data.Common.DbConnection)A_0).State;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ExecuteNonQuery2(object A_0)
		{
			return ((System.Data.Common.DbCommand)A_0).ExecuteNonQuery();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCommandConnection(object A_0)
		{
			return ((SqlCommand)A_0).Connection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDbConnectString(object A_0, object A_1)
		{
			((BaseConfigInfo)A_0).Dbconnectstring = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTablePrefix(object A_0, object A_1)
		{
			((BaseConfigInfo)A_0).Tableprefix = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDbType(object A_0, object A_1)
		{
			((BaseConfigInfo)A_0).Dbtype = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDbName(object A_0, object A_1)
		{
			((BaseConfigInfo)A_0).Dbname = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWebPath(object A_0, object A_1)
		{
			((BaseConfigInfo)A_0).Webpath = (string)A_1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SaveBaseConfig(object A_0)
		{
			return BaseConfig.SaveConfig((BaseConfigInfo)A_0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetBaseConfig()
		{
			BaseConfig.ResetConfig();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDbConnectString(object A_0)
		{
			return ((BaseConfigInfo)A_0).Dbconnectstring;
		}

		/// <summary>
		/// Assigns a static member of DbHelper, so the value is shared rather than set per request.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDbHelperConnectionString(object A_0)
		{
			DbHelper.ConnectionString = (string)A_0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetDbProvider()
		{
			DbHelper.ResetDbProvider();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeWebSite()
		{
			Support.Bootstrap.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProductName()
		{
			return WebSiteDictionary.GetAssemblyProductName();
		}

		/// <summary>
		/// The object overload calls ToString on each part, so the int year becomes its digits
		/// between the two pool strings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatWithYear(object A_0, object A_1, object A_2)
		{
			return string.Concat(A_0, A_1, A_2);
		}
	}
}
