/*
 * Fills one node's settings from the current row of a DbDataReader for use by the viewer. Each
 * column goes through the inherited Get helper with a typed fallback variable, and the returned
 * value is stored in the matching property. An exception while reading is logged rather than
 * thrown, so a constructed object can be only partly filled.
 */
using Evdania.Gis.Interfaces;
using Evdania.IO.Logger;
using System;
using System.Drawing;
using System.Data.Common;

namespace Evdania.Viewer.Core
{
    public class KosimNodeValues : KosimValuesHelper
    {
        public KosimViewerNode_ElementtypNummer ElementtypNummer { get; set; }
        public string Art { get; set; }
        public int MischwasserbauwerkNr { get; set; }
        public int Id { get; set; }
        public string Bezeichnung { get; set; }
        public int IdZiel { get; set; }
        public int IdZiel2 { get; set; }
        public int IdUeberlauf { get; set; }
        public int IdUeberlauf2 { get; set; }
        public bool RRB_DBN_Entkoppeln { get; set; }
        /// <summary>
        /// Built from the X and Y columns, narrowed from double to float.
        /// </summary>
        public PointF Position { get; set; }

        // Diagram
        public PositionKind NodeOrient { get; set; }
        public PositionKind PortOrientUE1 { get; set; }
        public PositionKind PortOrientUE2 { get; set; }
        public PositionKind LabelOrient { get; set; }
        public Double FontSize { get; set; }
        public LabelKind LabelType { get; set; }
        public bool AlternativeFuellung { get; set; }

        public string FlaecheGebiet { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reader"></param>
        public KosimNodeValues(DbDataReader reader)
        {
            try
            {
                // The first few fields are read by column position (0, 1, 2 and 4) and the rest by
                // name, so the query must keep those leading columns in this order. Position 3 is
                // not read by index; ID is fetched by name instead.
                KosimViewerNode_ElementtypNummer elementtypNummerDef = KosimViewerNode_ElementtypNummer.Gebiet;
                this.ElementtypNummer = Get(ref elementtypNummerDef, reader[0]);

                string strDef = "";
                Art = Get(ref strDef, reader[1]);

                int intDef = -1;
                MischwasserbauwerkNr = Get(ref intDef, reader[2]);

                // The fallback is passed by ref, so it is set back to -1 before each call in case
                // Get changed it.
                intDef = -1;
                Id = Get(ref intDef, reader["ID"]);

                strDef = "";
                Bezeichnung = Get(ref strDef,  reader[4]);

                intDef = -1;
                IdZiel = Get(ref intDef, reader["IDZIEL"]);
                intDef = -1;
                IdZiel2 = Get(ref intDef, reader["IDZIEL2"]);
                intDef = -1;
                IdUeberlauf = Get(ref intDef, reader["IDUEBERLAUF"]);
                intDef = -1;
                IdUeberlauf2 = Get(ref intDef, reader["IDUEBERLAUF2"]);

                bool boolDef = false;
                AlternativeFuellung = Get(ref boolDef, reader["ALTERNATIVE_FUELLUNG"]);
                boolDef = false;
                RRB_DBN_Entkoppeln = Get(ref boolDef, reader["RRB_DBN_ENTKOPPELN"]);

                // Unlike the other text fields, this one falls back to null rather than an empty
                // string.
                string strDef002 = null;
                FlaecheGebiet = Get(ref strDef002, reader["FLAECHEGEBIET"]);


                double xDef = 0;
                double yDef = 0;
                // xDef and yDef start at 0, serve as the fallback and then receive the value
                // returned by Get.
                xDef = Get(ref xDef, reader["X"]);
                yDef = Get(ref yDef, reader["Y"]);

                Position = new PointF((float)xDef, (float)yDef);

                #region Diagram

                // Each orientation starts from Right as its fallback and is reset before each
                // read.
                PositionKind positionDef = PositionKind.Right;
                NodeOrient = Get(ref positionDef, reader["NODEORIENT"]);

                positionDef = PositionKind.Right;
                PortOrientUE1 = Get(ref positionDef, reader["PORTORIENTUE1"]);

                positionDef = PositionKind.Right;
                PortOrientUE2 = Get(ref positionDef, reader["PORTORIENTUE2"]);

                positionDef = PositionKind.Right;
                LabelOrient = Get(ref positionDef, reader["LABELORIENT"]);

                // The font size fallback is 9.
                double doubleDef = 9;
                FontSize = Get(ref doubleDef, reader["FONTSIZE"]);

                LabelKind labelDef = LabelKind.MinLabel;
                LabelType = Get(ref labelDef, reader["LABELTYPE"]);

                #endregion
            }
            catch (Exception e)
            {
                // After logging, properties not yet assigned keep their type defaults, not the
                // fallbacks above. These are 0, null, false or the zero value of the enum. For
                // example, a failure at FONTSIZE leaves FontSize at 0 and LabelType unset.
                Logger.Log.Message(e);
            }
        }
    }
}
