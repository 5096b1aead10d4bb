/*
 * Returns a new 48 by 48 light-gray bitmap each time the property is read.
 */
using System.Drawing;

namespace LiteAVDemo.Properties
{
    internal static class Resources
    {
        // 占位 logo：一张空白图片
        internal static Bitmap logo_edu_demo
        {
            get
            {
                Bitmap logo = new Bitmap(48, 48);
                using (Graphics g = Graphics.FromImage(logo))
                    g.Clear(Color.LightGray);
                return logo;
            }
        }
    }
}
