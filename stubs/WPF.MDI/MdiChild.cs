// 替身：代替 WPF.MDI 库（无任何包源提供），只实现本程序调用的成员。
using System;
using System.Windows;
using System.Windows.Controls;

namespace WPF.MDI
{
    /// <summary>
    /// MDI 子窗口
    /// </summary>
    public class MdiChild : ContentControl
    {
        public bool IsModal { get; set; }

        /// <summary>
        /// 关闭并离开容器后触发
        /// </summary>
        public event RoutedEventHandler Closed;

        /// <summary>
        /// 关闭子窗口
        /// </summary>
        public void Close()
        {
            MdiContainer container = this.Parent as MdiContainer;
            if (container != null)
            {
                container.Children.Remove(this);
            }
            if (this.Closed != null)
            {
                this.Closed(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// 在容器中居中
        /// </summary>
        public void AdjustPostion()
        {
            MdiContainer container = this.Parent as MdiContainer;
            if (container != null)
            {
                Canvas.SetLeft(this, Math.Max(0, (container.ActualWidth - this.ActualWidth) / 2));
                Canvas.SetTop(this, Math.Max(0, (container.ActualHeight - this.ActualHeight) / 2));
            }
        }
    }
}
