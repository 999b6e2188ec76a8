namespace Evdania.Viewer.Core
{
    using System.Drawing;
    using Northwoods.Go;

    /// <summary>
    /// Viewer Element
    /// </summary>
    public class ViewerNode : GoBasicNode, IViewerNode, IDiagramVisibleElement
    {
        /// <summary>Initializes a new instance of the <see cref="ViewerNode"/> class.</summary>
        /// <param name="elementtypNummer">der Nummernsystem Viewer (siehe HelperClass.ELEM_..)</param>
        /// <param name="art">Element der Art</param>
        /// <param name="name">Elementname</param>
        /// <param name="diagramNode">Das zugehörig Evdania Knoten</param>
        public ViewerNode(
          int elementtypNummer,
          string art,
          string name,
          IDiagramNode diagramNode)
        {
            this.Art = art;
            this.Name = name;
            this.ElementtypNummer = elementtypNummer;
            NodeDaten = diagramNode;
        }

        /// <summary>
        /// Gets or sets Element Art
        /// </summary>
        public string Art { get; set; }

        /// <summary>
        /// Gets or sets Elementname (schluessel)
        /// </summary>
        public string Name { get; set; }

        #region IViewerNode

        /// <summary>
        /// Gets or sets können auch null sein, wenn garkein wieder gefunden werden kann.
        /// Die Zuordung zum Evdania erfolgt u.a. über infouser.NetzElement.Index
        /// <para>oder tag von node bzw. shape-> MultiNode or MultiLink-> (guid a.guid2)</para>
        /// </summary>
        public IDiagramNode NodeDaten { get; set; }

        /// <summary>
        /// Gets or sets der Nummernsystem Viewer (siehe HelperClass.ELEM_..)
        /// </summary>
        public int ElementtypNummer
        {
            get;
            set;
        }

        #endregion IViewerNode

        /// <summary>
        /// Kontextmenü (implementierung durch DiagrammNode)
        /// </summary>
        /// <param name="view">Goview</param>
        /// <returns>GoContextMenu</returns>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            // das gehört generell hierher
            DiagramNode<ViewerNode> dn = NodeDaten as DiagramNode<ViewerNode>;
            if (dn != null)
            {
                return dn.GetContextMenu(view);
            }

            return base.GetContextMenu(view);
        }

        /// <summary>Zeichnung freshen</summary>
        /// <param name="childchanged">gircht es ein Zeichnung?</param>
        public override void LayoutChildren(GoObject childchanged)
        {
            if (NodeDaten == null)
            {
                base.LayoutChildren(childchanged);

                return;
            }

            // NodeDaten decides whether the standard child layout runs; without NodeDaten it
            // always runs.
            if (NodeDaten.LayoutChilds(childchanged))
            {
                base.LayoutChildren(childchanged);
            }
        }

        /// <inheritdoc />
        public void SetColor(Color color)
        {
            (Shape as GoShape).BrushColor = color;
        }

        /// <inheritdoc />
        public void ResetColor(Color color)
        {
            (Shape as GoShape).BrushColor = color;
        }

        /// <inheritdoc />
        public Color GetColor()
        {
            return (Shape as GoShape).BrushColor;
        }

        /// <inheritdoc />
        public void SetLocation(double x, double y)
        {
            this.Location = new PointF((float)x, (float)y);
        }
    }
}
