using System.Windows;
using System.Windows.Controls;

namespace GraphControlTest.Wrapper
{
	/// <summary>Base control for annotations along the x axis.</summary>
	public class XAxisAnnotationBase : UserControl
	{
		/// <summary>Identifies the XAxisMax dependency property.</summary>
		public static readonly DependencyProperty XAxisMaxProperty =
			DependencyProperty.Register("XAxisMax", typeof(double), typeof(XAxisAnnotationBase), new PropertyMetadata(0d));

		/// <summary>Identifies the XAxisMin dependency property.</summary>
		public static readonly DependencyProperty XAxisMinProperty =
			DependencyProperty.Register("XAxisMin", typeof(double), typeof(XAxisAnnotationBase), new PropertyMetadata(0d));

		/// <summary>Initializes a new instance of the XAxisAnnotationBase class.</summary>
		public XAxisAnnotationBase()
		{
		}

		/// <summary>Gets or sets the maximum of the x axis.</summary>
		public double XAxisMax
		{
			get { return (double)this.GetValue(XAxisMaxProperty); }
			set { this.SetValue(XAxisMaxProperty, value); }
		}

		/// <summary>Gets or sets the minimum of the x axis.</summary>
		public double XAxisMin
		{
			get { return (double)this.GetValue(XAxisMinProperty); }
			set { this.SetValue(XAxisMinProperty, value); }
		}
	}
}
