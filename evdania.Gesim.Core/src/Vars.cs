/*
 * Holds the shared mutable state for one simulation run: settings, file names, period, flows,
 * loads and accumulators. The same object is passed to the steps that read and change it.
 * TWData.Read fills the period checks, NDRY, QDRY, BDRY and DRYMAT from the input file. VKB.Calc
 * reduces the loads in B for each pre-clarifier entry and updates CVORKB, Q, QUE, BUE, BUEB and
 * QUEB. GanglAusgabe reads the output flag, file name, period, DELT, KaId and KaName to write its
 * header. Array sizes come from the constants, and most per-unit arrays hold a single entry.
 */
using System;
using evdania.Gesim.Core.Ganglinien;

namespace evdania.Gesim.Core
{
  public class Vars
  {
    #region Fields Ganglinien

    /// <summary>
    /// Path of the time-series output file opened by GanglAusgabe.
    /// </summary>
    public string NameAusgabedateiGanglinien;

    public GanglAusgabe AusgabedateiGanglinien;

    /// <summary>
    /// Gates all time-series output; when false, GanglAusgabe creates no file.
    /// </summary>
    public bool AusgabeGanglinien;

    #endregion

    /// <summary>
    /// Same value TWData uses in place of non-positive dry-weather flows.
    /// </summary>
    public const double DAMNSMALLQ = 0.000001;

    /// <summary>
    /// Sizes the per-unit arrays such as VVORKB, QVORKB and CVORKB. Since the value is 1, index m
    /// in VKB.Calc can only be 0 without leaving their range.
    /// </summary>
    public const int MAXVB1 = 1;
    public const int MAXNB1 = 1;
    public const int MAXFI1 = 1;
    public const int MAXBB1 = 1;
    public const int MAXTK1 = 1;
    public const int MAX4 = 4;
    public const int MAX6 = 6;
    public const int NMAX4 = 10;
    /// <summary>
    /// Default row count of DRYMAT; TWData replaces DRYMAT with 1440 / NDRY columns.
    /// </summary>
    public const int MAX1440 = 1440;
    /// <summary>
    /// Sizes TKAPAR.
    /// </summary>
    public const int ISCR = 7;
    public char FF;
    public string ZEILE;
    public bool EXISTS;

    public bool MIKRO;
    public bool MIKRO5;
    public bool MIKRO6;
    public string OUTGLS;
    /// <summary>
    /// File name of the dry-weather data, joined to a directory by TWData.Read.
    /// </summary>
    public string INPLFD;
    public string INPGDT;
    public string USER;
    public string PROJ;

    /// <summary>
    /// Begin and Ende appear in the ZEITRAUM header row, formatted as dd.MM.yyyy HH:mm:ss.
    /// </summary>
    public DateTime Begin;
    public DateTime Ende;

    public int IDTIN;
    public int IDT;
    /// <summary>
    /// GanglAusgabe multiplies this by 60 for the DeltaT_sek header column.
    /// </summary>
    public double DELT;
    /// <summary>
    /// Read by TWData and must be positive; 1440 / NDRY gives the number of DRYMAT rows.
    /// </summary>
    public int NDRY;
    public int IDMAX;
    public int IZITER;
    /// <summary>
    /// Time step used by VKB.Calc in its mixing formula and to accumulate BUEB and QUEB.
    /// </summary>
    public double DT;
    public int IZITE2;
    /// <summary>
    /// Factor applied to QDRY, BDRY and every DRYMAT value read by TWData.
    /// </summary>
    public double ANTEIL;
    public double FAKTOR4GPROS;
    public int JKAOUT;
    public int JGEOUT;
    public int TKAOUT;
    public int ISEITE;
    public int NYEAR;
    public bool IN8888;
    public bool IN9999;
    public double QDRY;
    public double QDRYO;
    public double FBNH4N;
    public double FBTS;
    public double NO3NE;
    public double NE;
    public double ORGNE;
    /// <summary>
    /// Overflow flow set by VKB.Calc: zero unless Q exceeds QVORKB[m] * 1440, in which case it is
    /// the excess.
    /// </summary>
    public double QUE;
    public double CNOMAX;
    public double USCS;
    public double USNS;
    public double USPS;
    public double TSCS;
    public double TSNS;
    public double TSPS;
    public double XMC;
    public double XMN;
    public double XMP;
    /// <summary>
    /// Current flow. VKB.Calc caps it at QVORKB[m] * 1440 and uses Q / 24 to turn the volume into a
    /// retention time in hours.
    /// </summary>
    public double Q;
    public double QNEXT;
    public double QALT;
    public double QTMIN1;
    public double FAKUE2;
    /// <summary>
    /// Number of pre-clarifier passes in VKB.Calc; limited by the MAXVB1-sized arrays.
    /// </summary>
    public int NVORKB;
    public int NSUBST;
    public int NNACHB;
    public int NFILTR;
    public int NTROPF;

    /// <summary>
    /// KaName and KaId defaults appear in the ELEMENT, KVALUE and HEADER_V lines if they are not
    /// set.
    /// </summary>
    public string KaName = "n. def.";
    public int KaId = 9999;

    /// <summary>
    /// Index 2 of IDTANF and IDTEND is compared with the period in the dry-weather file. IDTEND is
    /// also passed with IDAT to Helper.DATCOM.
    /// </summary>
    public int[] IDTANF = new int[MAX6];
    public int[] IDTEND = new int[MAX6];
    public int[] IDAT = new int[MAX6];
    public int[] TKAPAR = new int[ISCR];

    /// <summary>
    /// Starts true and is cleared by TWData.Read when the file period does not match IDTANF[2] and
    /// IDTEND[2].
    /// </summary>
    public bool KOSOK1 = true;

    /// <summary>
    /// Five rows per interval: flow in row 0 and four loads in rows 1 to 4.
    /// </summary>
    public double[,] DRYMAT = new double[MAX4 + 1, MAX1440];
    /// <summary>
    /// Four dry-weather loads read by TWData, each scaled by ANTEIL.
    /// </summary>
    public double[] BDRY = new double[MAX4];
    public double[] BDRYO = new double[MAX6];
    /// <summary>
    /// Six substance loads reduced in place by VKB.Calc, then recomputed from the new concentration
    /// times Q.
    /// </summary>
    public double[] B = new double[MAX6];

    /// <summary>
    /// Column 0 accumulates overflow loads times DT in VKB.Calc.
    /// </summary>
    public double[,] BUEB = new double[MAX6, 2];
    public double[] BNEXT = new double[MAX4];
    public double[] BALT = new double[MAX6];
    /// <summary>
    /// Per-substance overflow load of the current pass; VKB.Calc resets it to 0 before each check.
    /// </summary>
    public double[] BUE = new double[MAX6];
    /// <summary>
    /// Element 0 accumulates QUE * DT whenever a pre-clarifier overflows.
    /// </summary>
    public double[] QUEB = new double[2];
    public double[] CZUMAX = new double[MAX6];
    public double[] CABMAX = new double[MAX6];
    public double[,] BSUMZU = new double[MAX6, 2];
    public double[] QSUMZU = new double[2];
    public double[,] BSUMAB = new double[MAX6, 2];
    public double[] QSUMAB = new double[2];
    public double[,,] BTSUAB = new double[MAX6 + 2, 31, 12];
    public double[] NO3NES = new double[2];
    public double[] SUEGEB = new double[4];

    public double[,] TSCSUM = new double[1, 2];
    public double[,] TSNSUM = new double[1, 2];
    public double[,] TSPSUM = new double[1, 2];
    public double[,] USCSUM = new double[1, 2];
    public double[,] USNSUM = new double[1, 2];
    public double[,] USPSUM = new double[1, 2];
    public double[,] TSGSUM = new double[1, 2];
    public double[,] USGSUM = new double[1, 2];
    public double[] ISUMTS = new double[2];

    public double[] TSCSU = new double[MAXBB1];
    public double[] TSNSU = new double[MAXBB1];
    public double[] TSPSU = new double[MAXBB1];
    public double[] USCSU = new double[MAXBB1];
    public double[] USNSU = new double[MAXBB1];
    public double[] USPSU = new double[MAXBB1];
    public double[] TSGSU = new double[MAXBB1];
    public double[] USGSU = new double[MAXBB1];
    public double[] QRSBB = new double[MAXBB1];

    public double[] TSP = new double[MAXBB1];
    public double[] USP = new double[MAXBB1];
    public double[] TC = new double[MAXBB1];
    public double[] TSC = new double[MAXBB1];
    public double[] USC = new double[MAXBB1];
    public double[] TN = new double[MAXBB1];
    public double[] TSN = new double[MAXBB1];
    public double[] USN = new double[MAXBB1];
    public double[] NUS = new double[MAXBB1];
    public double[] TSR = new double[MAXBB1];
    public double[] TBB = new double[MAXBB1];
    public double[] TSBB = new double[MAXBB1];
    public double[] XC = new double[MAXBB1];
    public double[] FAKTSC = new double[MAXBB1];
    public double[] FAKTSN = new double[MAXBB1];
    public double[] FAKTSP = new double[MAXBB1];
    public double[] TSCNK = new double[MAXBB1];
    public double[] TSNNK = new double[MAXBB1];
    public double[] TSPNK = new double[MAXBB1];
    public double[] TSCAB = new double[MAXBB1];
    public double[] TSNAB = new double[MAXBB1];
    public double[] TSPAB = new double[MAXBB1];

    public double[] AVORKB = new double[MAXVB1];
    public double[] HVORKB = new double[MAXVB1];
    /// <summary>
    /// Multiplied by 1440 in VKB.Calc to give the flow limit compared with Q.
    /// </summary>
    public double[] QVORKB = new double[MAXVB1];
    /// <summary>
    /// Volume used for the retention time and for mixing the new concentration in VKB.Calc.
    /// </summary>
    public double[] VVORKB = new double[MAXVB1];
    /// <summary>
    /// Concentrations per substance and pre-clarifier. Each pass blends the old content with the
    /// inflow load over DT.
    /// </summary>
    public double[,] CVORKB = new double[MAX6, MAXVB1];
    public int[] MITDNB = new int[MAXVB1];
    public double[] VOLFAK = new double[MAXVB1];
    public double[] FQUEBW = new double[MAXVB1];
    public double[] FBUEBW = new double[MAXVB1];

    public double[] ASUBST = new double[MAXNB1];
    public double[] HSUBST = new double[MAXNB1];
    public double[] VSUBST = new double[MAXNB1];
    public double[] FEEDR1 = new double[MAXNB1];

    public double[] TEMP = new double[MAXTK1];
    public int[] JTEMP = new int[MAXTK1];
    public double[,] TEMPM = new double[12, MAXTK1];
    public double[] ARHF1 = new double[MAXTK1];
    public double[] AHELP = new double[MAXTK1];
    public double[] FC = new double[MAXTK1];
    public double[] ETAC = new double[MAXTK1];
    public double[] FETAC = new double[MAXTK1];
    public double[] VCSBE = new double[MAXTK1];
    public double[] OVC = new double[MAXTK1];
    public int[] MITNTB = new int[MAXTK1];
    public double[] NOX = new double[MAXTK1];
    public double[] HKS = new double[MAXTK1];
    public double[] FN = new double[MAXTK1];
    public double[] ARHF2 = new double[MAXTK1];
    public double[] STERBR = new double[MAXTK1];
    public double[] MYMAXN = new double[MAXTK1];
    public double[] ORGNEC = new double[MAXTK1];
    public int[] MITPFB = new int[MAXTK1];
    public double[] FLUPF = new double[MAXTK1];
    public double[] BETAPF = new double[MAXTK1];
    public double[] HKP = new double[MAXTK1];
    public int[] ARTPFB = new int[MAXTK1];

    public double[,] X = new double[NMAX4, MAXTK1];

    public double[] ANACHB = new double[MAXNB1];
    public double[] HNACHB = new double[MAXNB1];
    public double[] DAI = new double[MAXNB1];
    public double[] ISV = new double[MAXNB1];
    public double[] DHNKB = new double[MAXNB1];
    public double[] FFILTS = new double[MAXFI1];
    public double[] FFILTP = new double[MAXFI1];
    public double[] FFILTN = new double[MAXFI1];

    public double[] ATROPF = new double[MAXTK1];
    public double[] HTROPF = new double[MAXTK1];
    public double[] ARTK = new double[MAXTK1];
    public double[] TSABTK = new double[MAXTK1];
    public double[] DENITK = new double[MAXTK1];
    public double[] VTROPF = new double[MAXTK1];

    public int[] UEBGEB = new int[4];


    public void Init()
    {
    }
  }
}
