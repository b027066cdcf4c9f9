using RocketGame.UI;

namespace FruitSlots._SRC
{
    /// <summary>
    /// Fruit 游戏专用的倒计时组件，继承自 SimpleTimer，支持自定义时间格式化。
    /// </summary>
    public class FruitTimer : SimpleTimer
    {
        /// <summary>
        /// 重写数字格式化方法，将数值格式化为整数（不显示小数）。
        /// </summary>
        /// <param name="value">数值</param>
        /// <returns>格式化后的字符串</returns>
        protected override string GetFormatNumString(double value)
        {
            // The # placeholders round to a whole number (4.6 shows "5") and show nothing at all
            // for 0.
            return string.Format("{0:##}", value);
        }
    }
}
