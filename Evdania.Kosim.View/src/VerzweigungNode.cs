using System;
using Northwoods.Go;
using System.Drawing;
using Evdania.Kosim.View;
using Evdania.Kosim.Data.Inventory;
using System.Drawing.Drawing2D;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Knoten zur Repräsentation von Verzweigungen
	/// </summary>
	[Serializable]
    public class VerzweigungNode : KosimNode
    {
		#region Felder

		#region Private

		/// <summary>
		/// The path holds unmanaged GDI+ resources and cannot be serialized; it is rebuilt from Z1,
		/// Z2, Q and C when needed.
		/// </summary>
		[NonSerialized]
		private GraphicsPath myPath;

		#endregion

		// Ähnliche Klasse für Graph-Element
		public VerzweigungNodeInfo nodeInfo;

		// Figurelement: Rechteck
        protected GoRectangle myRectangle;
		
		// Koordinaten für Figurelement
		protected PointF Z1;
		protected PointF Z2;
		protected PointF Q;
		protected PointF C;

		//Knotenanschlusspunkte
		protected VerzweigungNodePort myInPort;
		protected VerzweigungNodePort myOutPort1;
		protected VerzweigungNodePort myOutPort2;

		// Anzahl Knotenanschlusspunkte
		protected int numPorts;

		// Orientierung für horizontale Darstellung
		protected bool horizontal = true;

		protected int myStdSizeLocal = 30;
		
		#endregion

		#region Konstruktoren

		public VerzweigungNode()
		{
			this.Initialize(0, MainForm.Rm.GetString("Verzweigung"));
		}

		public VerzweigungNode(int id)
		{
			horizontal = true;
			
			// Integer division runs first: with myStdSize 30, 30/3*2 gives 20, while a size not
			// divisible by 3 is rounded down before doubling.
			myStdSizeLocal = myStdSize / 3 * 2;
			
			this.Initialize(id, Verzweigung.GetBezeichnung(ref KosimProject.inventoryManager, id));
		}

		public VerzweigungNode(KosimInventory.VerzweigungRow row)
		{
			this.Initialize(row.id, row.Bezeichnung);

			// Zielelemente aus Datenbasis mit übernehmen!
			this.targetInfo[0].id = row.IDZiel1;
			this.targetInfo[1].id = row.IDZiel2;
		}
		#endregion

		public static VerzweigungNode Create()
		{
			VerzweigungNode cNode = new VerzweigungNode();
			return cNode;
		}

		public static VerzweigungNode Create(int id)
		{
			VerzweigungNode cNode = new VerzweigungNode(id);
			return cNode;
		}

		public static VerzweigungNode Create(KosimInventory.VerzweigungRow row)
		{
			VerzweigungNode cNode = new VerzweigungNode(row);
			return cNode;
		}


		/// <summary>
		/// Methode initialisiert den Knoten.
		/// </summary>
		/// <param name="id"> ID  des zur Erstellung verwendeten Datenbanksatzes </param>
		/// <param name="bezeichnung">Bezeichnung </param>
		public void Initialize(int id, string bezeichnung)
		{
			//soll während KosimNode.Initialize() nicht gezeichnet werden!
			// aktuell wird der Knoten mit aktualisierter Bezeichnung und Position nach der Initialisierung gezeichnet
			bInInitialize = true;

			horizontal = true;

			// Anzahl Knotenanschlusspunkte im Konstruktor bestimmen
			numPorts = 1;
			// numPorts is always 1 at this point, so the guard never changes it.
			if (numPorts <= 0)
			{
				numPorts = 1;
			}

			nachweisPen.Width = 2;
			bemessungPen.Width = 2;
			pen = nachweisPen;

			// Modusspezifische Grapheigenschaften
			this.Selectable = true;
			this.Movable = true;
			this.Resizable = false;

			// The size is worked out again here because the default constructor and the row
			// constructor do not set it.
			this.myStdSizeLocal = KosimNode.myStdSize / 3 * 2;

			this.Size = new System.Drawing.SizeF(myStdSizeLocal, myStdSizeLocal);

			// Knoten-ID als UserFlags verwenden.
			UserFlags = id;

			// Grafik erstellen - Rechteck
			myRectangle = CreateRectangle(); 

			// Grafik - Knotenlabel
			myLabel = CreateLabel(true, bezeichnung);

			myInPort = CreatePort(VerzweigungNodePort.VerzweigungNodePortKind.Zufluss);

			myOutPort1 = CreatePort(VerzweigungNodePort.VerzweigungNodePortKind.Abfluss1);

			myOutPort2 = CreatePort(VerzweigungNodePort.VerzweigungNodePortKind.Abfluss2);

			this.Add(myRectangle);
			if (myLabel != null)
			{
				this.Add(myLabel);
			}
			if (myInPort != null)
			{
				this.Add(myInPort);
			}
			if (myOutPort1 != null)
			{
				this.Add(myOutPort1);
			}
			if (myOutPort2 != null)
			{
				this.Add(myOutPort2);
			}

			// Knotendarstellungsparameter des Elements im Bildschirm-Schema aus Tabelle holen und Knoten anpassen:
			if (id > 0)
			{
				KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, id, ref loc, ref nodeOrient, ref labelOrient, ref fontSize, ref labelTypeA);
				this.nodeDirection = (PositionKind)nodeOrient;
				this.labelPosition = (PositionKind)labelOrient;
				this.labelType = (LabelKind)labelTypeA;
				
				// The label text is set before positioning, because the position depends on the
				// label's size.
				SetLabel();
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
				
				// Location is set last, so the move applies to the node once it is fully laid out.
				Location = loc;
			}
			else
			{
				SetNodeDirection();
				SetPortPosition();
				SetLabelPosition();
			}
 
			this.ToolTipText = MainForm.Rm.GetString("Verzweigung");
			
			bInInitialize = false;
		}


		/// <summary>
		/// Methode erstellt ein Online Rechteck.
		/// </summary>
		protected GoRectangle CreateRectangle()
		{
			GoRectangle myRect = new GoRectangle();

    		myRect.Size = Size;  // Höhe und Breite des Knotens
    		myRect.Bounds = this.Bounds;   
			myRect.Selectable = false;
			myRect.Movable = false;
			myRect.Pen = null;

			return myRect;
		} // end CreateRectangle()

		/// <summary>
		/// Methode erstellt ein Label, sofern eine Bezeichnung vorhanden ist.
		/// </summary>
		protected KosimNodeLabel CreateLabel(bool top, string name)
		{
			KosimNodeLabel myLabel = null;

                if (name != null)
				{
                    myLabel = new KosimNodeLabel();

                    myLabel.Text = name;

				myLabel.Selectable = false;
	
				if (top)
                {
                    //Label oben
                    myLabel.Alignment = GoObject.BottomCenter;
                }
                else
                {
                    //Label unten
					myLabel.Alignment = GoObject.TopCenter;
                }
	
				// This final alignment replaces the top/bottom choice made above, so the top
				// argument has no effect on the result.
				myLabel.Alignment = GoObject.MiddleLeft;
				myLabel.Editable = false;  //Editable global sperren
				myLabel.Wrapping = true;
				myLabel.Multiline = true;
				myLabel.FontSize = 9;
				}
				
			return myLabel;
		}


		/// <summary>
		/// Methode erstellt Handle, welches (versteckt) die gesammte Grafik umfasst.
		/// </summary>
		public override IGoHandle CreateBoundingHandle()
		{
			GoHandle myHandle = new GoHandle();
            
			//Handle-Position über Gesamtknoten-Rechteck einpassen
			myHandle.Bounds = this.BoundingRect;
            // The size is set after the bounds, so the handle keeps the top-left corner of the
            // bounds and takes the standard size.
            myHandle.Size = new SizeF(myStdSizeLocal, myStdSizeLocal);

			return myHandle;
		} 


		/// <summary>
		/// Methode erstellt Anschlusspunkte.
		/// </summary>
		protected VerzweigungNodePort CreatePort(VerzweigungNodePort.VerzweigungNodePortKind type)
		{
			VerzweigungNodePort port = new VerzweigungNodePort();
			if (type == VerzweigungNodePort.VerzweigungNodePortKind.Zufluss) //Eingangsport definieren
			{
				port.Input=true;
				port.IsValidFrom = false;
				port.IsValidTo = true;
			}
			else  //Ausgangsport definieren
			{
				port.Input=false;
				port.IsValidFrom = true;
				port.IsValidTo = false;
			}

			port.PortType = type;

			return port;
		} // end CreatePort()


        /// <summary>
        /// Methode erstellt Eingangsport.
        /// </summary>
        protected VerzweigungNodePort InPort(bool input)
        {
            VerzweigungNodePort myPort = new VerzweigungNodePort();

            //Portview setzen
            myPort.IsValidFrom = false;
            myPort.IsValidTo = true;

            //Portgröße setzen
            myPort.Input = true;

            return myPort;
        } // end InPort()


        /// <summary>
        /// Methode verbindet Ausgangports neu.
        /// </summary>
		public override void Connect(int id, IGoPort FromPort)
		{
			// Ausgangsport-Typ ermitteln
                GoNodePortEnumerator iter = this.Ports.GetEnumerator();
				while (iter.MoveNext())
				{
					GoPort port = iter.Current as GoPort;
					VerzweigungNodePort gPort = port as VerzweigungNodePort;

					// Only the port that matches FromPort writes a target. An inflow port or a
					// port that matches nothing leaves the inventory unchanged.
					if (gPort.Equals(FromPort))
					{

						// The row is read by UserFlags, which holds the inventory id set in
						// Initialize; vRow is not checked for null before it is written.
						KosimInventory.VerzweigungRow vRow = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);

						if (gPort.PortType==VerzweigungNodePort.VerzweigungNodePortKind.Abfluss1)
						{
							//Verweis auf angeschlossenes Objekt in Inventory Verzweigung auf 1. Ziel festlegen
							vRow.IDZiel1 = id;
							this.targetInfo[0].id = id;
							AbflussSystem.Connect(UserFlags, id);
						}									
						else if (gPort.PortType==VerzweigungNodePort.VerzweigungNodePortKind.Abfluss2)
						{
							//Verweis auf angeschlossenes Objekt in Inventory Verzweigung auf 2. Ziel festlegen
							vRow.IDZiel2 = id;
							this.targetInfo[1].id = id;
							AbflussSystem.Connect2(UserFlags, id);
						}
					}
				}
		} // Connect


		/// <summary>
		/// Methode verbindet für einen Porttyp die korrekten Ausgangsports.
		/// </summary>
		public override void Connect(PortKind typePort, ref IGoPort port)
		{
			switch (typePort)
			{
				case PortKind.Ablauf2:
                    // Qab2 and Qab3 map to the first and second outflow, the same pairing
                    // InitTargetInfo uses; any other kind leaves port unchanged.
                    port = myOutPort1;
					break;

				case PortKind.Qab3:
					port = myOutPort2;
					break;

				case PortKind.Zulauf:
                    port = myInPort;
					break;

				default:
					break;
			} //switch (typePort)

		} // end Connect


        /// <summary>
        /// Methode entfernt verknüpfte Objekte aus den Inventory.
        /// </summary>
		public override void ClearTargetInfo(ref IGoPort FromPort)
		{
            KosimInventory.VerzweigungRow vzRow = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);

			if (vzRow != null)
			{

				VerzweigungNodePort vPort = FromPort as VerzweigungNodePort;

				// FromPort is cast with as, so a port of another node type gives null here and
				// throws on PortType.
				if (vPort.PortType==VerzweigungNodePort.VerzweigungNodePortKind.Abfluss1)
				{
					//Verweis auf angeschlossenes Objekt in Inventory Verzweigung auf 1. Ziel löschen..
					vzRow.IDZiel1 = 0;
					// Only the first outflow calls AbflussSystem.Disconnect; clearing the second
					// outflow resets the inventory field alone.
					AbflussSystem.Disconnect(UserFlags);
				}
				else  if (vPort.PortType==VerzweigungNodePort.VerzweigungNodePortKind.Abfluss2)
				{
					//Verweis auf angeschlossenes Objekt in Inventory Verzweigung auf 2. Ziel löschen..
					vzRow.IDZiel2 = 0;
				}
			}
		} // ClearTargetInfo


		/// <summary>
		/// Methode initialisiert Zieldaten.
		/// </summary>
		public override void InitTargetInfo()
		{
			// Index 0 maps to the first outflow (Qab2) and index 1 to the second (Qab3); Connect,
			// the row constructor and GetTargetInfo all rely on this order.
			this.sizeTargetInfo = 2;
            this.targetInfo = new TargetInfo[this.sizeTargetInfo];
                
			this.targetInfo[0] = new TargetInfo();
			this.targetInfo[0].id = 0;
			this.targetInfo[0].portType = Evdania.Kosim.Data.Inventory.PortKind.Ablauf2;
                
			this.targetInfo[1] = new TargetInfo();
			this.targetInfo[1].id = 0;
			this.targetInfo[1].portType = Evdania.Kosim.Data.Inventory.PortKind.Qab3;            
		}


        /// <summary>
        /// Methode holt Zieldaten.
        /// </summary>
        public override void GetTargetInfo(ref TargetInfo[] targetInfo)
        {
     		// Tabelle Verzweigung holen
			KosimInventory.VerzweigungRow verzweigungRow = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);

			// The caller's array must hold at least two entries with objects already in them;
			// entries from index 2 on only have their id set to 0.
			targetInfo[0].id = verzweigungRow.IDZiel1;
			targetInfo[0].portType = Evdania.Kosim.Data.Inventory.PortKind.Ablauf2;
                
			targetInfo[1].id = verzweigungRow.IDZiel2;
			targetInfo[1].portType = Evdania.Kosim.Data.Inventory.PortKind.Qab3;

			//Der Rest
			for (int i=2; i<targetInfo.Length;i++)
				targetInfo[i].id = 0;

        }


        /// <summary>
        /// Methode kopiert die Daten des Knotens in einen neuen Knoten (Copy).
        /// </summary>
        public override GoObject CopyObject(GoCopyDictionary env)
        {
            VerzweigungNode node = (VerzweigungNode)base.CopyObject(env);

			// DVZV-Satz in Datenbasis erstellen
			int newID = Verzweigung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten);
			// The copy gets its own new inventory record, so it never shares an id with the source
			// node; its targets are not copied into the record.
			node.UserFlags = newID;

			// Teilobjekte des kopierten Knotens zuordnen:
			int iAbfluss = 0;
			foreach (GoObject o in node)
			{
				if (o is KosimNodeLabel)
				{
					KosimNodeLabel label = o as KosimNodeLabel;
					node.myLabel = label;
				}
				else if (o is VerzweigungNodePort)
				{
					VerzweigungNodePort port = o as VerzweigungNodePort;
				
					// Ports are matched by enumeration order: the first non-input port becomes
					// myOutPort1, the next myOutPort2. This relies on Initialize adding Abfluss1
					// before Abfluss2.
					if (port.Input)
					{
						node.myInPort = port;
					}
					else if ( iAbfluss == 0) // Out1
					{ 
						node.myOutPort1 = port;
						iAbfluss++;
					}
					else
					{ 
						node.myOutPort2 = port;
					}
				}
				else if (o is GoRectangle)
				{
					GoRectangle rectangle = o as GoRectangle;
					node.myRectangle = rectangle;
				}
				
			} // foreach

			// Knotendarstellungsparameter des Elements im Bildschirm-Schema aus Tabelle holen und Knoten anpassen:
			KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, newID, ref node.loc, ref node.nodeOrient, ref node.labelOrient, ref node.portOrientUe1, ref node.portOrientUe2, ref node.fontSize, ref node.labelTypeA);
            // These assignments set the copy's fields; the copy then takes this node's values.
            node.nodeDirection = (PositionKind)node.nodeOrient;
            node.labelPosition = (PositionKind)node.labelOrient;
            node.labelType = (LabelKind)node.labelTypeA;

            node.nodeDirection = nodeDirection;
            node.labelType = labelType;
            node.labelPosition = labelPosition;

			node.SetLabel();
			node.SetLabelPosition(); 
			
			return node;
        }


		/// <summary>
		/// Knotenlabel neu setzen
		/// </summary>
		public override void SetLabel()
		{
	        string lbl;
			
			KosimInventory.VerzweigungRow row = Verzweigung.Get(ref KosimProject.inventoryManager, UserFlags);

            if (labelType == LabelKind.FullLabel)
            {
				// Format index 3 is the localized word for outflow; the shares are rounded to
				// whole percent, e.g. 33.4 shows as "33%".
				lbl = string.Format(" {0} \n {3}1={1:0}% \n {3}2={2:0}% \n", row.Bezeichnung, row.Ablauf1, row.Ablauf2, MainForm.Rm.GetString("Ablauf"));
            }
            else if (labelType == LabelKind.MinLabel)
            {
                lbl = string.Format(" {0} \n", row.Bezeichnung);
            }
            else
            {
                // Any other label type gives an empty label; myLabel must not be null here, and it
                // is only null when the name was null.
                lbl = "";
            }
            myLabel.Text = lbl;

		} // end SetLabel


		/// <summary>
		/// Definition der Koordindatenwerte zur zeichnung der Knotensymbole
		/// </summary>
		public override void SetNodeDirection()
		{
			PointF p0 = new PointF(0,0);

            // The centre uses integer division, so with a local size of 20 C is (10,10); both
            // coordinates use p0.X, which equals p0.Y because both are 0.
            C = new PointF(p0.X + myStdSizeLocal / 2, p0.X + myStdSizeLocal / 2);
			// misc is always 0 here, so it shifts nothing; it stays in the formulas as an offset
			// term.
			int misc = 0;

			switch (nodeDirection)
			{
				// For Down the inflow end Q sits at the top middle and both outflow ends at the
				// bottom corners, matching the ports set in SetPortPosition.
				case PositionKind.Bottom:
                    Z1 = new PointF(p0.X + misc, p0.Y + myStdSizeLocal - misc);
					Z2 = new PointF(p0.X + myStdSizeLocal - misc, p0.Y + myStdSizeLocal - misc);
					Q = new PointF(p0.X + myStdSizeLocal / 2, p0.Y + misc);
					break;
				case PositionKind.Top:
                    Z1 = new PointF(p0.X + misc, p0.Y + misc);
					Z2 = new PointF(p0.X + myStdSizeLocal - misc, p0.Y + misc);
					Q = new PointF(p0.X + myStdSizeLocal / 2, p0.Y + myStdSizeLocal - misc);
					break;
				case PositionKind.Left:
                    Z1 = new PointF(p0.X - misc, p0.Y + myStdSizeLocal / 2 + misc);
                    Z2 = new PointF(p0.X + myStdSizeLocal - misc, p0.Y + myStdSizeLocal - misc);
					Q = new PointF(p0.X + myStdSizeLocal + misc, p0.Y);
					break;
				case PositionKind.Right:
                    Z1 = new PointF(p0.X + misc, p0.Y + misc);
                    Z2 = new PointF(p0.X + myStdSizeLocal + misc, p0.Y + myStdSizeLocal / 2 - misc);
					Q = new PointF(p0.X, p0.Y + myStdSizeLocal + misc);
					break;
			}

			SetPortPosition();

		} // end SetNodeDirection()


		/// <summary>
		/// Anschlußpunkte definieren
		/// </summary>
		private void SetPortPosition()
		{
			GoRectangle rec = new GoRectangle();
			rec.Bounds = this.BoundingRect;

			switch (nodeDirection)
			{
			case PositionKind.Top:
                // Each port's centre is placed on a corner or edge midpoint of the node rectangle,
                // at the end of the line drawn for that direction.
                myInPort.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.BottomCenter);
                myOutPort1.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.TopRight);
                myOutPort2.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.TopLeft);
				break;
			case PositionKind.Right:
                myInPort.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.MiddleRight);
                myOutPort1.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.TopLeft);
                myOutPort2.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.BottomLeft);
                break;
            case PositionKind.Left:
                myInPort.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.MiddleLeft);
                myOutPort1.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.BottomRight);
				myOutPort2.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.TopRight);
				break;
            case PositionKind.Bottom:
                myInPort.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.TopCenter);
                myOutPort1.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.BottomLeft);
                myOutPort2.SetSpotLocation(GoObject.MiddleCenter, rec, GoObject.BottomRight);
				break;
			}
		} // end SetPortPosition


		/// <summary>
		/// Lage des Knotenlabel ansetzen
		/// </summary>
		public override void SetLabelPosition()
		{
			GoRectangle rec = new GoRectangle();
			rec.Bounds = this.BoundingRect;


			switch (labelPosition)
			{
			// The label is placed just outside the node on the chosen side, with its opposite edge
			// touching the node.
			case PositionKind.Top:
				myLabel.SetSpotLocation(GoObject.BottomLeft, rec, GoObject.TopLeft);
				break;
			case PositionKind.Left:
				myLabel.SetSpotLocation(GoObject.MiddleRight, rec, GoObject.MiddleLeft);
				break;
			case PositionKind.Right:
				myLabel.SetSpotLocation(GoObject.MiddleLeft, rec, GoObject.MiddleRight);
				break;
			case PositionKind.Bottom:
				myLabel.SetSpotLocation(GoObject.TopLeft, rec, GoObject.BottomLeft);
				break;
			}
		} // end SetLabelPosition


		/// <summary>
		/// Darstellung Ansicht aktualisieren
		/// </summary>
		public override void ChangeView()
		{
			ChangeViewSelectable();

			this.pen = ChangeViewPen();
		} // end ChangeView


		/// <summary>
		/// Methode überschreibt Paint-Methode der Basisklasse.
		/// Zeichnet die zum Mittelpunkt führenden Linien des Graphelementes.
		/// </summary>
		public override void Paint(Graphics g, GoView view)
		{
			// The symbol points are relative to (0,0), so the node's top-left corner is passed as
			// the offset to place the path.
			SizeF p = new SizeF(this.BoundingRect.Left, this.BoundingRect.Top);
			// The path is rebuilt on every paint from the current bounds and then disposed, so
			// moving the node never leaves a stale cached path.
			GraphicsPath path = this.GetPath(p);
			g.DrawPath(pen, path);
			ResetPath();

			//Darstellung der restlichen Inhalte der Goup
			base.Paint (g, view);
		}

		/// <summary>
		/// Methode befüllt Variablen des Pfades und ist für die Darstellung des Graphelementes verantwortlich.
		/// </summary>
		private GraphicsPath GetPath(SizeF offset)
		{
			// The cached path is only reused if ResetPath was skipped; Paint always resets it
			// right after drawing, so each paint builds a fresh one at the current offset.
			if (myPath == null)
			{
				myPath = new GraphicsPath(FillMode.Winding);
				myPath.AddLine(Z1.X + offset.Width, Z1.Y + offset.Height, C.X + offset.Width, C.Y + offset.Height);
				myPath.AddLine(Z2.X + offset.Width, Z2.Y + offset.Height, C.X + offset.Width, C.Y + offset.Height);
				myPath.AddLine(Q.X + offset.Width, Q.Y + offset.Height, C.X + offset.Width, C.Y + offset.Height);
			}
			return myPath;
		} // end GetPath(SizeF offset)


		private void ResetPath()
		{
			if (myPath != null)
			{
				myPath.Dispose ();
				myPath = null;
			}
		} // end ResetPath()


        #region Properties
        
        /// <summary>
        /// Property zum Zugriff auf Knoteninformationen.
        /// </summary>
        public VerzweigungNodeInfo NodeInfo
        {
        get{return nodeInfo;}
        }

        /// <summary>
        /// Property zum Zugriff auf das Gesamtformelement des Knotens (HauptRechteck).
        /// </summary>
        public GoRectangle Rectangle
        {
        get{return myRectangle;}
        }

        /// <summary>
        /// Property zum Erhalt des Umfangsrechtecks des Graphelementes.
        /// </summary>
        public System.Drawing.RectangleF BoundingRect
        {
            get
            {
                // BoundingRect reads child 0 as the rectangle, so Initialize must add myRectangle
                // before any other child; a different first child makes this cast throw.
                GoRectangle myRect = (GoRectangle)this[0];
                System.Drawing.RectangleF bounds = myRect.Bounds;
                return bounds;
            }
        }
        #endregion
    } //end class Verzweigung


	/// <summary>
	/// Ports
	/// </summary>
	[Serializable]
	public class VerzweigungNodePort : KosimNodePort
	{

		#region Porttyp-Aufzählung
		public enum VerzweigungNodePortKind 
		{   
			Zufluss,
			Abfluss1,
			Abfluss2,
		}
		#endregion

		private VerzweigungNodePortKind myPortType;

		public VerzweigungNodePort()
		{
            // Input is set from the base field p, but the getter reads only the port type, so the
            // value returned follows PortType, not this assignment.
            Input = p;
		}

		public override GoObject CopyObject(GoCopyDictionary env)
		{
			VerzweigungNodePort port = (VerzweigungNodePort)base.CopyObject(env);
			if (port != null)
				port.Brush = KosimNodePort.FreeBrush;
			return port;
		}


		/// <summary>
		/// Knoten des Anschlusses
		/// </summary>
		public VerzweigungNode VerzweigungNode
		{
			get{return this.Parent as VerzweigungNode;}
		}


        /// <summary>
        /// Property Input: true für den Zuflussport
        /// </summary>
		public bool Input
		{
			get
			{
				// Input comes from PortType alone, so the setter's value affects only Style; a
				// port of type Abfluss1 still reports false after Input is set to true.
				if (myPortType == VerzweigungNodePortKind.Zufluss) //InPort
				{
					return true;
				}
				else
				{
					return false;

				}

			}	

			set
			{
				p = value;
				if (!value) //Port auf OUT gesetzt
				{
					this.Style=GoPortStyle.Triangle;				
				}
				else //Port auf IN gesetzt
				{
					this.Style=GoPortStyle.Ellipse;
				}
			}

		} //End Input

		/// <summary>
		/// Porttyp des Anschlusses
		/// </summary>
		public VerzweigungNodePortKind PortType
		{
			get{return myPortType;}
			set
			{
				// Setting the type also fixes the shape: ellipse for the inflow, triangle for both
				// outflows. CreatePort sets Input first, then PortType, so the type's style is the
				// one that remains.
				myPortType = value;

				if (myPortType == VerzweigungNodePortKind.Zufluss)
				{
					this.Style=GoPortStyle.Ellipse;
				}
				else
				{
					this.Style=GoPortStyle.Triangle;
				}
			}
		}
	}
}
