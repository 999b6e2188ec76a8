/*
 * Holds one imported KOSTRA record: sixteen rainfall depths keyed by duration, location and
 * program metadata, grid position, period, data generation and twelve nullable T1/T100 values.
 * ImportKostraXml fills the Regen properties by reflection on their names and the rest through the
 * ordinary setters. Each setter that is not an auto-property compares the new value with its
 * backing field. Only when they differ does it call SetModified, store the value, and then call
 * NotifyPropertyChanged with the property name.
 */
using System;

namespace Evdania.Kosim.FlexReport
{
    public class KostraDO
    {
        /// <summary>
        /// The Regen{n}min names are looked up as strings by ImportKostraXml for each entry of
        /// DauernX; renaming one makes the import log a message and leaves that value at its
        /// default of 0.
        /// </summary>
        public double Regen5min { get; set; }

        public double Regen10min { get; set; }

        public double Regen15min { get; set; }

        public double Regen30min { get; set; }

        public double Regen60min { get; set; }

        public double Regen90min { get; set; }

        public double Regen120min { get; set; }

        public double Regen180min { get; set; }

        public double Regen240min { get; set; }

        public double Regen360min { get; set; }

        public double Regen540min { get; set; }

        public double Regen720min { get; set; }

        public double Regen1080min { get; set; }

        public double Regen1440min { get; set; }

        public double Regen2880min { get; set; }

        public double Regen4320min { get; set; }

        /// <summary>
        /// Ort, ProgrammName, ProgrammVersion and Klassenfaktor are plain auto-properties with no
        /// change check; the importer assigns each only when its element exists, so on a new object
        /// an absent one stays null.
        /// </summary>
        public string Ort { get; set; }
        public string ProgrammName { get; set; }
        public string ProgrammVersion { get; set; }
        public string Klassenfaktor { get; set; }

        #region Members

        /// <summary>
        /// Backing fields for the change-checked properties below; the nullable ones start as null,
        /// meaning no value has been set yet.
        /// </summary>
        protected int? m_Zeile;      
        protected int? m_ZeileOld;   
   
        protected string m_Kommentar;      
        protected string m_KommentarOld;   
   
        protected int? m_Spalte;      
        protected int? m_SpalteOld;   
   
        protected EJahresabschnitt m_Jahresabschnitt;      
        protected EJahresabschnitt m_JahresabschnittOld;   
   
   
        protected double? m_T1D15min;      
        protected double? m_T1D15minOld;   
   
        protected double? m_T1D60min;      
        protected double? m_T1D60minOld;   
   
        protected double? m_T1D12std;      
        protected double? m_T1D12stdOld;   
   
        protected double? m_T1D24std;      
        protected double? m_T1D24stdOld;   
   
        protected double? m_T1D48std;      
        protected double? m_T1D48stdOld;   
   
        protected double? m_T1D72std;      
        protected double? m_T1D72stdOld;   
   
   
        protected double? m_T100D15min;      
        protected double? m_T100D15minOld;   
   
        protected double? m_T100D60min;      
        protected double? m_T100D60minOld;   
   
        protected double? m_T100D12std;      
        protected double? m_T100D12stdOld;   
   
        protected double? m_T100D24std;      
        protected double? m_T100D24stdOld;   
   
        protected double? m_T100D48std;      
        protected double? m_T100D48stdOld;   
   
        protected double? m_T100D72std;      
        protected double? m_T100D72stdOld;   

        protected EKostraTyp m_Typ;
        protected EKostraTyp m_TypOld;

        #endregion

        #region Helper
        void SetModified() { }
 
        #endregion

        #region ExtNotify

        void NotifyPropertyChanged(String str) { }

        #endregion


        #region Properties
        
        /// <summary>
        /// The check uses lifted int? inequality: null against null counts as equal and does
        /// nothing, while null against 5 counts as a change and triggers both calls.
        /// </summary>
        public int? Zeile
        {
            get { return m_Zeile; }
            set
            {
                bool boChanged = false;

                if (value != m_Zeile)

                {
                    SetModified();

                    m_Zeile = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("Zeile"); }
            }
        }   

        /// <summary>
        /// String != compares contents ordinally, so assigning an equal but separate string
        /// instance triggers nothing, while going from null to "" counts as a change.
        /// </summary>
        public string Kommentar
        {
            get { return m_Kommentar; }
            set
            {
                bool boChanged = false;

                if (value != m_Kommentar)

                {
                    SetModified();

                    m_Kommentar = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("Kommentar"); }
            }
        }   

        public int? Spalte
        {
            get { return m_Spalte; }
            set
            {
                bool boChanged = false;

                if (value != m_Spalte)

                {
                    SetModified();

                    m_Spalte = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("Spalte"); }
            }
        }   

        /// <summary>
        /// The importer sets this from the Zeitspanne text via GetJahresabschnitt, only when that
        /// element exists.
        /// </summary>
        public EJahresabschnitt Jahresabschnitt
        {
            get { return m_Jahresabschnitt; }
            set
            {
                bool boChanged = false;

                if (value != m_Jahresabschnitt)

                {
                    SetModified();

                    m_Jahresabschnitt = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("Jahresabschnitt"); }
            }
        }   


        /// <summary>
        /// With double?, assigning NaN when NaN is already stored still counts as a change because
        /// NaN != NaN is true; null against null does not.
        /// </summary>
        public double? T1D15min
        {
            get { return m_T1D15min; }
            set
            {
                bool boChanged = false;

                if (value != m_T1D15min)

                {
                    SetModified();

                    m_T1D15min = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T1D15min"); }
            }
        }   

        public double? T1D60min
        {
            get { return m_T1D60min; }
            set
            {
                bool boChanged = false;

                if (value != m_T1D60min)

                {
                    SetModified();

                    m_T1D60min = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T1D60min"); }
            }
        }   

        /// <summary>
        /// The setter order matters: SetModified runs before the field is written, and
        /// NotifyPropertyChanged runs only after the field already holds the new value.
        /// </summary>
        public double? T1D12std
        {
            get { return m_T1D12std; }
            set
            {
                bool boChanged = false;

                if (value != m_T1D12std)

                {
                    SetModified();

                    m_T1D12std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T1D12std"); }
            }
        }   

        public double? T1D24std
        {
            get { return m_T1D24std; }
            set
            {
                bool boChanged = false;

                if (value != m_T1D24std)

                {
                    SetModified();

                    m_T1D24std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T1D24std"); }
            }
        }   

        public double? T1D48std
        {
            get { return m_T1D48std; }
            set
            {
                bool boChanged = false;

                if (value != m_T1D48std)

                {
                    SetModified();

                    m_T1D48std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T1D48std"); }
            }
        }   

        public double? T1D72std
        {
            get { return m_T1D72std; }
            set
            {
                bool boChanged = false;

                if (value != m_T1D72std)

                {
                    SetModified();

                    m_T1D72std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T1D72std"); }
            }
        }   

        /// <summary>
        /// The T100 group mirrors the T1 group field for field; nothing in this class links a T1
        /// value to its T100 counterpart.
        /// </summary>
        public double? T100D15min
        {
            get { return m_T100D15min; }
            set
            {
                bool boChanged = false;

                if (value != m_T100D15min)

                {
                    SetModified();

                    m_T100D15min = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T100D15min"); }
            }
        }   

        public double? T100D60min
        {
            get { return m_T100D60min; }
            set
            {
                bool boChanged = false;

                if (value != m_T100D60min)

                {
                    SetModified();

                    m_T100D60min = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T100D60min"); }
            }
        }   

        public double? T100D12std
        {
            get { return m_T100D12std; }
            set
            {
                bool boChanged = false;

                if (value != m_T100D12std)

                {
                    SetModified();

                    m_T100D12std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T100D12std"); }
            }
        }   

        public double? T100D24std
        {
            get { return m_T100D24std; }
            set
            {
                bool boChanged = false;

                if (value != m_T100D24std)

                {
                    SetModified();

                    m_T100D24std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T100D24std"); }
            }
        }   

        public double? T100D48std
        {
            get { return m_T100D48std; }
            set
            {
                bool boChanged = false;

                if (value != m_T100D48std)

                {
                    SetModified();

                    m_T100D48std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T100D48std"); }
            }
        }   

        public double? T100D72std
        {
            get { return m_T100D72std; }
            set
            {
                bool boChanged = false;

                if (value != m_T100D72std)

                {
                    SetModified();

                    m_T100D72std = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("T100D72std"); }
            }
        }

        /// <summary>
        /// ImportKostraXml assigns Typ before rejecting a 1951-2000 file, so after that exception
        /// Typ already reads KOS2000.
        /// </summary>
        public EKostraTyp Typ
        {
            get { return m_Typ; }
            set
            {
                bool boChanged = false;

                if (value != m_Typ)
                {
                    SetModified();

                    m_Typ = value;

                    boChanged = true;
                }

                if (boChanged) { NotifyPropertyChanged("Typ"); }
            }
        }

        #endregion
    }
}
