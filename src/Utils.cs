using System;

namespace ShiShiBianPai
{
    /// <summary>
    /// 通用工具
    /// </summary>
    internal class Utils
    {
        /// <summary>
        /// 毫米换算为百分之一英寸（打印页面的单位）
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        public static int MM2Inch(int mm)
        {
            return (int)(mm * 100 / 25.4);
        }
    }
}
