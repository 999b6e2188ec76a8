/*
 * Holds a width (Breite) and height (Hoehe) pair for a property grid, displayed through
 * SizeInfoConverter. Each value uses Int32PositiveConverter, and the default constructor leaves
 * both at 0.
 */
using System.ComponentModel;

namespace Evdania.Kosim.View
{
	[TypeConverter(typeof(SizeInfoConverter))]
	public class SizeInfo : BaseInfo
	{
		public SizeInfo()
		{
		}

		public SizeInfo(int w, int h)
		{
			width = w;
			height = h;
		}

		private int width;

		[TypeConverter(typeof(Int32PositiveConverter))]
		public int Breite
		{
			get { return width; }
			set { width = value; }
		}

		private int height;

		[TypeConverter(typeof(Int32PositiveConverter))]
		public int Hoehe
		{
			get { return height; }
			set { height = value; }
		}
	}
}
