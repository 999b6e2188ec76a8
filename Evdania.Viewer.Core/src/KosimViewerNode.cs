using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Base for all network nodes: the constructor builds the shape via Init, then creates, places
    /// and prunes ports, so subclasses must set _mainObjekt in Init before ports are positioned.
    /// </summary>
    public abstract class KosimViewerNode : GoNode, IViewerNode, IDiagramVisibleElement
    {
        protected KosimNodeValues _values;
        protected GoObject _mainObjekt;
        protected GoText _goText;
        private ViewerPort _portZulauf;
        private ViewerPort _portAbfluss;
        private ViewerPort _portAbfluss2;
        private ViewerPort _portUeberlauf;
        private ViewerPort _portUeberlauf2;
        protected static int _StdSize = 40;
        protected static float faktor_plus = 1.8f;
        protected static float faktor_minus = 0.9f;

        protected abstract void Init(PointF position);

        /// <summary>
        /// Returns -1 while no values are attached, so -1 means an unbound node.
        /// </summary>
        public int Id => this._values != null ? this._values.Id : -1;

        /// <summary>
        /// vom Knotentyp abhängiger Port für einen Zulauf
        /// </summary>
        public virtual bool HasZulauf => false;
        /// <summary>
        /// vom Knotentyp abhängiger Port für einen Abfluss
        /// </summary>
        public virtual bool HasAbfluss => false;

        /// <summary>
        /// vom Knotentyp abhängiger Port für einen Abfluss
        /// </summary>
        public virtual bool HasAbfluss2 => false;
        /// <summary>
        /// vom Knotentyp abhängiger Port für einen Ueberlauf
        /// </summary>
        public virtual bool HasUeberlauf => false;

        public virtual bool HasUeberlauf2 => false;

        public ViewerPort Zulauf => this._portZulauf;
        public ViewerPort Abfluss => this._portAbfluss;
        public ViewerPort Abfluss2 => this._portAbfluss2;
        public ViewerPort Ueberlauf => this._portUeberlauf;
        public ViewerPort Ueberlauf2 => this._portUeberlauf2;

        protected PointF AsPointF(double x, double y)
        {
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Order matters: SetPortPositions reads BoundingRect from _mainObjekt, which only Init
        /// creates, and RemoveRedundantPorts relies on ports that were never placed still sitting
        /// at (0,0).
        /// </summary>
        public KosimViewerNode(KosimNodeValues values, IDiagramNode diagramNode)
        {
            this.Art = values.Art;
            this.Name = values.Bezeichnung;
            this.ElementtypNummer = (int)values.ElementtypNummer;
            this.NodeDaten = diagramNode;
            this._values = values;
            // muss ganz am Anfang stehen, damit die Farbe noch geändert werden kann
            this.Init(values.Position);
            //wenn mindestens ein Anschluss angegeben wurde muss der port mit gezeichnet werden
            this.CreatePorts();
            this.SetPortPositions();
            // Ports whose orientation matched no case keep location (0,0) and are dropped here, so
            // a node with an unknown NodeOrient loses those ports.
            this.RemoveRedundantPorts();
        }

        /// <summary>
        /// Art des Knoten (Gebiet, Fläche,...) muss im abgeleiteten node gesetzt werden
        /// Hier wird nicht der ncf Elementtyp genommen, weil da nicht sofort erkennbar ist, was gemeint ist.
        /// Außerdem haben viele Knoten den gleichen ncf Typ (Schacht, Speicher, Tr. Rohr, Drossel,z.B.
        /// </summary>
        public string Art { get; set; }

        /// <summary>
        /// Name, wird in Kosim als "BEZ" angegeben, sollte die Bezeichnung sein, die als Text im Knoten dargestellt wird.
        /// </summary>
        public string Name { get; set; }

        public IDiagramNode NodeDaten { get; set; }

        public int ElementtypNummer { get; set; }

        public override GoContextMenu GetContextMenu(GoView view)
        {
            // Assumes NodeDaten is set; a null NodeDaten throws here, unlike LayoutChildren which
            // checks for null.
            return this.NodeDaten.GetContextMenu(view);
        }

        //ziehen des Knoten zieht alle Verbindungen mit, verändert den Verbindungspunkt aber nicht
        public override void LayoutChildren(GoObject childchanged)
        {
            if (this.NodeDaten == null)
                base.LayoutChildren(childchanged);
            else
            {
                // NodeDaten decides whether the default child layout runs; returning false leaves
                // children where they are.
                if (this.NodeDaten.LayoutChilds(childchanged))
                    base.LayoutChildren(childchanged);
            }
        }

        public virtual void SetColor(Color color)
        {
            if (this._mainObjekt is GoShape)
                ((GoShape)this._mainObjekt).BrushColor = color;
        }

        /// <summary>
        /// Clears the fill and recolours only the outline, so after this GetColor reports the brush
        /// colour of an unfilled shape.
        /// </summary>
        public virtual void ResetColor(Color color)
        {
            if (!(this._mainObjekt is GoShape))
                return;
            GoShape mainObjekt = (GoShape)this._mainObjekt;
            mainObjekt.Brush =  null;
            mainObjekt.PenColor = color;
        }

        public virtual Color GetColor()
        {
            // Non-shape main objects report black since they carry no brush colour.
            return this._mainObjekt is GoShape ? ((GoShape)this._mainObjekt).BrushColor : Color.Black;
        }

        protected GoObject getGoText(string text, PointF position)
        {
            return (GoObject)new GoText()
            {
                Text = text,
                Location = this.TextLocation(position),
                Selectable = false,
                Alignment = 32,
                Editable = false,
                Wrapping = true,
                Multiline = true,
                FontSize = 9f
            };
        }

        /// <summary>
        /// Label sits 15 units above the given point, e.g. node at (100,200) puts text at
        /// (100,185).
        /// </summary>
        protected PointF TextLocation(PointF location)
        {
            return new PointF(location.X, location.Y - 15f);
        }

        /// <summary>
        /// verschiebt den Knoten und alle zugehörigen Notizobjekte
        /// </summary>
        public virtual void SetLocation(double x, double y)
        {
            // Text and main object are moved explicitly to keep them aligned with the new node
            // location.
            this.Location = new PointF((float)x, (float)y);
            if (this._goText != null)
                this._goText.Location = this.TextLocation(this.Location);
            if (this._mainObjekt == null)
                return;
            this._mainObjekt.Location = this.Location;
        }

        /// <summary>
        /// Throws if called before Init has set _mainObjekt.
        /// </summary>
        public RectangleF BoundingRect => this._mainObjekt.Bounds;

        /// <summary>
        /// Erstellt die Ports entsprechend der für den Knotentyp verfügbaren Verbindungen
        /// </summary>
        protected void CreatePorts()
        {
            // A port exists only when the subclass flag is true; the other port fields stay null
            // and every later use must check for that.
            if (this.HasZulauf)
            {
                this._portZulauf = new ViewerPort(GoPortStyle.Ellipse);
                this.Add((GoObject)this._portZulauf);
            }
            if (this.HasAbfluss)
            {
                // A target id greater than 0 marks the port connected, which colours it red.
                this._portAbfluss = new ViewerPort(GoPortStyle.Triangle, this._values.IdZiel > 0);
                this.Add((GoObject)this._portAbfluss);
            }
            if (this.HasAbfluss2)
            {
                this._portAbfluss2 = new ViewerPort(GoPortStyle.Triangle, this._values.IdZiel2 > 0);
                this.Add((GoObject)this._portAbfluss2);
            }
            if (this.HasUeberlauf)
            {
                this._portUeberlauf = new ViewerPort(GoPortStyle.Diamond, this._values.IdUeberlauf > 0);
                this.Add((GoObject)this._portUeberlauf);
            }
            if (!this.HasUeberlauf2)
                return;

            this._portUeberlauf2 = new ViewerPort(GoPortStyle.Diamond, this._values.IdUeberlauf2 > 0);
            this.Add((GoObject)this._portUeberlauf2);
        }

        /// <summary>
        /// 29.08.2016
        /// Laut Technischem benutzerhandbuch ist die Regel jetzt folgende:
        /// Innerhalb eines Vielecks wird der KE(i+4) in rechtem Winkel zu einem 
        /// der an der Eckpunkte (i) des Vielecks angrenzenden Rechteckkanten eingebunden. 
        /// Der Bezugseckpunkt muß im Falle eines Vielecks nur größer oder gleich 3 sein (das Vieleck hat dann
        /// sicherlich drei Eckpunkte).
        /// Dann wird eine Kante pro vorhandenem Bezugseckpunkt berechnet,der KE also über den 
        /// Bezugseckpunkt an die Polygon-Begrenzung angebunden.
        /// 
        /// Dadurch ändert sich diese Funktion
        /// </summary>
        protected void SetPortPositionUeberlaufStandard()
        {
            // Overflow port goes on the side given by PortOrientUE1 relative to NodeOrient; any
            // other PortOrientUE1 leaves spot 0.
            GoRectangle goRectangle = new GoRectangle();
            goRectangle.Bounds = this.BoundingRect;
            int spot = 0;
            if (this._values.PortOrientUE1 == PositionKind.Left)
            {
                switch (this._values.NodeOrient)
                {
                    case PositionKind.Left:
                        spot = 128;
                        break;
                    case PositionKind.Right:
                        spot = 32;
                        break;
                    case PositionKind.Top:
                        spot = 256;
                        break;
                    case PositionKind.Bottom:
                        spot = 64;
                        break;
                }
            }
            else if (this._values.PortOrientUE1 == PositionKind.Right)
            {
                switch (this._values.NodeOrient)
                {
                    case PositionKind.Left:
                        spot = 32;
                        break;
                    case PositionKind.Right:
                        spot = 128;
                        break;
                    case PositionKind.Top:
                        spot = 64;
                        break;
                    case PositionKind.Bottom:
                        spot = 256;
                        break;
                }
            }
            // Throws if HasUeberlauf is false, since _portUeberlauf is then null.
            this._portUeberlauf.SetSpotLocation(1, (GoObject)goRectangle, spot);
        }

        /// <summary>
        /// Übernimmt die vom Berechnungskern vorgegebene Position der Ports
        /// Dabei muss die Orientierung des Knoten (bestimmt durch Anordnung auf der Seite und Aktionen vom Nutzer)
        /// im Viewer dazu führen, ob der Port links oder rechts dargestellt wird
        /// 
        /// Die Definition der in der KIS Programmgruppe festgelegt wurde, ist dabei folgende:
        /// Position muss als Punkt im Raum beschrieben werden,
        /// wo links oben, rechts oben, links unten, rechts unten liegen soll. 
        /// Alle weiteren Positionen müssen dann mit links-seitig oder rechts seitig eindeutig beschrieben werden.
        /// Die Node Orientierung  wird vom Native Programm geliefert. 
        /// Dieser Orientierung muss vom Viewer bei der Darstellung berücksichtigt werden
        /// Bestimmung der Anbindung bei der Darstellung analog
        /// bei Änderung der Darstellung muss der Knoten umgedreht werden
        /// und die Positionen der Ports muss angepasst werden (wie Zulauf).
        /// Entschieden wurde sich für "Links/rechts" der Ansicht
        /// da so auch die Tabelle gesichert werden kann
        /// Orientierung wird nicht in der Teschna datei!!! gespeichert
        /// beim Laden einer Ansicht aus der Tabellenspeicherung muss die neue Orientierung
        /// gesetzt werden.
        /// </summary>
        protected virtual void SetPortPositions()
        {
            // Inflow and outflow are always on opposite sides, e.g. Left puts inflow at 64 and
            // outflow at 256; Abfluss2 and the overflow ports are not placed here.
            GoRectangle goRectangle = new GoRectangle();
            goRectangle.Bounds = this.BoundingRect;
            switch (this._values.NodeOrient)
            {
                case PositionKind.Left:
                    this.SetSpotLocation(this._portZulauf, 1, goRectangle, 64);
                    this.SetSpotLocation(this._portAbfluss, 1, goRectangle, 256);
                    break;
                case PositionKind.Right:
                    this.SetSpotLocation(this._portZulauf, 1, goRectangle, 256);
                    this.SetSpotLocation(this._portAbfluss, 1, goRectangle, 64);
                    break;
                case PositionKind.Top:
                    this.SetSpotLocation(this._portZulauf, 1, goRectangle, 128);
                    this.SetSpotLocation(this._portAbfluss, 1, goRectangle, 32);
                    break;
                case PositionKind.Bottom:
                    this.SetSpotLocation(this._portZulauf, 1, goRectangle, 32);
                    this.SetSpotLocation(this._portAbfluss, 1, goRectangle, 128);
                    break;
            }
        }

        protected virtual void RemoveRedundantPorts()
        {
            // (0,0) is treated as "never placed", so a port genuinely placed at the origin would
            // also be removed.
            PointF pointF = new PointF(0.0f, 0.0f);
            if (this._portAbfluss != null && this._portAbfluss.Location == pointF)
                this.Remove((GoObject)this._portAbfluss);
            if (this._portAbfluss2 != null && this._portAbfluss2.Location == pointF)
                this.Remove((GoObject)this._portAbfluss2);
            if (this._portUeberlauf != null && this._portUeberlauf.Location == pointF)
                this.Remove((GoObject)this._portUeberlauf);
            if (this._portUeberlauf2 != null && this._portUeberlauf2.Location == pointF)
                this.Remove((GoObject)this._portUeberlauf2);
            if (this._portZulauf == null || !(this._portZulauf.Location == pointF))
                return;
            this.Remove((GoObject)this._portZulauf);
        }

        /// <summary>
        /// Null-tolerant wrapper so ports absent for this node type can be passed without checks.
        /// </summary>
        protected void SetSpotLocation(ViewerPort port, int spot, GoRectangle rect, int otherspot)
        {
            if (port == null)
                return;
            port.SetSpotLocation(spot, (GoObject)rect, otherspot);
        }

        /// <summary>
        /// Erstellt ein kleineres Rechteck um das Zentrum des Hauptobjektes
        /// </summary>
        protected GoRectangle InnerSmallerSquare()
        {
            // Keeps the main object's centre while shrinking to _StdSize square, e.g. 40x40 around
            // the same centre.
            PointF center = this._mainObjekt.Center;
            return new GoRectangle()
            {
                Bounds = this._mainObjekt.Bounds,
                Width = (float)_StdSize,
                Height = (float)_StdSize,
                Center = center
            };
        }

        /// <summary>
        /// Diese Methode wird vom ersten nachladen aufgerufen und verbindet die Knoten, die im namenAbfluss angegeben wurden
        /// </summary>
        public bool Connection(DiagramLinkKosim link)
        {
            // Each link is bound to the first matching port only; if two target ids are equal the
            // earlier branch wins.
            if (HasAbfluss && link.Id == _values.IdZiel)
                link.FromPort = Abfluss;
            else if (HasUeberlauf && link.Id == _values.IdUeberlauf)
                link.FromPort = Ueberlauf;
            else if (HasAbfluss2 && link.Id == _values.IdZiel2)
                link.FromPort = Abfluss2;
            else if (HasUeberlauf2 && link.Id == _values.IdUeberlauf2)
                link.FromPort = Ueberlauf2;

            // Also true if FromPort was already set before the call, even when no id matched.
            return link.FromPort != null;
        }

        /// <summary>
        /// Diese Methode Dreht das Dreieck, sodass die Spitze in die Anschlussrichtung gerrichtet ist.
        /// Wichtig: Die Pfeilspitze ist immer oben
        /// hier muss die Drehung etwas anderst rum erfolgen, denn wie bei der ORIENTIERUNG der KNOTEN sind rechts
        /// und links vertauscht.
        /// H steht für höhe, Dreieck ist gleichschenklig.
        /// Alternativ: Addiere 90° auf Drehwinkel
        /// Setze PatternMatrix[1,0] = 1,PatternMatrix[0,1] = -1 ;
        /// </summary>
        public GoTriangle Rotate(GoTriangle myTriangle)
        {
            // Changes the passed triangle in place; the return value is the same instance.
            GoTriangle goTriangle = myTriangle;
            PointF a = myTriangle.A;
            PointF b = myTriangle.B;
            PointF c = myTriangle.C;
            // Midpoint height between B and C, e.g. C.Y=10, B.Y=30 gives 20, used as the tip for
            // sideways orientation.
            float mitteY = c.Y + (b.Y - c.Y) / 2f;
            switch (this._values.NodeOrient)
            {
                case PositionKind.Left:
                    goTriangle.A = new PointF(a.X, mitteY);
                    goTriangle.B = b;
                    goTriangle.C = new PointF(b.X, c.Y);
                    break;
                case PositionKind.Right:
                    goTriangle.A = new PointF(b.X, mitteY);
                    goTriangle.B = a;
                    goTriangle.C = new PointF(a.X, c.Y);
                    break;
                case PositionKind.Top:
                    goTriangle.A = new PointF(c.X, a.Y);
                    goTriangle.B = new PointF(a.X, c.Y);
                    goTriangle.C = new PointF(b.X, c.Y);
                    break;
            }
            return goTriangle;
        }

        /// <summary>
        /// Dreht ein Objekt entsprechend der Orientierung des Knoten
        /// </summary>
        public GoDrawing Rotate(GoDrawing goObj)
        {
            // Works on a copy, so the template drawing stays unrotated; Bottom and other
            // orientations return the unrotated copy.
            GoDrawing goDrawing = goObj.Copy() as GoDrawing;
            switch (this._values.NodeOrient)
            {
                case PositionKind.Left:
                    goDrawing.Rotate(goDrawing.Center, 90f);
                    break;
                case PositionKind.Right:
                    goDrawing.Rotate(goDrawing.Center, 270f);
                    break;
                case PositionKind.Top:
                    goDrawing.Rotate(goDrawing.Center, 180f);
                    break;
            }
            return goDrawing;
        }

        public virtual void SetRueckstau()
        {

        }
    }
}
