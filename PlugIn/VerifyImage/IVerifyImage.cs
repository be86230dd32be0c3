using System.Drawing;
using Entity;

namespace Plugin.VerifyImage
{
    /// <summary>
    /// Width precedes height in GenerateImage, and textcolor is an int, not a Color.
    /// </summary>
    public interface IVerifyImage
    {       

        /// <summary>
        /// 生成验证码图片
        /// </summary>
        /// <param name="code">要是生成似的验证码</param>
        /// <param name="height">高度</param>
        /// <param name="width">宽度</param>
        VerifyImageInfo GenerateImage(string code, int width, int height,Color bgcolor,int textcolor);   
        
    }
}
