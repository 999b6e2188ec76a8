using Northwoods.Go;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    /// <summary>
	/// Summary description for KosimNodePrimitiv.
	/// </summary>
	public class KosimNodePrimitiv: KosimViewerNode
	{
		/// <summary>
		/// The ellipse is half of this size, so it is 20 by 20.
		/// </summary>
		private static Size _size = new Size(40, 40);

		public override bool HasZulauf => true;

        public override bool HasAbfluss => true;

        public KosimNodePrimitiv(KosimNodeValues values, IDiagramNode diagramNode) :
			base(values, diagramNode) {
		}

		protected override void Init(PointF position) {
			//hier wird die Textbox zur KnotenID angelegt 
			//und auf den durch wie vererbten Rahmen angebracht

			HatchBrush brush = new HatchBrush(HatchStyle.DottedDiamond, Color.Empty, Color.Black);
            // The ellipse is centred on position, but the Location assignment at the end moves it
            // again.
            GoEllipse el = new GoEllipse { Size = new SizeF(_size.Width / 2f, _size.Height / 2f), Center = position };
            el.Selectable = false;
			el.Movable = false;

			_goText = getGoText(Name, position) as GoText;

            _mainObjekt = el;
			Add(_goText);
			Add(el);
            // The position is applied after both parts are added, so it is the last placement of
            // the shape.
            _mainObjekt.Location = position;
		}
	}
}
