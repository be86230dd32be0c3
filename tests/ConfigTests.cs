using System;
using System.IO;
using Common;
using Config;
using Xunit;

namespace Tests
{
    public class ConfigTests
    {
        private static string ConfigDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
        }

        [Fact]
        public void UploadConfig_SavesAndReloadsWhenTheFileChanges()
        {
            Directory.CreateDirectory(ConfigDir);
            string file = Path.Combine(ConfigDir, "Upload.config");
            File.Copy(Path.Combine(SiteFixture.RepoRoot, "wwwroot/Config/Upload.config"), file, true);

            UploadConfigInfo info = UploadConfig.GetConfig();
            Assert.Equal("/UploadFiles", info.Folder);
            info.Img_size = 512;
            Assert.True(UploadConfig.SaveConfig(info));
            UploadConfig.ResetRealConfig();
            Assert.Equal(512, UploadConfig.GetConfig().Img_size);

            File.WriteAllText(file, File.ReadAllText(file).Replace("<Img_size>512</Img_size>", "<Img_size>64</Img_size>"));
            File.SetLastWriteTime(file, DateTime.Now.AddMinutes(1));
            Assert.Equal(64, UploadConfig.GetConfig().Img_size);
        }

        [Fact]
        public void WatermarkConfig_MissingFileIsReportedByItsManager()
        {
            Assert.False(File.Exists(Path.Combine(ConfigDir, "Watermark.config")));
            Exception e = Record.Exception(() => WatermarkConfig.GetConfig());
            while (e is TypeInitializationException)
            {
                e = e.InnerException;
            }
            Assert.IsType<CMSException>(e);
            Assert.Contains("Watermark.config", e.Message);
        }
    }
}
