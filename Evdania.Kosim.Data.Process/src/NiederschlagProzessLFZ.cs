/*
 * Moves precipitation-process results between three forms. The first is the rows of the
 * NiederschlagProzessLFZ table and their per-Stoffgröße child rows in NiederschlagProzessSGLFZ;
 * the others are CSV or binary input and binary or ProcessWriter text output. Read and ReadBin
 * each build one main row. ReadSG and ReadBinSG add one child row per Stoffgröße block and copy
 * Simulationstyp, IDRechenlauf and ID into it, so the writers can find the children again by those
 * three keys. ReadBin calls ReadBinSG right after its own fields, and Write and WriteBin call
 * WriteSG and WriteBinSG for each main row, so child values follow their main record in the stream
 * or on the same text line. WriteBin also leaves record boundaries in BINManager's static position
 * fields.
 */
using System;
using System.Data;
using System.IO;

using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Process
{
	/// <summary>
	/// Every method here is static and gets the dataset, reader or writer passed by ref; the class
	/// declares no fields, so calls share state only through the dataset passed in and BINManager's
	/// position fields.
	/// </summary>
	public class NiederschlagProzessLFZ : KosimObjekt
  {
    public NiederschlagProzessLFZ()
    {
    }

    //helper methods
    private static void RowInit(ref KosimProcess.NiederschlagProzessLFZRow row)
    {
      // Every column gets a value before any read, so a row that reaches
      // AddNiederschlagProzessLFZRow holds no DBNull, on which the generated typed getters used by
      // Write would throw.
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      row.Bezeichnung = "";
      row.IDRegenschreiber = 0;
      row.Regenschreiber = "";
      row.IDAbflussbildung = 0;
      row.Abflussbildung = "";
      row.Typ = 0;
      row.TypAsString = "";
      row.TypBelegung = 0;
      row.TypBelegungAsString = "";
      row.TypZuflussOberhalb = false;
      row.NBruttoOberhalb = 0;
      row.NBruttoFlaeche = 0;
      row.NBrutto = 0;
      row.NNettoDirektOberhalb = 0;
      row.NNettoDirektFlaeche = 0;
      row.NNettoDirekt = 0;
      row.PsiDirektOberhalb = 0;
      row.PsiDirektFlaeche = 0;
      row.PsiDirekt = 0;
      row.Verdunstung = 0;
      row.PsiVerdunstung = 0;
      row.NNettoInfiltrationOberhalb = 0;
      row.NNettoInfiltrationFlaeche = 0;
      row.NNettoInfiltration = 0;
      row.PsiInfiltrationOberhalb = 0;
      row.PsiInfiltrationFlaeche = 0;
      row.PsiInfiltration = 0;
      row.NNettoInterflowOberhalb = 0;
      row.NNettoInterflowFlaeche = 0;
      row.NNettoInterflow = 0;
      row.PsiInterflowOberhalb = 0;
      row.PsiInterflowFlaeche = 0;
      row.PsiInterflow = 0;
      row.NNettoBasisOberhalb = 0;
      row.NNettoBasisFlaeche = 0;
      row.NNettoBasis = 0;
      row.PsiBasisOberhalb = 0;
      row.PsiBasisFlaeche = 0;
      row.PsiBasis = 0;
      row.BilanzAbflussbildung = 0;
    }    
    /// <summary>
    /// Same role as RowInit for the child table: all keys, the name and the ten Cr/SFr values start
    /// at 0 or an empty string before the reader fills them.
    /// </summary>
    private static void RowInitSG(ref KosimProcess.NiederschlagProzessSGLFZRow row)
    {
      row.Simulationstyp = 0;
      row.IDRechenlauf = 0;
      row.ID = 0;
      row.IDStoffgroesse = 0;
      row.Stoffgroesse = "";
      row.CrOberhalb = 0;
      row.SFrzuOberhalb = 0;
      row.CrFlaeche = 0;
      row.SFrabFlaeche = 0;
      row.CrDirekt = 0;
      row.SFrabDirekt = 0;
      row.CrInterflow = 0;
      row.SFrabInterflow = 0;
      row.CrBasis = 0;
      row.SFrabBasis = 0;
    }

    //CSV RW methods
    public static void Read(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
    {
      // Reads one main row at the current CSV position; the order of the reads is the column order
      // of the file, so swapping two reads shifts every later value into the wrong column.
      KosimProcess.NiederschlagProzessLFZRow row = dsKosimProcess.NiederschlagProzessLFZ.NewNiederschlagProzessLFZRow();
      RowInit(ref row);
      row.Simulationstyp = csv.ReadInt32();
      row.IDRechenlauf = csv.ReadInt32();
      row.ID = csv.ReadInt32();
      // The name is looked up by the ID just read, so each ID read must stay ahead of its lookup;
      // the same holds for Regenschreiber and Abflussbildung below.
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.IDRegenschreiber = csv.ReadInt32();
      row.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDRegenschreiber);
      row.IDAbflussbildung = csv.ReadInt32();
      row.Abflussbildung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDAbflussbildung);
      row.Typ = csv.ReadInt32();
      // Enum.GetName returns null when row.Typ matches no TypParametersatzAbfluss member, so an
      // unknown code gives no text here instead of an exception; TypBelegung is handled the same
      // way with ParametertypKind.
      row.TypAsString = Enum.GetName(typeof(TypParametersatzAbfluss), row.Typ);
      row.TypBelegung = csv.ReadInt32();
      row.TypBelegungAsString = Enum.GetName(typeof(ParametertypKind), row.TypBelegung);
      row.TypZuflussOberhalb = csv.ReadBoolean();
      row.NBruttoOberhalb = csv.ReadSingle();
      row.NBruttoFlaeche = csv.ReadSingle();
      row.NBrutto = csv.ReadSingle();
      row.NNettoDirektOberhalb = csv.ReadSingle();
      row.NNettoDirektFlaeche = csv.ReadSingle();
      row.NNettoDirekt = csv.ReadSingle();
      row.PsiDirektOberhalb = csv.ReadSingle();
      row.PsiDirektFlaeche = csv.ReadSingle();
      row.PsiDirekt = csv.ReadSingle();
      row.Verdunstung = csv.ReadSingle();
      row.PsiVerdunstung = csv.ReadSingle();
      row.NNettoInfiltrationOberhalb = csv.ReadSingle();
      row.NNettoInfiltrationFlaeche = csv.ReadSingle();
      row.NNettoInfiltration = csv.ReadSingle();
      row.PsiInfiltrationOberhalb = csv.ReadSingle();
      row.PsiInfiltrationFlaeche = csv.ReadSingle();
      row.PsiInfiltration = csv.ReadSingle();
      row.NNettoInterflowOberhalb = csv.ReadSingle();
      row.NNettoInterflowFlaeche = csv.ReadSingle();
      row.NNettoInterflow = csv.ReadSingle();
      row.PsiInterflowOberhalb = csv.ReadSingle();
      row.PsiInterflowFlaeche = csv.ReadSingle();
      row.PsiInterflow = csv.ReadSingle();
      row.NNettoBasisOberhalb = csv.ReadSingle();
      row.NNettoBasisFlaeche = csv.ReadSingle();
      row.NNettoBasis = csv.ReadSingle();
      row.PsiBasisOberhalb = csv.ReadSingle();
      row.PsiBasisFlaeche = csv.ReadSingle();
      row.PsiBasis = csv.ReadSingle();
      row.BilanzAbflussbildung = csv.ReadSingle();
      // The row joins the table only here; if any read above throws, the detached row is dropped
      // and the table is left unchanged.
      dsKosimProcess.NiederschlagProzessLFZ.AddNiederschlagProzessLFZRow(row);      
    }
    public static void ReadSG(ref CSVReader csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager)
    {
      //lesen auf LFZ
      int simtype = csv.ReadInt32();
      // ReadSG's line begins with four ints: Simulationstyp, Rechenlauf number, ID and the count
      // of Stoffgröße blocks that follow.
      int rechenlaufnr = csv.ReadInt32();
      int id = csv.ReadInt32();
      // Each block is ten singles, so anzahl = 3 consumes 30 values and adds three rows; a count
      // of zero or less adds no rows and reads nothing further.
      int anzahl = csv.ReadInt32();
      //n wiederholt sich in den Daten
      for (int i = 1; i <= anzahl; i++)
      {        
        // The three header values go into every child row, because WriteSG and WriteBinSG later
        // select the children by exactly these keys.
        KosimProcess.NiederschlagProzessSGLFZRow row = dsKosimProcess.NiederschlagProzessSGLFZ.NewNiederschlagProzessSGLFZRow();
        RowInitSG(ref row);
        row.Simulationstyp = simtype;
        row.IDRechenlauf = rechenlaufnr;
        row.ID = id;
        // The block's 1-based position i, not a value from the file, is passed to
        // Stoffgroessen.GetID to obtain IDStoffgroesse, so the blocks are assigned purely by their
        // order on the line.
        row.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)simtype);
        row.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, row.IDStoffgroesse, (Simulationstyp)row.Simulationstyp);
        row.CrOberhalb = csv.ReadSingle();
        row.SFrzuOberhalb = csv.ReadSingle();
        row.CrFlaeche = csv.ReadSingle();
        row.SFrabFlaeche = csv.ReadSingle();
        row.CrDirekt = csv.ReadSingle();
        row.SFrabDirekt = csv.ReadSingle();
        row.CrInterflow = csv.ReadSingle();
        row.SFrabInterflow = csv.ReadSingle();
        row.CrBasis = csv.ReadSingle();
        row.SFrabBasis = csv.ReadSingle();
        dsKosimProcess.NiederschlagProzessSGLFZ.AddNiederschlagProzessSGLFZRow(row);
      }      
    }

    //Text files write
    public static void Write(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw)
    {
      // Selects only rows of the requested Simulationstyp, ordered by IDRechenlauf; CurrentRows
      // leaves out rows marked deleted.
      DataRow[] rows = dsKosimProcess.NiederschlagProzessLFZ.Select("(Simulationstyp = '" + ((int)simtype).ToString() + "')", "IDRechenlauf", DataViewRowState.CurrentRows);
      //header bei erstem aufrufen schreiben
      bool first = true;
      foreach (KosimProcess.NiederschlagProzessLFZRow row in rows)
      {
        // The header is written inside the loop on the first row, so an empty selection writes
        // nothing at all, not even a header line.
        if (first == true)
        {          
          // sgAnzahl is looked up once per call and sets how many Stoffgröße header blocks follow
          // the main titles.
          int sgAnzahl = Stoffgroessen.GetAnzahl(ref dsKosimProcess, simtype);
          WriteHeader(ref pw, sgAnzahl);
          first = false;
        }
        //Daten schreiben
        pw.Write(ProcessManager.rmStr.GetString("NS_LFZ"));
        pw.Write(row.Simulationstyp);
        pw.Write(row.IDRechenlauf);
        pw.Write(row.ID);
        pw.Write(row.Bezeichnung);
        pw.Write(row.IDRegenschreiber);
        pw.Write(row.Regenschreiber);
        pw.Write(row.IDAbflussbildung);
        pw.Write(row.Abflussbildung);        
        pw.Write(row.Typ);
        pw.Write(row.TypAsString);
        pw.Write(row.TypBelegung);
        pw.Write(row.TypBelegungAsString);
        pw.Write(row.TypZuflussOberhalb);
        pw.Write(row.NBruttoOberhalb);
        pw.Write(row.NBruttoFlaeche);
        pw.Write(row.NBrutto);
        pw.Write(row.NNettoDirektOberhalb);
        pw.Write(row.NNettoDirektFlaeche);
        pw.Write(row.NNettoDirekt);
        pw.Write(row.PsiDirektOberhalb);
        pw.Write(row.PsiDirektFlaeche);
        pw.Write(row.PsiDirekt);
        pw.Write(row.Verdunstung);
        pw.Write(row.PsiVerdunstung);
        pw.Write(row.NNettoInfiltrationOberhalb);
        pw.Write(row.NNettoInfiltrationFlaeche);
        pw.Write(row.NNettoInfiltration);
        pw.Write(row.PsiInfiltrationOberhalb);
        pw.Write(row.PsiInfiltrationFlaeche);
        pw.Write(row.PsiInfiltration);
        pw.Write(row.NNettoInterflowOberhalb);
        pw.Write(row.NNettoInterflowFlaeche);
        pw.Write(row.NNettoInterflow);
        pw.Write(row.PsiInterflowOberhalb);
        pw.Write(row.PsiInterflowFlaeche);
        pw.Write(row.PsiInterflow);
        pw.Write(row.NNettoBasisOberhalb);
        pw.Write(row.NNettoBasisFlaeche);
        pw.Write(row.NNettoBasis);
        pw.Write(row.PsiBasisOberhalb);
        pw.Write(row.PsiBasisFlaeche);
        pw.Write(row.PsiBasis);
        // After the last main field, WriteSG appends the child values for this ID and Rechenlauf
        // on the same line, and only then is the line ended, so these two steps must keep this
        // order.
        pw.Write(row.BilanzAbflussbildung);
        //Stoffgrößen LFZ
        WriteSG(ref dsKosimProcess, simtype, ref pw, row.ID, row.IDRechenlauf);
        //Zeile abschließen
        pw.NextLine();        
      }
    }
    /// <summary>
    /// One header line: 44 main titles from the resource strings, then sgAnzahl blocks of 13
    /// titles; for example sgAnzahl = 2 gives 44 + 26 = 70 cells, and sgAnzahl = 0 gives only the
    /// 44.
    /// </summary>
    private static void WriteHeader(ref ProcessWriter pw, int sgAnzahl)
    {
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Simulationstyp"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_IDRechenlauf"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_ID"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Bezeichnung"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_IDRegenschreiber"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Regenschreiber"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_IDAbflussbildung"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Abflussbildung"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Typ"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_TypAsString"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_TypBelegung"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_TypBelegungAsString"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_TypZuflussOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NBruttoOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NBruttoFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NBrutto"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoDirektOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoDirektFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiDirektOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiDirektFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Verdunstung"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiVerdunstung"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoInfiltrationOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoInfiltrationFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoInfiltration"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiInfiltrationOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiInfiltrationFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiInfiltration"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoInterflowOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoInterflowFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiInterflowOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiInterflowFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoBasisOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoBasisFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_NNettoBasis"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiBasisOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiBasisFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_PsiBasis"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_BilanzAbflussbildung"));
      //Stoffgrößen..

      for (int i = 0; i < sgAnzahl; i++)
      {
        WriteHeaderSG(ref pw);
      }
      // The header line is ended here, while each data line is ended by Write after WriteSG has
      // returned.
      pw.NextLine();
    }
    
    /// <summary>
    /// Appends the cells of every child row that matches the three keys to a line already started
    /// by Write; it does not end the line itself.
    /// </summary>
    public static void WriteSG(ref KosimProcess dsKosimProcess, Simulationstyp simtype, ref ProcessWriter pw, int id, int rl)
    {
      string select = "(IDRechenlauf = '" + rl.ToString() + "')";
      select += " AND (ID = '" + id.ToString() + "')";
      select += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      DataRow[] rows = dsKosimProcess.NiederschlagProzessSGLFZ.Select(select, "ID", DataViewRowState.CurrentRows);
      foreach (KosimProcess.NiederschlagProzessSGLFZRow row in rows)
      {
        // Each child row yields 13 cells, the count WriteHeaderSG writes per block, so the data
        // lines up under the header when the number of child rows equals sgAnzahl.
        pw.Write(row.ID);
        pw.Write(row.IDStoffgroesse);
        pw.Write(row.Stoffgroesse);
        pw.Write(row.CrOberhalb);
        pw.Write(row.SFrzuOberhalb);
        pw.Write(row.CrFlaeche);
        pw.Write(row.SFrabFlaeche);
        pw.Write(row.CrDirekt);
        pw.Write(row.SFrabDirekt);
        pw.Write(row.CrInterflow);
        pw.Write(row.SFrabInterflow);
        pw.Write(row.CrBasis);
        pw.Write(row.SFrabBasis);
      }      
    }
    /// <summary>
    /// Titles of one Stoffgröße block, in the order WriteSG writes the values; there is no NextLine
    /// because WriteHeader ends the line after the last block.
    /// </summary>
    private static void WriteHeaderSG(ref ProcessWriter pw)
    {
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_ID"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_IDStoffgroesse"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_Stoffgroesse"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_CrOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_SFrzuOberhalb"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_CrFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_SFrabFlaeche"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_CrDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_SFrabDirekt"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_CrInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_SFrabInterflow"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_CrBasis"));
      pw.Write(ProcessManager.rmStr.GetString("NSLFZ_SFrabBasis")); 
    }

    //CSV files write
    public static void Write(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
    { 
    }
    private static void WriteHeader(ref CSVWriter csv)
    {
    }
    public static void WriteSG(ref CSVWriter csv, ref KosimProcess dsKosimProcess, ref ProcessManager manager, bool withHeader)
    {
    }
    private static void WriteHeaderSG(ref CSVWriter csv)
    {
    }

    //Binäre R/W
    public static void ReadBin(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int rechenlaufnr, Simulationstyp simtype)
    {
      // Reads one main record starting at its ID field. Simulationstyp and IDRechenlauf come from
      // the parameters, not the stream, and the name and AsString columns are rebuilt from the IDs
      // because the record holds no strings.
      KosimProcess.NiederschlagProzessLFZRow row = dsKosimProcess.NiederschlagProzessLFZ.NewNiederschlagProzessLFZRow();
      RowInit(ref row);      
      row.Simulationstyp = (int)simtype;
      row.IDRechenlauf = rechenlaufnr;
      // The fields from here on are read in the same order WriteBin writes them after its two
      // leading ints, so a change on one side must be made on the other.
      row.ID = bin.ReadInt32();
      row.Bezeichnung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.ID);
      row.IDRegenschreiber = bin.ReadInt32();
      row.Regenschreiber = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDRegenschreiber);
      row.IDAbflussbildung = bin.ReadInt32();
      row.Abflussbildung = KosimSystem.GetBezeichnung(ref dsKosimProcess, row.IDAbflussbildung);
      row.Typ = bin.ReadInt32();
      row.TypAsString = Enum.GetName(typeof(TypParametersatzAbfluss), row.Typ);
      row.TypBelegung = bin.ReadInt32();
      row.TypBelegungAsString = Enum.GetName(typeof(ParametertypKind), row.TypBelegung);
      row.TypZuflussOberhalb = bin.ReadBoolean();
      row.NBruttoOberhalb = bin.ReadSingle();
      row.NBruttoFlaeche = bin.ReadSingle();
      row.NBrutto = bin.ReadSingle();
      row.NNettoDirektOberhalb = bin.ReadSingle();
      row.NNettoDirektFlaeche = bin.ReadSingle();
      row.NNettoDirekt = bin.ReadSingle();
      row.PsiDirektOberhalb = bin.ReadSingle();
      row.PsiDirektFlaeche = bin.ReadSingle();
      row.PsiDirekt = bin.ReadSingle();
      // Only these two values are stored as absolute values, so a stored -2.5 becomes 2.5; the CSV
      // Read keeps their sign.
      row.Verdunstung = Math.Abs(bin.ReadSingle());
      row.PsiVerdunstung = Math.Abs(bin.ReadSingle());
      row.NNettoInfiltrationOberhalb = bin.ReadSingle();
      row.NNettoInfiltrationFlaeche = bin.ReadSingle();
      row.NNettoInfiltration = bin.ReadSingle();
      row.PsiInfiltrationOberhalb = bin.ReadSingle();
      row.PsiInfiltrationFlaeche = bin.ReadSingle();
      row.PsiInfiltration = bin.ReadSingle();
      row.NNettoInterflowOberhalb = bin.ReadSingle();
      row.NNettoInterflowFlaeche = bin.ReadSingle();
      row.NNettoInterflow = bin.ReadSingle();
      row.PsiInterflowOberhalb = bin.ReadSingle();
      row.PsiInterflowFlaeche = bin.ReadSingle();
      row.PsiInterflow = bin.ReadSingle();
      row.NNettoBasisOberhalb = bin.ReadSingle();
      row.NNettoBasisFlaeche = bin.ReadSingle();
      row.NNettoBasis = bin.ReadSingle();
      row.PsiBasisOberhalb = bin.ReadSingle();
      row.PsiBasisFlaeche = bin.ReadSingle();
      row.PsiBasis = bin.ReadSingle();
      row.BilanzAbflussbildung = bin.ReadSingle();
      // The main row is added first, and ReadBinSG then reads on from the current stream position,
      // so the child blocks must follow the main fields directly.
      dsKosimProcess.NiederschlagProzessLFZ.AddNiederschlagProzessLFZRow(row);
      //Stoffgroessen LFZ
      ReadBinSG(ref bin, ref dsKosimProcess, anzahlSG, row.IDRechenlauf, row.ID, row.Simulationstyp);
    }
    /// <summary>
    /// Reads anzahlSG blocks of ten singles and makes a child row from each. Unlike ReadSG, the
    /// count comes from the caller and not from the stream, so it has to equal the number of blocks
    /// written, or every later read in the stream is shifted.
    /// </summary>
    public static void ReadBinSG(ref BinaryReader bin, ref KosimProcess dsKosimProcess, int anzahlSG, int idRL, int id, int iSimtyp)
    {
      for (int i = 1; i <= anzahlSG; i++)
      {
        KosimProcess.NiederschlagProzessSGLFZRow rowSG = dsKosimProcess.NiederschlagProzessSGLFZ.NewNiederschlagProzessSGLFZRow();
        RowInitSG(ref rowSG);        
        rowSG.Simulationstyp = iSimtyp;
        rowSG.IDRechenlauf = idRL;
        rowSG.ID = id;
        // Blocks carry no IDs; IDStoffgroesse is derived from the block's 1-based position i, just
        // as in ReadSG.
        rowSG.IDStoffgroesse = Stoffgroessen.GetID(ref dsKosimProcess, i, (Simulationstyp)iSimtyp);
        rowSG.Stoffgroesse = Stoffgroessen.GetBezeichnung(ref dsKosimProcess, rowSG.IDStoffgroesse, (Simulationstyp)rowSG.Simulationstyp);
        rowSG.CrOberhalb = bin.ReadSingle();
        rowSG.SFrzuOberhalb = bin.ReadSingle();
        rowSG.CrFlaeche = bin.ReadSingle();
        rowSG.SFrabFlaeche = bin.ReadSingle();
        rowSG.CrDirekt = bin.ReadSingle();
        rowSG.SFrabDirekt = bin.ReadSingle();
        rowSG.CrInterflow = bin.ReadSingle();
        rowSG.SFrabInterflow = bin.ReadSingle();
        rowSG.CrBasis = bin.ReadSingle();
        rowSG.SFrabBasis = bin.ReadSingle();
        dsKosimProcess.NiederschlagProzessSGLFZ.AddNiederschlagProzessSGLFZRow(rowSG);
      }      
    }    
    /// <summary>
    /// Writes each main row of one Simulationstyp and Rechenlauf as one binary record, ordered by
    /// ID and followed by its child blocks; names and AsString texts are not written.
    /// </summary>
    public static void WriteBin(ref BINWriter bin, ref KosimProcess dsKosimProcess, Simulationstyp simtype, int rl)
    {
      int id = 0; 
      string select = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
      select += " AND (IDRechenlauf = '" + rl.ToString() + "')";
      // CurrentRows leaves out deleted rows, so only live rows of the filtered table reach the
      // stream.
      DataView dataView = new DataView(dsKosimProcess.NiederschlagProzessLFZ, select, "ID", DataViewRowState.CurrentRows);
      foreach (DataRowView row in dataView)
      {
        // The static StartDatensatz is overwritten for every record and is taken before the
        // record's first byte; after the loop it and EndeDatensatz describe only the last record
        // written.
        BINManager.StartDatensatz = (int)bin.BaseStream.Position;
        // Each record opens with two ints, the constant 1004 and the local id, ahead of the ID
        // field at which ReadBin begins.
        bin.Write(1004);
        bin.Write(id);
        // Column values are unboxed by exact type, so each (int), (bool) or (float) cast must
        // match the column's type; a mismatch throws InvalidCastException at that column.
        bin.Write((int)row["ID"]);
        bin.Write((int)row["IDRegenschreiber"]);
        bin.Write((int)row["IDAbflussbildung"]);
        bin.Write((int)row["Typ"]);
        bin.Write((int)row["TypBelegung"]);
        bin.Write((bool)row["TypZuflussOberhalb"]);
        bin.Write((float)row["NBruttoOberhalb"]);
        bin.Write((float)row["NBruttoFlaeche"]);
        bin.Write((float)row["NBrutto"]);
        bin.Write((float)row["NNettoDirektOberhalb"]);
        bin.Write((float)row["NNettoDirektFlaeche"]);
        bin.Write((float)row["NNettoDirekt"]);
        bin.Write((float)row["PsiDirektOberhalb"]);
        bin.Write((float)row["PsiDirektFlaeche"]);
        bin.Write((float)row["PsiDirekt"]);
        bin.Write((float)row["Verdunstung"]);
        bin.Write((float)row["PsiVerdunstung"]);
        bin.Write((float)row["NNettoInfiltrationOberhalb"]);
        bin.Write((float)row["NNettoInfiltrationFlaeche"]);
        bin.Write((float)row["NNettoInfiltration"]);
        bin.Write((float)row["PsiInfiltrationOberhalb"]);
        bin.Write((float)row["PsiInfiltrationFlaeche"]);
        bin.Write((float)row["PsiInfiltration"]);
        bin.Write((float)row["NNettoInterflowOberhalb"]);
        bin.Write((float)row["NNettoInterflowFlaeche"]);
        bin.Write((float)row["NNettoInterflow"]);
        bin.Write((float)row["PsiInterflowOberhalb"]);
        bin.Write((float)row["PsiInterflowFlaeche"]);
        bin.Write((float)row["PsiInterflow"]);
        bin.Write((float)row["NNettoBasisOberhalb"]);
        bin.Write((float)row["NNettoBasisFlaeche"]);
        bin.Write((float)row["NNettoBasis"]);
        bin.Write((float)row["PsiBasisOberhalb"]);
        bin.Write((float)row["PsiBasisFlaeche"]);
        bin.Write((float)row["PsiBasis"]);
        // The last main float is followed directly by the child blocks, inside the same record and
        // before the end position is taken.
        bin.Write((float)row["BilanzAbflussbildung"]);
        //Stoffgroessen LFZ
        WriteBinSG(ref bin, ref dsKosimProcess, (int)row["IDRechenlauf"], (int)row["ID"], simtype);
        //aktuelle Position ist Startposition des nächsten Datensatzes und auch die Länge des aktuell geschriebenen
        //Datensatzes
        BINManager.EndeDatensatz = (int)bin.BaseStream.Position;
      }      
    }
    /// <summary>
    /// Writes only the ten floats of each matching child row, with no keys or names; the reader
    /// rebuilds these from its parameters and the block position, so the row count and order here
    /// decide how the values are assigned on reading.
    /// </summary>
    public static void WriteBinSG(ref BINWriter bin, ref KosimProcess dsKosimProcess, int idRechenlauf, int id, Simulationstyp simtype)
    {
      string select = "(IDRechenlauf = '" + idRechenlauf.ToString() + "')";
      select += " AND (ID = '" + id.ToString() + "')";
      select += " AND (Simulationstyp = '" + ((int)simtype).ToString() + "')";
      DataView dataView = new DataView(dsKosimProcess.NiederschlagProzessSGLFZ, select, "ID", DataViewRowState.CurrentRows);
      foreach (DataRowView rowView in dataView)
      {
        // The values go out in the same order ReadBinSG reads them into CrOberhalb through
        // SFrabBasis.
        bin.Write((float)rowView["CrOberhalb"]);
        bin.Write((float)rowView["SFrzuOberhalb"]);
        bin.Write((float)rowView["CrFlaeche"]);
        bin.Write((float)rowView["SFrabFlaeche"]);
        bin.Write((float)rowView["CrDirekt"]);
        bin.Write((float)rowView["SFrabDirekt"]);
        bin.Write((float)rowView["CrInterflow"]);
        bin.Write((float)rowView["SFrabInterflow"]);
        bin.Write((float)rowView["CrBasis"]);
        bin.Write((float)rowView["SFrabBasis"]);
      }      
    }    
  }
}
