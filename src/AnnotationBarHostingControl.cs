/*
 * Hosts content and exposes four width values as WPF dependency properties, so the widths of the
 * annotation blocks can be set by styles, templates or bindings on this control and read back by
 * its content. The control holds no logic of its own. Each property is registered on the class,
 * and its CLR wrapper only forwards to GetValue and SetValue.
 */
using Keysight.XFramework.Presentation; 
using System; 
using System.Windows; 
using System.Windows.Controls; 
using Agilent.SA.Application.ResourceCatalog; 
using Agilent.SA.InstInterfaces; 
using Agilent.SA.MAC;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    internal class AnnotationBarHostingControl : ContentControl
    {
        /// <summary>
        /// Every width defaults to Double.NaN, so an unset width can be told apart from zero. The
        /// metadata sets no layout flags, so changing a value does not by itself start a new
        /// measure or arrange pass.
        /// </summary>
        public static readonly DependencyProperty BlockAWidthProperty =
            DependencyProperty.Register("BlockAWidth", typeof(double), typeof(AnnotationBarHostingControl),
                                          new FrameworkPropertyMetadata(Double.NaN));

        public static readonly DependencyProperty NormalBlockWidthProperty =
            DependencyProperty.Register("NormalBlockWidth", typeof(double), typeof(AnnotationBarHostingControl),
                                          new FrameworkPropertyMetadata(Double.NaN));

        public static readonly DependencyProperty BlockEWidthProperty =
         DependencyProperty.Register("BlockEWidth", typeof(double), typeof(AnnotationBarHostingControl),
                                      new FrameworkPropertyMetadata(Double.NaN));
        public static readonly DependencyProperty BlockFWidthProperty =
            DependencyProperty.Register("BlockFWidth", typeof(double), typeof(AnnotationBarHostingControl),
                                         new FrameworkPropertyMetadata(Double.NaN));

        /// <summary>
        /// WPF bindings and styles set the registered property directly and skip this wrapper, so
        /// any logic added to a getter or setter would not run for them.
        /// </summary>
        public double BlockAWidth
        {
            get { return (double)GetValue(BlockAWidthProperty); }
            set { SetValue(BlockAWidthProperty, value); }
        }

        public double NormalBlockWidth
        {
            get { return (double)GetValue(NormalBlockWidthProperty); }
            set { SetValue(NormalBlockWidthProperty, value); }
        }


        public double BlockEWidth
        {
            get { return (double)GetValue(BlockEWidthProperty); }
            set { SetValue(BlockEWidthProperty, value); }
        }

        public double BlockFWidth
        {
            get { return (double)GetValue(BlockFWidthProperty); }
            set { SetValue(BlockFWidthProperty, value); }
        }
    }
}
