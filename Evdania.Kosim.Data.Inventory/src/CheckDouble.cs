using System;
using System.Xml;

using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    #region base classes

    /// <summary>
    /// <para>
    /// Basisklasse für alle PlausCheckELemente<br></br>
    /// Sie stellt das Attribut <b>caption</b> als Variable bzw. Eigenschaft zur Verfügung
    /// </para>
    /// </summary>
    public class CheckElementBase
    {
        /// <summary>
        /// (Untitled)
        /// </summary>
        public string caption = string.Empty;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public bool bcaption;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public string ocaption;

        /// <summary>
        /// Framework für die Attributabfragen (OK)
        /// </summary>
        /// <remarks>
        /// setzt die Variablen<br></br>
        /// - bcaption
        /// </remarks>
        public virtual void GetAttributeExist(ref XmlTextReader tr)
        {
            // Only records whether the caption attribute is present; derived classes read the
            // value afterwards, and only when this flag is true.
            bcaption = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("caption"));
            return;
        }
    }

    /// <summary>
    /// <para>
    /// Basisklasse für alle Zahlen PlausCheckELemente<br></br>
    /// Sie stellt das Attribut <b>bcaption</b> als Variable bzw. Eigenschaft zur Verfügung
    /// </para>
    /// </summary>
    public class CheckNumber : CheckElementBase
    {
        /// <summary>
        /// die öff. Variable wird gesetzt von der Methode GetAttribute
        /// </summary>
        public bool bgu;
        /// <summary>
        /// die öff. Variable wird gesetzt von der Methode GetAttribute
        /// </summary>
        public bool bru;
        /// <summary>
        /// die öff. Variable wird gesetzt von der Methode GetAttribute
        /// </summary>
        public bool bgo;
        /// <summary>
        /// die öff. Variable wird gesetzt von der Methode GetAttribute
        /// </summary>
        public bool bro;

        /// <summary>
        /// public framework for attributeextraction (OK)
        /// </summary>
        /// <remarks>
        /// setzt die Variablen<br></br>
        /// - bgu<br></br>
        /// - bru<br></br>
        /// - bgo<br></br>
        /// - bro<br></br>
        /// - bcaption<br></br>
        /// </remarks>    
	    public override void GetAttributeExist(ref XmlTextReader  tr)
	    {
            // Presence flags are set before any value is read, so a limit attribute missing from
            // the XML leaves its field at the previous or default value and the flag false.
            bgo = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("go"));
            bgu = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("gu"));
            bro = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("ro"));
            bru = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("ru"));
            // Derived classes call the base last so that bcaption is always set alongside the
            // limit flags.
            base.GetAttributeExist(ref tr);
		    return;
	    }
    }

    #endregion

    /// <summary>
    /// Klasse für die Kapselung einer 'double'-Messung<br></br>
    /// von der Basisklasse CheckNumber abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckDouble : CheckNumber
    {
        #region Keywords
        /// <summary>
        /// (Untitled)
        /// </summary>
        public double gu;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public double go;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public double ru;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public double ro;
        #endregion
        /// <summary>
        /// Private Variable,<br></br>
        /// soll vom Konstruktor CheckDouble gesetzt werden <br></br>
        /// und der Methode CheckValueOben einen Vergleich von mit bzw. ohne Grenzwertgleichheit ermöglichen
        /// </summary>
        private bool mitOben;
        /// <summary>
        /// Private Variable,<br></br>
        /// soll vom Konstruktor CheckDouble gesetzt werden <br></br>
        /// und der Methode CheckValueUnten einen Vergleich von mit bzw. ohne Grenzwertgleichheit ermöglichen
        /// </summary>
        private bool mitUnten;
        /// <summary>
        /// Konstruktor für eine 'double'-Plausbilitätsvariable<br></br>
        /// Festgelegt, daß erst Attributeabfrage folgt
        /// </summary>
        /// <remarks>
        ///  - mit Unten<br></br>
        ///  - mit Oben
        /// </remarks>
        public CheckDouble()
            : this(true, true)
        {
        }

        /// <summary>
        /// Konstruktor für eine 'double'-Plausbilitätsvariable<br></br>
        /// Festgelegt, daß erst Attributeabfrage folgt
        /// </summary>
        /// <param name="mitUnten">Definiert Vergleichsoperator für unteren Grenzwert</param>
        /// <param name="mitOben">Definiert Vergleichsoperator für oberen Grenzwert</param>
        public CheckDouble(bool mitUnten, bool mitOben)
	    {
            // These two flags fix the comparison for the whole life of the object; the
            // parameterless constructor makes both bounds inclusive.
            this.mitOben = mitOben;
            this.mitUnten = mitUnten;
	    }

        /// <summary>
        /// Untere Grenzwert-Abfrage für 'double'-Variable
        /// </summary>
        /// <param name="value"></param>
	    public Boolean CheckValueUnten(double value)
	    {
		    Boolean b_error;
            // Returns true when the value is acceptable, despite the variable name. With no lower
            // limit configured every value passes.
            if (bru)
            {
                if (this.mitUnten)
                {
                    // Inclusive: with ru = 0, a value of 0 passes; with mitUnten false, 0 fails
                    // and only values above 0 pass.
                    b_error = (value >= ru);
                }
                else
                {
                    b_error = (value > ru);
                }
            }
            else
            {
                // No ru attribute means no lower bound to violate.
                b_error = true;
            }
		    return b_error;
	    }

        /// <summary>
        /// Obere Grenzwert-Abfrage für 'double'-Variable
        /// </summary>
        /// <param name="value"></param>
        public Boolean CheckValueOben(double value)
	    {
		    Boolean b_error;
            // Mirror of CheckValueUnten: true means within the upper limit, and a missing ro
            // attribute lets everything pass.
            if ( bro )
            {
                if (this.mitOben)
                {
                    // Inclusive: with ro = 10, a value of 10 passes; with mitOben false it fails.
                    b_error = (value <= ro);
                }
                else
                {
                    b_error = (value < ro);
                }
            }
            else
            {
                b_error = true;
            }
		    return b_error;
	    }

        /// <summary>
        /// Baut ausgehend von Templateparameter die Fehlermeldung zusammen
        /// </summary>
        /// <param name="templateMit">Template wird gesetzt wenn der Operator für den Grenzwert mit Gleichheit ist</param>
        /// <param name="templateOhne">Template wird gesetzt wenn der Operator für den Grenzwert ohne Gleichheit ist</param>
        /// <param name="zuGross">Wird gesetzt, wenn der überprüfte Wert >= oberer bzw.<= unterer Grenzwert ist</param>
        /// <param name="wert">überprüfter Wert</param>
        /// <returns></returns>
        public string CreateErrorMessage(string templateMit, string templateOhne, bool zuGross, double wert)
        {
            string templ;
            double grenzwert;
            // zuGross picks the violated side; the template is chosen to match that side's
            // inclusive or exclusive setting, so the message states the same operator the check
            // used.
            if (zuGross)
            {
                grenzwert = ro;
                if (this.mitOben)
                {
                    templ = templateMit;
                }
                else
                {
                    templ = templateOhne;
                }
            }
            else
            {
                grenzwert = ru;
                if (this.mitUnten)
                {
                    templ = templateMit;
                }
                else
                {
                    templ = templateOhne;
                }
            }

            try
            {
                // Placeholder {0} receives the checked value and {1} the limit, e.g. "{0} > {1}"
                // gives "12 > 10" for wert 12 and ro 10.
                return String.Format(templ, wert, grenzwert);
            }
            catch (Exception)
            {
                // A malformed template, such as one with a placeholder index above 1, yields "???"
                // instead of throwing during validation.
                return "???";
            }
        }

        /// <summary>
        /// public framework for 'double' plausibilityvariable (OK)
        /// </summary>
        /// <param name="tr"></param>
	    public void GetAttribute(ref XmlTextReader  tr)
	    {
            // Presence flags must be set first, because each value is read only if its flag is
            // true.
            GetAttributeExist(ref tr);
            if (bgo)
            {
                go = XMLHelper.getAttributeDouble(tr, InventoryManager.chrm.GetString("go"));
            }
            if (bgu)
            {
                gu = XMLHelper.getAttributeDouble(tr, InventoryManager.chrm.GetString("gu"));
            }
            if (bro)
            {
                ro = XMLHelper.getAttributeDouble(tr, InventoryManager.chrm.GetString("ro"));
            }
            if (bru)
            {
                ru = XMLHelper.getAttributeDouble(tr, InventoryManager.chrm.GetString("ru"));
            }
            if (bcaption)
            {
                caption = XMLHelper.getAttributeString(tr, InventoryManager.chrm.GetString("caption"));
            }
		    return;
	    }
    }
}
