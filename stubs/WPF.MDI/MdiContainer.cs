// 替身：代替 WPF.MDI 库（无任何包源提供），只实现本程序调用的成员。
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPF.MDI
{
    /// <summary>
    /// MDI 容器：有模态子窗口时遮住下层，下层不再响应点击
    /// </summary>
    public class MdiContainer : Canvas
    {
        private static readonly Brush ModalBrush = new SolidColorBrush(Color.FromArgb(0x40, 0, 0, 0));

        /// <summary>
        /// 子窗口可用宽度
        /// </summary>
        public double ChildContainerWidth
        {
            get { return this.ActualWidth; }
        }

        /// <summary>
        /// 子窗口可用高度
        /// </summary>
        public double ChildContainerHeight
        {
            get { return this.ActualHeight; }
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            // 无背景的 Canvas 不接收点击，有背景时遮住下层
            this.Background = null;
            foreach (UIElement child in this.Children)
            {
                MdiChild mdiChild = child as MdiChild;
                if (mdiChild != null && mdiChild.IsModal)
                {
                    this.Background = ModalBrush;
                }
            }
        }
    }
}
